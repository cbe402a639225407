using Welrinor;

/// <summary>
/// No members of its own. Everything comes from WelrinorSingleton.
/// </summary>
public class CrashReporter : WelrinorSingleton<CrashReporter>
{
   
}
