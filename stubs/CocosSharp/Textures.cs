// Stand-in for CocosSharp: textures by name, sprite frames and sheets, animations, the content search paths,
// and CCAudioEngine (kept in namespace CocosSharp, where the code reaches it). Files are used when present;
// a missing file gives a blank texture of that name, never an error. No sound is played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CocosSharp
{
    /// <summary>Where named files are looked for: RootDirectory and each search path under it, beside the program.</summary>
    public class CCContentManager
    {
        public static CCContentManager SharedContentManager { get; } = new CCContentManager();

        public string RootDirectory { get; set; } = "Content";
        public List<string> SearchPaths { get; set; } = new List<string>();

        /// <summary>The full path of the file, trying the extensions when the name has none; null when absent.</summary>
        internal string Find(string name, params string[] extensions)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var names = Path.HasExtension(name) ? new[] { name } : extensions.Select(e => name + e).ToArray();
            var dirs = new[] { "" }.Concat(SearchPaths ?? new List<string>()).ToList();
            foreach (var baseDir in new[] { Path.Combine(AppContext.BaseDirectory, RootDirectory ?? ""), AppContext.BaseDirectory })
                foreach (var dir in dirs)
                    foreach (var n in names)
                    {
                        var path = Path.Combine(baseDir, dir, n);
                        if (File.Exists(path)) return path;
                    }
            return null;
        }
    }

    public class CCTexture2D
    {
        /// <summary>A texture read from image data; its size is read from a PNG header.</summary>
        public CCTexture2D(Stream stream) : this("stream", PngSize(stream)) { }

        /// <summary>A named texture of the given size (blank when no file gave it).</summary>
        public CCTexture2D(string name, CCSize sizeInPixels)
        {
            Name = name;
            ContentSizeInPixels = sizeInPixels;
        }

        /// <summary>The file name or key it was asked for.</summary>
        public string Name { get; }
        public CCSize ContentSizeInPixels { get; }
        public int PixelsWide => (int)ContentSizeInPixels.Width;
        public int PixelsHigh => (int)ContentSizeInPixels.Height;

        internal static CCSize PngSize(Stream stream)
        {
            var head = new byte[24];
            if (stream == null || stream.Read(head, 0, 24) < 24 || head[1] != 'P' || head[2] != 'N' || head[3] != 'G') return CCSize.Zero;
            int Int(int at) => head[at] << 24 | head[at + 1] << 16 | head[at + 2] << 8 | head[at + 3];
            return new CCSize(Int(16), Int(20));
        }

        public override string ToString() => Name;
    }

    public class CCTextureCache
    {
        readonly Dictionary<string, CCTexture2D> textures = new Dictionary<string, CCTexture2D>();

        public static CCTextureCache SharedTextureCache { get; } = new CCTextureCache();

        /// <summary>The texture of that file name, loaded once; a name with no file gives a blank texture.</summary>
        public CCTexture2D this[string fileName]
        {
            get
            {
                fileName = fileName ?? "";
                lock (textures)
                {
                    if (textures.TryGetValue(fileName, out var texture)) return texture;
                    var path = CCContentManager.SharedContentManager.Find(fileName, ".png", ".jpg");
                    var size = CCSize.Zero;
                    if (path != null) using (var file = File.OpenRead(path)) size = CCTexture2D.PngSize(file);
                    return textures[fileName] = new CCTexture2D(fileName, size);
                }
            }
        }
    }

    public class CCSpriteFrame
    {
        public CCSpriteFrame(CCTexture2D texture, CCRect rectInPixels, string textureFilename = null)
        {
            Texture = texture;
            TextureRectInPixels = rectInPixels;
            TextureFilename = textureFilename ?? texture?.Name;
        }

        public CCTexture2D Texture { get; set; }
        public CCRect TextureRectInPixels { get; set; }
        /// <summary>The frame's name in its sheet (the image file's name for a sheet read without its list).</summary>
        public string TextureFilename { get; set; }
    }

    /// <summary>The frames of a sheet: the frame names its .plist lists, else one frame of the whole image.</summary>
    public class CCSpriteSheet
    {
        public CCSpriteSheet(string plistFileName, string textureFileName)
        {
            var texture = CCTextureCache.SharedTextureCache[textureFileName];
            var whole = new CCRect(0, 0, texture.PixelsWide, texture.PixelsHigh);
            Frames = FrameNames(plistFileName).Select(n => new CCSpriteFrame(texture, whole, n)).ToList();
            if (Frames.Count == 0) Frames.Add(new CCSpriteFrame(texture, whole, textureFileName));
        }

        public List<CCSpriteFrame> Frames { get; }

        // The keys of the "frames" dictionary of a plist file, when the file is there.
        static IEnumerable<string> FrameNames(string plistFileName)
        {
            var path = CCContentManager.SharedContentManager.Find(plistFileName, ".plist");
            if (path == null) return Enumerable.Empty<string>();
            try
            {
                var top = XDocument.Load(path).Root?.Element("dict")?.Elements().ToList() ?? new List<XElement>();
                int at = top.FindIndex(e => e.Name == "key" && e.Value == "frames");
                if (at < 0 || at + 1 >= top.Count) return Enumerable.Empty<string>();
                return top[at + 1].Elements("key").Select(k => k.Value).ToList();
            }
            catch (System.Xml.XmlException)
            {
                return Enumerable.Empty<string>();
            }
        }
    }

    public class CCAnimation
    {
        public CCAnimation(List<CCSpriteFrame> frames, float delayPerUnit)
        {
            Frames = new List<CCSpriteFrame>(frames);
            DelayPerUnit = delayPerUnit;
        }

        public List<CCSpriteFrame> Frames { get; }
        public float DelayPerUnit { get; set; }
        public bool RestoreOriginalFrame { get; set; }
    }

    /// <summary>The sound engine; the device has no sound, so an effect is only counted.</summary>
    public class CCAudioEngine
    {
        int lastEffectId;

        public static CCAudioEngine SharedEngine { get; } = new CCAudioEngine();

        /// <summary>Plays the sound effect file; returns its id.</summary>
        public int PlayEffect(string filename, bool loop = false) => ++lastEffectId;
    }
}
