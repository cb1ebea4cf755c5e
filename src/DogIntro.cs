/*
 * Keeps player input off for timer seconds, then destroys itself, turns input back on and
 * activates duck.
 */
using UnityEngine;

public class DogIntro : MonoBehaviour
{

	public float timer;
	private float count;
	private bool counting;
	GameObject mainCamera;
	
	public GameObject duck;

	// Use this for initialization
	void Start () {

		count = 0f;
		counting = true;
		mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<PlayerInput> ().enabled = false;
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (counting) 
		{
		
			count = count + Time.deltaTime;
			
			
			if (count > timer)
			{
			    
				count = 0;
				counting = false;
				// Destroy takes effect at the end of the frame, so the !counting block below still
				// runs in this frame and activates the duck.
				Destroy(this.gameObject);
				mainCamera.GetComponent<PlayerInput> ().enabled = true;
			}
		}
		if (!counting) 
		{
			duck.SetActive(true);
		}
	
	}
}
