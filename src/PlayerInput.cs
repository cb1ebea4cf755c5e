/*
 * Runs the shooting game from the Main Camera. i is the bullet count: spawners raise it,
 * CounterScript lowers it, and it is redrawn every frame; Score counts hits. Each frame the game
 * ends if five or more ShootingObject birds are alive or if dead was set, and a mouse click is
 * handled as a shot. Ending the game clears all ducks, shows the laughing dog and hides the
 * spawners. Two seconds later it shows the game-over panel with the score and a high score stored
 * per scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerInput : MonoBehaviour 
{

	public CustomInterstitialAds Ads;
    public GUIText bullet;
    public GUIText Scoretext;
    public int Score;
    public int i;
    internal int highScore;
    public bool dead;
    private bool ad_ok = true;

    GameObject[] liveBirds;
    GameObject[] deadDucks;
	public Transform GameOver;
	public GameObject swpam1;
    public GameObject swpam2;
    public GameObject swpam3;
    public GameObject target;
    public GameObject Doglaugh;
   



    void Start () 
    {
        i = 0;
        Score = 0;
        bullet.text = "Bullet: "+i;
        Scoretext.text = "Score: " + Score;
        // The key is the scene name plus "_HighScore", so each level keeps its own best score.
        highScore = PlayerPrefs.GetInt(Application.loadedLevelName + "_HighScore", 0);

    }


    void Update ()
    {
		

         liveBirds = GameObject.FindGameObjectsWithTag("ShootingObject");

         if (liveBirds.Length >= 5)
         {
             Debug.Log("birds more than 5");
             dead = true;
         }

        if (dead)
        {
            foreach (GameObject bird in liveBirds)
            {

                Destroy(bird);
            }

            deadDucks = GameObject.FindGameObjectsWithTag("dead duck");
            foreach (GameObject deadDuck in deadDucks)
            {

                Destroy(deadDuck);
            }

            Doglaugh.SetActive(true);
			StartCoroutine (ExitMe ());
            swpam1.SetActive(false);
            swpam2.SetActive(false);
            swpam3.SetActive(false);
           
            
           
        }

        bullet.text = "Bullet: " + i;


        if (Input.GetMouseButtonDown(0))
        {

            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            v.z = 0;

            target.transform.position = v;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // A shot is fired only while bullets are at least the number of live birds. With 3
            // birds and i = 3 it shoots and leaves 2; with i = 2 it fires nothing, and Late sets
            // dead one second later.
            if (liveBirds.Length <= i)
            {
                
                i = i - 1;
                bullet.text = "Bullet: " + i;



                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100))
                {
                    Debug.DrawLine(ray.origin, hit.point);

                    if (hit.transform.tag == "ShootingObject")
                    {
						Ball ball = hit.transform.GetComponent<Ball>();
						// Capping the speed at 1.5 with no minimum lets the shot duck fall slowly
						// under gravity.
						ball.maxVelocity = 1.5f;
						ball.minVelocity = 0;
                        audio.Play();
                        GameObject flyingDuck = hit.transform.GetChild(0).gameObject;
                        GameObject fallingDuck = hit.transform.GetChild(1).gameObject;
                        flyingDuck.SetActive(false);
                        // The new tag drops the duck from liveBirds, so it can't be counted or hit
                        // again, and the game-end sweep of dead ducks finds it.
                        hit.transform.tag = "dead duck";
                        hit.transform.rigidbody.useGravity = true;
                        BoxCollider boxCollider = hit.transform.GetComponent<BoxCollider>();
                        boxCollider.isTrigger = true;
                        fallingDuck.SetActive(true);
                        Score = Score + 1;
                        Scoretext.text = "Score: " + Score;
                    }
                }
            }
            else
            {

                StartCoroutine(Late());

            }
        }

            // Scores of 4 and 12 switch on the second and third spawners in turn.
            if(Score >= 4)
              swpam2.SetActive(true);

            if(Score >= 12)
              swpam3.SetActive(true);
		}

	IEnumerator ExitMe()
	{
		yield return new WaitForSeconds(2f);
		// ad_ok lets the interstitial show at most once per instance, even if ExitMe is started
		// more than once.
		if(ad_ok)
		{
			AdMediator.showInterstitial();
			ad_ok = false;
		}
		GameOver.gameObject.SetActive (true);
		GameOver.Find ("TextScore").transform.GetComponent<Text>().text = "SCORE " + Score.ToString (); 
		if(Score > highScore)
		{
			highScore = Score;
			PlayerPrefs.SetInt(Application.loadedLevelName + "_HighScore", Score);
		}
		GameOver.Find ("TextHighScore").transform.GetComponent<Text>().text = "HIGH SCORE " + highScore.ToString (); 
	}

    
     IEnumerator Late()
        {

            yield return new WaitForSeconds(1);
            Debug.Log("no sufficent bullets");

            dead = true;

        }
	
	void OnApplicationPause(bool paused)
	{
		// Showing an ad on resume is not limited by ad_ok.
		if(!paused)
		{
			AdMediator.showInterstitial();
		}
	}

}
