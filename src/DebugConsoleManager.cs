/*
 * Raises logging to Debug on Start and draws a Test button at the screen's left edge, mid-height,
 * that toggles the debug console.
 */
using UnityEngine;
using Opencoding.Console;

public class DebugConsoleManager : MonoBehaviour
{
	private void Start()
	{
		WelrinorLog.SetLoggingLevel(WelrinorLog.LoggingLevel.Debug);
	}

	private void OnGUI()
	{
		if (GUI.Button(new Rect(0f, Screen.height / 2,  80f,  50f), "Test"))
		{
			DebugConsole.IsVisible = !DebugConsole.IsVisible;
		}
	}
}
