// Stand-in for the Unity engine: a screenshot is a blank (one white pixel) PNG, as nothing is drawn.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine;

public static class ScreenCapture
{
    public static void CaptureScreenshot(string filename)
    {
        // Unity writes the screenshot of the rendered frame later, at the end of the frame. This
        // stub writes its fixed image synchronously, before the call returns.
        var pixels = new MemoryStream();
        using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            z.Write(new byte[] { 0, 255, 255, 255 });
        using FileStream file = File.Create(filename);
        file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        Chunk(file, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 2, 0, 0, 0 });
        Chunk(file, "IDAT", pixels.ToArray());
        Chunk(file, "IEND", new byte[0]);
    }

    static void Chunk(Stream s, string type, byte[] data)
    {
        var body = new MemoryStream();
        body.Write(Encoding.ASCII.GetBytes(type));
        body.Write(data);
        byte[] b = body.ToArray();
        uint crc = 0xFFFFFFFF;
        foreach (byte x in b)
        {
            crc ^= x;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        BigEndian(s, (uint)data.Length);
        s.Write(b);
        BigEndian(s, ~crc);
    }

    static void BigEndian(Stream s, uint v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }
}
