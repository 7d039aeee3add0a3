// Stand-in for Unity's engine and, behind AndroidJavaObject, the game's Android activity (a host, not rebuilt).
// Each call that would cross to Java is printed; nothing answers back, so no purchase is ever granted.
using System;
using System.Buffers.Binary;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, WindowsEditor }

    public static class Application
    {
        /// <summary>
        /// Settable here, unlike Unity, where platform is read-only; the tests set it to
        /// WindowsEditor to reach the off-device path.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static string persistentDataPath => Directory.GetCurrentDirectory();
        /// <summary>
        /// Prints the URL, where Unity would open it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine($"OpenURL({url})");
    }

    public class AndroidJavaObject
    {
        protected readonly string _name;
        public AndroidJavaObject(string name) { _name = name; }

        /// <summary>
        /// Prints the qualified name and invariant-culture arguments, where Unity would invoke the
        /// Java method; nothing returns or calls back.
        /// </summary>
        public void Call(string methodName, params object[] args) =>
            Console.WriteLine($"{_name}.{methodName}({string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)))})");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(_name + "." + fieldName);
    }

    // A blank texture: missing art is a transparent placeholder.
    public class Texture2D
    {
        private readonly int _width, _height;
        public Texture2D(int width, int height) { _width = width; _height = height; }

        public byte[] EncodeToPNG()
        {
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, _width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), _height);
            header[8] = 8; // bits per channel
            header[9] = 6; // RGBA
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal))
                zlib.Write(new byte[(1 + 4 * _width) * _height]); // each row: filter 0, then transparent pixels
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = ~0u;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ (0xEDB88320u & (0u - (crc & 1)));
            }
            var number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(body);
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            png.Write(number);
        }
    }
}
