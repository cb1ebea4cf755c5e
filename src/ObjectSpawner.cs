/*
 * Spawns objectPrefab at this transform every 7 seconds, with the first spawn at once. Each spawn
 * plays this object's audio and adds one to PlayerInput.i, so each bird brings one bullet.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ObjectSpawner : MonoBehaviour
{
    public Transform objectPrefab;
  

   
    void Update()
    {
       
          
       
    }

  

    void SpawnObject()
    {

        GameObject playerInputObject = GameObject.Find("Main Camera");
        PlayerInput inputController = playerInputObject.GetComponent<PlayerInput>();
        inputController.i = inputController.i + 1;  
		
		Instantiate(objectPrefab, transform.position, transform.rotation);

        audio.Play();


    }

    IEnumerator Start()
    {

        // Unity runs an IEnumerator Start as a coroutine, and this loop lasts while the object
        // exists.
        while (gameObject)
        {
                SpawnObject();
                yield return new WaitForSeconds(7);
        }
    }

   

}
