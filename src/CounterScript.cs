/*
 * Counts timeCount down each frame. When it runs out, this object's box collider becomes a
 * trigger, the audio on child 0 plays, PlayerInput.i loses one, and the object is destroyed three
 * seconds later. After 1.5 seconds PlayerInput.dead is set, which ends the game. Ball turns this
 * component off when the duck is caught.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CounterScript : MonoBehaviour {

    public float timeCount=0;
    float mMin;
    float mSec;
    string minStr;
    string secStr;
    GameObject thePlayer;
    PlayerInput player;
    bool active = true;

    void Start()
    {
        thePlayer = GameObject.Find("Main Camera");
        player = thePlayer.GetComponent<PlayerInput>();

    }

    void Update()
    {


        if (active)
        {
            timeCount = timeCount - Time.deltaTime;
            // mMin is in fractional minutes, and C# % keeps the sign of the dividend. Both values
            // therefore drop to zero or below together, once timeCount does; e.g. -0.01 gives
            // about -0.0002 and -0.01.
            mMin = timeCount / 60;
            mSec = timeCount % 60;
            minStr = mMin + "";
            secStr = mSec + "";
        }

        if (mMin <= 0 && mSec <= 0 && active)
        {
            // Clearing active makes the expiry steps run only once.
            active = false;
            BoxCollider boxCollider = gameObject.transform.GetComponent<BoxCollider>();
            boxCollider.isTrigger = true;

            GameObject blast = this.transform.GetChild(0).gameObject;
            blast.audio.Play();

            Destroy(gameObject, 3);
            player.i = player.i - 1;

            StartCoroutine(Late());
        }



    }

    IEnumerator Late()
    {

        yield return new WaitForSeconds(1.5f);
        Debug.Log("bird time completed");

        player.dead = true;



    }

}
