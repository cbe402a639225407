/*
 * Destroys its GameObject in Awake while the game is playing, logging the name first; outside play
 * mode the object is kept.
 */
using UnityEngine;

namespace Welrinor
{
    public class IosOnly : MonoBehaviour
    {
        void Awake()
        {
            if (Application.isPlaying && gameObject != null)
            {
                WelrinorLog.Dbg("Destroying: " + gameObject.name, null);
                Destroy(gameObject);
            }
        }
    }
}
