// Stand-in for the Unity engine (not the engine): textures, sprites, audio, physics components and the camera as src/
// calls them. No physics or rendering is simulated.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Keeps the PNG bytes it loaded; EncodeToPNG gives those back, or a blank PNG of its size.</summary>
    public class Texture2D : Object
    {
        byte[] png;

        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>
        /// Accepts only PNG data and reads the size from its header without decoding any pixels,
        /// where Unity also loads JPG data.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(signature)) return false;
            width = BigEndian(data, 16);
            height = BigEndian(data, 20);
            png = (byte[])data.Clone();
            return true;
        }

        /// <summary>
        /// Does nothing, where Unity uploads pixel changes to the graphics card.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            if (png != null) return (byte[])png.Clone();
            var output = new MemoryStream();
            output.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            Put(header, 0, width); Put(header, 4, height);
            header[8] = 8; header[9] = 6;
            Chunk(output, "IHDR", header);
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) z.Write(new byte[(width * 4 + 1) * height]);
            Chunk(output, "IDAT", pixels.ToArray());
            Chunk(output, "IEND", new byte[0]);
            return output.ToArray();
        }

        static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }

        static void Put(byte[] d, int i, int v) { d[i] = (byte)(v >> 24); d[i + 1] = (byte)(v >> 16); d[i + 2] = (byte)(v >> 8); d[i + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            var number = new byte[4];
            Put(number, 0, data.Length); s.Write(number);
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            Put(number, 0, (int)~crc); s.Write(number);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays in real time: isPlaying holds until the clip's length has passed.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        double playedAt = double.NegativeInfinity;

        public bool isPlaying { get { return clip != null && Time.unscaledNow - playedAt < clip.length; } }

        public void Play() { playedAt = Time.unscaledNow; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera on the first active object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return EngineHost.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }
}
