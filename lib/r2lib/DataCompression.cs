using System.IO;
using System.IO.Compression;
using System.Text;

namespace r2lib
{
    /// <summary>
    /// GZip compression of stored documents and event data.
    /// </summary>
    public static class DataCompression
    {
        /// <summary>
        /// Compresses the bytes.
        /// </summary>
        public static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// Decompresses the bytes and returns them as UTF-8 text.
        /// </summary>
        public static string Decompress(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
