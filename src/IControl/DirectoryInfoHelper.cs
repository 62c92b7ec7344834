/*
 * Gives the local cache folders under a DataCache folder beside the executable. Each getter calls
 * CreateSubdirectory, so the folder and its missing parents exist once the call returns.
 */
using System.IO;
using System.Windows.Forms;

namespace BelvoTia.IControl {
    public class DirectoryInfoHelper {
        public static DirectoryInfo diDataCache = new DirectoryInfo(
            Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DataCache"));

        public static DirectoryInfo GetAvatarDirectory() {
            return diDataCache.CreateSubdirectory("Avatar");
        }

        public static DirectoryInfo GetIMMultimediaDirectory() {
            return diDataCache.CreateSubdirectory("Multimedia");
        }

        public static DirectoryInfo GetPresetEmoticonDirectory() {
            return diDataCache.CreateSubdirectory("Emoticon");
        }

        public static DirectoryInfo GetCustomEmoticonDirectory() {
            // Custom emoticons sit inside the Emoticon folder, so this call creates both folders
            // if they are missing.
            return GetPresetEmoticonDirectory().CreateSubdirectory("Custom");
        }
    }
}
