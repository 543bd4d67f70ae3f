using System.IO;

namespace Velneto.RISr2.Lib.util
{
    /// <summary>
    /// File access that tolerates files held open by other programs.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Reads the whole file, also while another program (an open editor) has it open.
        /// </summary>
        public static byte[] ReadAllBytes(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                byte[] contents = new byte[stream.Length];
                int offset = 0;
                while (offset < contents.Length)
                {
                    int read = stream.Read(contents, offset, contents.Length - offset);
                    if (read == 0)
                    {
                        break;
                    }
                    offset += read;
                }
                return contents;
            }
        }
    }
}
