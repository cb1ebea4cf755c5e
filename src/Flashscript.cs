/*
 * Blinks this object's Text between empty and the prompt, switching every 0.25 seconds. After 25
 * seconds it stops and leaves the prompt showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;




public class Flashscript : MonoBehaviour 
{

    Text flashingText;
    string textToFlash = "CLICK HERE TO START";
    string blankText = "";
    string staticText = "CLICK HERE TO START";
    bool isBlinking=true;

    
	void Start () 
	{

        flashingText = GetComponent<Text>();
        StartCoroutine(BlinkText());
        StartCoroutine(StopBlinking());
	}

    public IEnumerator BlinkText()
    { 
        // isBlinking is checked only here, so the current cycle finishes after StopBlinking runs.
        // That cycle's last write is textToFlash, which equals staticText, so the prompt stays
        // visible.
        while(isBlinking)
       {
        flashingText.text = blankText;
        yield return new WaitForSeconds (.25f);
        flashingText.text = textToFlash;
        yield return new WaitForSeconds (.25f);
       }
    }

    IEnumerator StopBlinking()
    {

        yield return new WaitForSeconds(25.0f);
        isBlinking = false;
        flashingText.text = staticText;

    }

}
