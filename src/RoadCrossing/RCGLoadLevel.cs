using UnityEngine;

namespace RoadCrossing {
    public class RCGLoadLevel : MonoBehaviour
    {
        public RCGLoadLevel()
        {
        }

        /// <summary>
        /// levelName must be a scene that is included in the build settings.
        /// </summary>
        public void LoadLevel(string levelName)
        {
            Application.LoadLevel(levelName);
            audio.Play();
        }
    }
}
