/*
 * Counts bullet hits on this obstacle. When the count reaches hitAmount_Max, it removes the last
 * bullet and itself, adds one to StaticClass.score, and spawns explosion two units above its
 * position.
 */
using UnityEngine;
using AssemblyCSharp;

public class DestoryObst : MonoBehaviour {

	public GameObject explosion;

	public float time = 2f;

	private int hitAmount_Cur;
	public int hitAmount_Max = 2;

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "bullet")
		{
			hitAmount_Cur ++;

			// With the default of 2, the first bullet raises the count to 1 and the second
			// destroys the obstacle; a maximum of 1 or less destroys it on the first hit.
			if (hitAmount_Cur >= hitAmount_Max)
			{
				Debug.Log("Shit, I'm dead");
				Destroy (col.gameObject);
				Destroy (gameObject);

				StaticClass.score = StaticClass.score + 1;



				Instantiate (explosion,transform.position + Vector3.up *2 , Quaternion.identity);
			}



		}

		else if (time == Time.deltaTime)
		{
			Destroy (col.gameObject);
		}

	}

}
