/*
 * Destroys its GameObject as soon as Awake runs, with no condition.
 */
using UnityEngine;
namespace Welrinor
{
    public class NonAndroidOnly : MonoBehaviour
    {
        void Awake()
        {
            if (gameObject != null)
            {
                Destroy(gameObject);
            }
        }
	}
}
