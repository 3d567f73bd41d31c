using UnityEngine;

public class InfrontCarovement : MonoBehaviour {
	
	private GameObject cam;

	public float speed = 25;

	public float time = 2f;

	void Start () 
	{
		cam = GameObject.Find ("Main Camera");
	}


	void Update () 
	{
		
			// Cars in front move away from the camera at 0.8 times speed and are removed once
			// behind it.
			GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.8f * speed);

		if (gameObject.transform.position.z < cam.transform.position.z) 
		{
			Destroy (gameObject);
			print ("Game Over");

		}
	}
}
