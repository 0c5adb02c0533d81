// Stand-in of the engine's device queries and quality settings: SystemInfo answers from this
// machine (a stable id made from its machine and user names); the quality level is kept as set.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] seed = Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName);
                return Convert.ToHexString(SHA1.HashData(seed)).ToLowerInvariant();
            }
        }

        public static string deviceModel
        {
            get { return Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }

    public static class QualitySettings
    {
        private static int level;

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }
}
