using System.Collections;
using UnityEngine;

namespace RoadCrossing {
    public class RCGLoadLevel : MonoBehaviour
    {
        /// <summary>
        /// levelName must be a scene that is included in the build settings. It loads once the
        /// button's sound has played, as loading destroys the sound's source with the old scene.
        /// </summary>
        public void LoadLevel(string levelName)
        {
            audio.Play();
            StartCoroutine(Load(levelName));
        }

        IEnumerator Load(string levelName)
        {
            yield return new WaitForSeconds(audio.clip.length);
            Application.LoadLevel(levelName);
        }
    }
}
