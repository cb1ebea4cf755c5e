using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns objectPrefab every 12 seconds and plays this object's audio each time. It waits before
/// every spawn, the first one included.
/// </summary>
public class ObjectSpawner3 : MonoBehaviour
{
    public Transform objectPrefab;
   
   
   
    void Update()
    {

        


    }

    

    void SpawnObject()
    {

        GameObject playerInputObject = GameObject.Find("Main Camera");
        PlayerInput inputController = playerInputObject.GetComponent<PlayerInput>();
        // Each spawn here adds two bullets rather than one.
        inputController.i = inputController.i + 2;  
		
        Instantiate(objectPrefab, transform.position, transform.rotation);

        audio.Play();

    }

    IEnumerator Start()
    {

        while (gameObject)
        {
            
            yield return new WaitForSeconds(12);
            SpawnObject();
        }
    }

   

}
