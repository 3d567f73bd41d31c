/*
 * Moves an enemy toward the camera along negative z, spins its wheels to match, and destroys it
 * once its z falls behind the camera.
 */
using UnityEngine;

public class EnemyMOvement : MonoBehaviour 
{  
    public float speed;
	private GameObject cam;
	public GameObject[] wheels;

	void Start () 
    {
        // Scales the Inspector speed once per instance, so a base of 10 becomes somewhere between
        // 6 and 15.
        speed *= UnityEngine.Random.Range(0.6f, 1.5f);
		cam = GameObject.Find ("Main Camera");
	}

    void Update()
    {
		// Velocity is overwritten every frame, so the body keeps a constant speed whatever it
		// collides with.
		GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -speed);

		if (gameObject.transform.position.z < cam.transform.position.z) 
		{
			Destroy (gameObject);
			print ("Game Over");

		}

		if (wheels.Length > 0) 
		{
			
			for (int i = 0; i <= wheels.Length - 1; i++) 
			{
				wheels[i].transform.Rotate(speed * Time.deltaTime * 500 , 0, 0);		
			}

		}
    }
}
