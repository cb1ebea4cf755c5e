/*
 * Drives a duck body whose speed is held between minVelocity and maxVelocity, and turns it around
 * when it hits certain objects. When it enters the trigger named Cube5 it stops, its falling child
 * is swapped for its caught child, and the object is removed. Child 0 is the flying duck, which
 * PlayerInput hides when the duck is shot. Child 1 is the falling duck and child 2 the caught
 * duck, so the child order must not change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ball : MonoBehaviour 
{
    public float maxVelocity = 20f;
    public float minVelocity = 15f;

    GameObject fallingDuck;
    GameObject caughtDuck;
    GameObject flyingDuck;

    void Awake()
    {
        // (1,1,0) has a magnitude of about 1.41, below minVelocity, so the first Update scales it
        // up to 15 and keeps the diagonal direction.
        rigidbody.velocity = new Vector3(1, 1, 0);

    }

    void Start () 
    {

        fallingDuck = transform.GetChild(1).gameObject;
        caughtDuck = transform.GetChild(2).gameObject;
    }

	void Update () 
    {
        float velMod = Vector3.Magnitude(rigidbody.velocity);
        if(velMod > maxVelocity)
        {
            // Dividing by velMod/maxVelocity brings the magnitude to exactly maxVelocity and keeps
            // the direction, e.g. 30 / (30/20) = 20.
            float dividedBy = velMod / maxVelocity;
            rigidbody.velocity /= dividedBy;
            
        }
        else if(velMod < minVelocity)
        {
            // This scales the speed up the same way: at 10 with minVelocity 15 the divisor is
            // about 0.67, which gives 15. With minVelocity 0, as PlayerInput sets for a shot duck,
            // this branch never runs.
            float dividedBy = velMod / minVelocity;
            rigidbody.velocity /= dividedBy;
            
        }
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Cube1" || col.gameObject.name == "Cube2" || col.gameObject.tag == "ShootingObject")
        {

            this.transform.Rotate(0f, 180f , 0f);
            
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Cube5")
        {
            this.gameObject.rigidbody.useGravity = false;
            maxVelocity = 0;
            minVelocity = 0;
            // Turning off CounterScript stops its countdown, so a caught duck no longer costs a
            // bullet or ends the game.
            this.gameObject.GetComponent<CounterScript>().enabled = false;
            fallingDuck.SetActive(false);
            StartCoroutine(ExitMe());
        }
    }


    IEnumerator ExitMe()
    {
        yield return new WaitForSeconds(0.5f);
        caughtDuck.SetActive(true);
        Vector3 pos = caughtDuck.transform.position;
        pos.x = fallingDuck.transform.position.x;
        // The caught duck is placed at a fixed height, under the falling duck's x position.
        pos.y = -0.6f;
        pos.z = 0;
        caughtDuck.transform.position = pos;
        Destroy(this.gameObject, 1f);

    }


}
