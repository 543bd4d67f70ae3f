using System.IO;
using System.Text;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.Utils;

namespace CacheImplementation
{
    /// <summary>
    /// A small cache of named texts kept as files in the "Cache" folder of the client folder, so
    /// that other RIS programs of this machine can read them.
    /// </summary>
    public class SimpleCache
    {
        private static readonly SimpleCache msInstance = new SimpleCache();

        private SimpleCache()
        {
        }

        /// <summary>
        /// The shared cache.
        /// </summary>
        public static SimpleCache getInstance()
        {
            return msInstance;
        }

        /// <summary>
        /// The file schema of the signed-in user (which configuration files they see).
        /// </summary>
        public static decimal FileSchema
        {
            get { return UserContext.getInstance().userDetail.APPLICATION_USER[0].FILE_SCHEMA; }
        }

        /// <summary>
        /// The cached text of the name; null when there is none.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string path = PathOf(name);
                return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
            }
            set
            {
                string path = PathOf(name);
                if (value == null)
                {
                    File.Delete(path);
                }
                else
                {
                    File.WriteAllText(path, value, Encoding.UTF8);
                }
            }
        }

        private static string PathOf(string name)
        {
            string folder = Path.Combine(FolderHelper.getRISDirectoryPath(FolderHelper.RISFolders.CLIENTSIDE), "Cache");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, Path.GetFileName(name));
        }
    }
}
