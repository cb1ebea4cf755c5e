using UnityEngine;

/// <summary>
/// Keeps PlayerInput off for timer seconds, then re-enables it and shows duck.
/// </summary>
public class DogIntro : MonoBehaviour
{

	public float timer;
	private float count;
	private bool bool1;
	GameObject cam1;
	
	public GameObject duck;

	// Use this for initialization
	void Start () {

		count = 0f;
		bool1 = true;
		cam1 = GameObject.Find ("Main Camera");
		cam1.GetComponent<PlayerInput> ().enabled = false;
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (bool1) 
		{
		
			count = count + (1 * Time.deltaTime);
			
			
			if (count > timer)
			{
			    
				count = 0;
				bool1 = false;
				Destroy(this.gameObject);
				cam1.GetComponent<PlayerInput> ().enabled = true;
			}
		}
		// This still runs in the frame of the Destroy call, because the object is only removed at
		// the end of the frame.
		if (!bool1) 
		{
			duck.SetActive(true);
		}
	
	}
}
