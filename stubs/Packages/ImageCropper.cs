// Stand-in for an image cropper plug-in: "picks" the photo the Phone's user (`photo FILE`) or a test named (PhotoToPick) and hands its path to Success; with none, nothing is picked.
using System;
using System.IO;
using Xamarin.Forms;

namespace Garmerel.NativeControls
{
    public class ImageCropper
    {
        /// <summary>The photo the user would pick from the gallery; null means the user picks none.</summary>
        public static string PhotoToPick { get; set; }

        public Action<string> Success { get; set; }

        /// <summary>Crops imageFile, or the photo picked when it is null, and calls Success with the result's path.</summary>
        public void Show(Page page, string imageFile = null)
        {
            string file = imageFile ?? PhotoToPick;
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return;
            // The whole picture is kept as the crop.
            string cropped = Path.Combine(Path.GetTempPath(), "cropped_" + Guid.NewGuid().ToString("N") + Path.GetExtension(file));
            File.Copy(file, cropped);
            Success?.Invoke(cropped);
        }
    }
}
