/*
 * Sends a message to Unity's Debug log only when the static level is at or past that message's
 * severity in the enum below.
 */
using UnityEngine;

/// <summary>
/// Logs through the engine, filtered by the logging level.
/// </summary>
public static class WelrinorLog
{
	public enum LoggingLevel
	{
		None,
		Error,
		Warn,
		Info,
		Debug
	}

	/// <summary>
	/// Starts at Info, so Dbg output is dropped until SetLoggingLevel picks Debug; None drops
	/// everything.
	/// </summary>
	private static LoggingLevel level = LoggingLevel.Info;

	public static void SetLoggingLevel(LoggingLevel loggingLevel)
	{
		level = loggingLevel;
	}

	public static void Error(string message, Object context = null)
	{
		if (level >= LoggingLevel.Error)
			Debug.LogError(message, context);
	}

	public static void Warn(string message)
	{
		if (level >= LoggingLevel.Warn)
			Debug.LogWarning(message);
	}

	public static void Info(string message)
	{
		if (level >= LoggingLevel.Info)
			Debug.Log(message);
	}

	public static void Dbg(string message, Object context)
	{
		if (level >= LoggingLevel.Debug)
			Debug.Log(message, context);
	}
}
