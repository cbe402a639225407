/*
 * Keeps its GameObject active only when the orientation monitor reports visibleOrientation or
 * NONE, rechecking on every OrientationChanged event.
 */
using UnityEngine;

namespace Welrinor
{
	public class OrientationVisibility : MonoBehaviour 
	{

		public DeviceOrientationMonitor.Orientation visibleOrientation;
		
	
		void Start () {
			
			// Removing before adding leaves exactly one subscription even though both Awake and
			// Start subscribe.
			WelrinorSingleton<DeviceOrientationMonitor>.Instance.OrientationChanged -= Refresh;
			WelrinorSingleton<DeviceOrientationMonitor>.Instance.OrientationChanged += Refresh;
			Refresh();
		}
	
		void Awake()
		{
			WelrinorSingleton<DeviceOrientationMonitor>.Instance.OrientationChanged -= Refresh;
			WelrinorSingleton<DeviceOrientationMonitor>.Instance.OrientationChanged += Refresh;
		}
		
		void OnDestroy()
		{
			// Unsubscribes in OnDestroy rather than OnDisable, because the handler has to keep
			// running while the object is inactive to turn it back on.
			if (WelrinorSingleton<DeviceOrientationMonitor>.HasInstance)
				WelrinorSingleton<DeviceOrientationMonitor>.Instance.OrientationChanged -= Refresh;
		}
		
		void Refresh()
		{
			bool value = false;
			if (WelrinorSingleton<DeviceOrientationMonitor>.Instance.orientation == DeviceOrientationMonitor.Orientation.NONE)
				value = true;
			else if (WelrinorSingleton<DeviceOrientationMonitor>.Instance.orientation == visibleOrientation)
				value = true;
			
			gameObject.SetActive(value);
				
		}
	}

}
