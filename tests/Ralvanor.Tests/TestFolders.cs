using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    // net48 lacks this attribute; the compiler needs only its name.
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Ralvanor.Tests
{
    static class TestFolders
    {
        /// <summary>
        /// Before any test runs, points the application-data folder (ApplicationData under Mono) at a
        /// fresh, lower-case temporary folder, so that no test touches the user's own settings, scenes
        /// and projects; that folder goes when the tests end.
        /// </summary>
        [ModuleInitializer]
        internal static void UseOwnApplicationData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ralvanortests" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { if (Directory.Exists(dir)) Directory.Delete(dir, true); };
        }
    }
}
