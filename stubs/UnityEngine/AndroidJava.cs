// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass (Unity's Java bridge): a device whose package manager
// knows the installed packages (stand-in only: InstalledPackages, filled from the environment variable INSTALLED_APPS,
// comma separated). Only the calls Joker2XUtils.IsInstalledApp makes are answered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> InstalledPackages =
            new List<string>((Environment.GetEnvironmentVariable("INSTALLED_APPS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

        public AndroidJavaObject(string className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        // getPackageManager gives the manager; getLaunchIntentForPackage gives an intent, or null when not installed.
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getLaunchIntentForPackage" && !InstalledPackages.Contains((string)args[0]))
            {
                return default(T);
            }
            return (T)(object)new AndroidJavaObject(methodName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
