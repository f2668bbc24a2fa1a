// Stand-in for the back end's file storage: builds small real files (PDF, PNG, WAV) for the file URLs in the sample data.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace SOLVORO.BackEnd
{
    public static class SampleFiles
    {
        /// <summary>Returns the bytes and content type of a file named in the sample data, chosen by its extension; null if none fits.</summary>
        public static (byte[] Bytes, string ContentType)? Create(string name)
        {
            switch (Path.GetExtension(name).ToLowerInvariant())
            {
                case ".pdf": return (Pdf(Path.GetFileNameWithoutExtension(name)), "application/pdf");
                case ".png": case ".jpg": case ".jpeg": return (Png(name), "image/png");
                case ".wav": case ".mp3": return (Wav(), "audio/wav");
                default: return null;
            }
        }

        /// <summary>A one-page PDF showing the given title.</summary>
        static byte[] Pdf(string title)
        {
            var text = new string(title.Where(c => c >= ' ' && c < 127 && c != '(' && c != ')' && c != '\\').ToArray());
            var content = $"BT /F1 24 Tf 40 300 Td ({text}) Tj ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 420 595] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                $"<< /Length {content.Length} >>\nstream\n{content}\nendstream"
            };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new int[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                offsets[i] = sb.Length;
                sb.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = sb.Length;
            sb.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var o in offsets) sb.Append($"{o:D10} 00000 n \n");
            sb.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        /// <summary>A 64×64 PNG in a colour derived from the name.</summary>
        static byte[] Png(string name)
        {
            const int size = 64;
            var hash = name.Aggregate(17, (h, c) => h * 31 + c);
            byte r = (byte)(hash >> 16), g = (byte)(hash >> 8), b = (byte)hash;
            var raw = new byte[size * (1 + size * 3)];
            for (int y = 0; y < size; y++)
                for (int x = 0; x < size; x++)
                {
                    int p = y * (1 + size * 3) + 1 + x * 3;
                    raw[p] = r; raw[p + 1] = g; raw[p + 2] = b;
                }
            var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Optimal, true)) z.Write(raw);
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            Chunk(png, "IHDR", new byte[] { 0, 0, 0, size, 0, 0, 0, size, 8, 2, 0, 0, 0 });
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(BigEndian((uint)data.Length));
            s.Write(typed);
            uint crc = 0xFFFFFFFF;
            foreach (var bt in typed)
            {
                crc ^= bt;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(BigEndian(crc ^ 0xFFFFFFFF));
        }

        static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        /// <summary>Half a second of a 440 Hz tone, 8 kHz 8-bit mono.</summary>
        static byte[] Wav()
        {
            const int rate = 8000, count = rate / 2;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + count); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate); w.Write((short)1); w.Write((short)8);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(count);
            for (int i = 0; i < count; i++) w.Write((byte)(128 + 60 * Math.Sin(2 * Math.PI * 440 * i / rate)));
            w.Flush();
            return ms.ToArray();
        }
    }
}
