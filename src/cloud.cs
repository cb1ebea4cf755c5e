/*
 * Spawns the cloud1 prefab at this object's position every eight seconds, with the first spawn at
 * once, for as long as the object exists.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class cloud : MonoBehaviour
{
    public CustomNotifications notif;
    public Transform cloud1;
  

    void SpawnObject()
    {
        Instantiate(cloud1, transform.position, transform.rotation);
        

    }

    IEnumerator Start()
    {
      
        while (gameObject)
        {
         
           
            SpawnObject();
            yield return new WaitForSeconds(8);
        }
    }
   

}
