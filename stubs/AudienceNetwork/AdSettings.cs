// Stand-in for the Audience Network ad SDK's settings: keeps the test devices it is given.
using System.Collections.Generic;

namespace AudienceNetwork
{
    public static class AdSettings
    {
        public static readonly List<string> testDevices = new List<string>();

        public static void AddTestDevice(string deviceID)
        {
            testDevices.Add(deviceID);
        }
    }
}
