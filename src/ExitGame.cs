using UnityEngine;

public class ExitGame : MonoBehaviour
{
    public CustomNotifications notif;
    
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
    {

        // On Android, Escape also reports the back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
