/*
 * Registers Audience Network test devices on Start: two fixed hashes and the current device's,
 * computed as the uppercase MD5 hex of its Settings.Secure android_id read through JNI.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;

using AudienceNetwork;

public class FbAddTestDevices : MonoBehaviour
{
	private void Start()
	{
		AddTestDevices();
	}

	private void AddTestDevices()
	{
		UnityEngine.Debug.Log("-- Adding audience network test devices ---");
		AudienceNetwork.AdSettings.AddTestDevice("TEST_DEVICE_HASH_1");
		AudienceNetwork.AdSettings.AddTestDevice("TEST_DEVICE_HASH_2");
		AudienceNetwork.AdSettings.AddTestDevice(GetAndroidAdMobID());
	}

	public static string GetAndroidAdMobID()
	{
        // Uses Android-only Java interop classes, so it only works on an Android device.
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaObject secure = new AndroidJavaObject("android.provider.Settings$Secure");
        string android_id = secure.CallStatic<string>("getString", contentResolver, "android_id");

        return Md5Sum(android_id).ToUpper();
    }

    /// <summary>
    /// Hashes the UTF-8 bytes of the input into 16 bytes and writes each as two lowercase hex
    /// digits, giving 32 characters; e.g. byte 0x0A gives 0a.
    /// </summary>
    public static string Md5Sum(string strToEncrypt)
    {
        System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // Convert the hash bytes to a string (base 16)
        string hashString = "";

        for (int i = 0; i<hashBytes.Length; i++)
        {
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }
}
