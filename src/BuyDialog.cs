using UnityEngine;
using Welrinor;

public class BuyDialog : WelrinorSingleton<BuyDialog>
{
	/// <summary>
	/// Without internet, asks the player to turn it on and returns true.
	/// </summary>
	public bool ShowEnableInternet()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
			return false;
		WelrinorSingletonSafe<WelrinorDialog>.Instance.Show("No Internet", "Please enable the internet and try again.", new string[] { "OK" }, true, null, TweenMe.ShowEffect.FromBottom);
		return true;
	}
}
