/*
 * Works like ObjectSpawner but spawns every 11 seconds, with the first spawn at once. Each spawn
 * adds one bullet to PlayerInput.i and plays this object's audio.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ObjectSpawner2 : MonoBehaviour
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
      
        while (gameObject)
        {
                SpawnObject();
                yield return new WaitForSeconds(11);
        }
    }
   

}
