/*
 * Singleton that checks the screen size every frame and classifies it as landscape when wider than
 * tall, otherwise portrait. It raises OrientationChanged only when that classification changes.
 */
namespace Welrinor
{
    using System;

    using UnityEngine;
    

    public class DeviceOrientationMonitor : WelrinorSingleton<DeviceOrientationMonitor>
    {
        public enum Orientation
        {
            NONE = 0,

            LANDSCAPE = 1,
            PORTRAIT = 2,
        }

        public Orientation orientation = Orientation.NONE;

        /// <summary>
        /// Starts with an empty delegate so it can be invoked without a null check.
        /// </summary>
        public System.Action OrientationChanged = delegate() { };

        private void Awake()
        {
            base.Awake();
            this.orientation = Orientation.NONE;
            OrientationChanged();
           
        }

        private void SetOrientation(Orientation currentOrientation)
        {
            if (this.orientation != currentOrientation)
            {
                this.orientation = currentOrientation;
                OrientationChanged();
            }
        }

        void Update()
        {
            // A square screen, with equal width and height, counts as portrait.
            if ( Screen.width > Screen.height)
            {
                SetOrientation(Orientation.LANDSCAPE);
            }
            else
            {
                SetOrientation(Orientation.PORTRAIT);
            }
        }
    }
}
