// Part of the stand-in for the app's remote services: the documents the services hand out, made from their data: a
// PDF of lines of text (a postage label, a certificate of posting) and a QR code as a PNG image.
using System.Globalization;
using System.IO.Compression;
using System.Text;
using ZXing;
using ZXing.QrCode;

namespace SelveTor.Server
{
    public static class Documents
    {
        /// <summary>A one-page PDF that shows the lines, one under the other, in Helvetica.</summary>
        public static byte[] Pdf(string title, IEnumerable<string> lines)
        {
            var text = new StringBuilder("BT /F1 16 Tf 50 790 Td (" + PdfText(title) + ") Tj /F1 11 Tf");
            foreach (var line in lines.Where(x => !string.IsNullOrWhiteSpace(x)))
            {
                text.Append(" 0 -18 Td (" + PdfText(line) + ") Tj");
            }
            text.Append(" ET");

            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + Encoding.Latin1.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream"
            };

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }

        /// <summary>The text as a PDF string: the characters Latin-1 lacks become '?', and ( ) \ are escaped.</summary>
        private static string PdfText(string text)
        {
            var latin = Encoding.Latin1.GetString(Encoding.Latin1.GetBytes(text ?? string.Empty));
            return latin.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        /// <summary>The QR code of the text, as a black and white PNG with four modules of margin.</summary>
        public static byte[] QrCodePng(string text, int moduleSize = 4)
        {
            var matrix = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, 0, 0);
            int size = (matrix.Width + 8) * moduleSize;

            // One filter byte, then one grey byte a pixel, for each row.
            var raw = new byte[size * (size + 1)];
            for (int y = 0; y < size; y++)
            {
                raw[y * (size + 1)] = 0;
                for (int x = 0; x < size; x++)
                {
                    int mx = x / moduleSize - 4, my = y / moduleSize - 4;
                    bool dark = mx >= 0 && my >= 0 && mx < matrix.Width && my < matrix.Height && matrix[mx, my];
                    raw[y * (size + 1) + 1 + x] = dark ? (byte)0 : (byte)255;
                }
            }

            using var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)size);
            WriteBigEndian(header, 4, (uint)size);
            header[8] = 8; // bits per sample
            header[9] = 0; // grey
            WriteChunk(png, "IHDR", header);
            using (var data = new MemoryStream())
            {
                using (var zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
                {
                    zlib.Write(raw);
                }
                WriteChunk(png, "IDAT", data.ToArray());
            }
            WriteChunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var head = new byte[8];
            WriteBigEndian(head, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            stream.Write(head);
            stream.Write(data);
            var crc = new byte[4];
            WriteBigEndian(crc, 0, Crc32(head.Skip(4).Concat(data)));
            stream.Write(crc);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc32(IEnumerable<byte> bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
