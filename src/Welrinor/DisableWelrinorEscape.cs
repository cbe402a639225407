using Welrinor;
using UnityEngine;

namespace Welrinor
{
    public class DisableWelrinorEscape : MonoBehaviour, IEscape
    {
        /// <summary>
        /// Empty. The component acts only through its registration with WelrinorEscape while
        /// enabled.
        /// </summary>
        void IEscape.Escaped()
        {
        }

        private void OnEnable()
        {
            WelrinorSingleton<WelrinorEscape>.Instance.Add(this);
        }

        private void OnDisable()
        {
            // HasInstance guards the case where the escape singleton is already gone.
            if (WelrinorSingleton<WelrinorEscape>.HasInstance)
            {
                WelrinorSingleton<WelrinorEscape>.Instance.Remove(this);
            }
        }
    }
}
