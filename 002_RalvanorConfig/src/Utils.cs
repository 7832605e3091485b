/*
 * Provides lower-cased folder paths: projects under P9.UserPath, scenes under the roaming
 * application-data folder, and scenes beside the executable. The first two create their folder
 * when it is missing.
 */
namespace Ralvanor.Config
{
    using System.IO;

    class Utils
    {
        internal static string UserProjectsDir
        {
            get
            {
                // P9.Instance.UserPath must already be set, so this is meaningful only after the
                // config command has arrived.
                string p = Path.Combine(P9.Instance.UserPath, "projects");
                if (!Directory.Exists(p))
                    Directory.CreateDirectory(p);
               return p.ToLowerInvariant();
            }
        }

        internal static string UserScenesDir
        {
            get
            {
                string p = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Path.Combine("ralvanor", "scenes"));
                if (!Directory.Exists(p))
                    Directory.CreateDirectory(p);
                return p.ToLowerInvariant();
            }
        }

        internal static string DefaultScenesDir
        {
            get
            {
                // Unlike the other two, this only builds the path and never creates the folder.
                return Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), @"scenes").ToLowerInvariant();
            }
        }
    }
}
