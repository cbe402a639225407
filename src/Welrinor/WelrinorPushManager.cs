/*
 * Singleton holding a DeviceId string; its Initialize method is empty.
 */
namespace Welrinor {
	public class WelrinorPushManager : WelrinorSingleton<WelrinorPushManager> 
	{
		public string DeviceId = string.Empty;
		
		public void Initialize()
		{
		}
	}

}
