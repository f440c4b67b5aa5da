// Stand-in for Plugin.ShareFile: the device's share sheet; a shared file is kept in Shared for the device to show.
using System.Collections.Generic;
using System.IO;

namespace Plugin.ShareFile
{
    public static class CrossShareFile
    {
        public static DeviceShareFile Current { get; } = new DeviceShareFile();
    }

    public class DeviceShareFile
    {
        /// <summary>What was shared, oldest first: (path, title).</summary>
        public List<KeyValuePair<string, string>> Shared { get; } = new List<KeyValuePair<string, string>>();

        public void ShareLocalFile(string localFilePath, string title = "")
        {
            if (!File.Exists(localFilePath))
                throw new FileNotFoundException("No file to share", localFilePath);
            lock (Shared)
                Shared.Add(new KeyValuePair<string, string>(localFilePath, title));
        }
    }
}
