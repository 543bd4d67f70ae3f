using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// Holds a data window container built from the forms' compiled assembly (DataWindow.dll),
    /// one per container name, kept for reuse until the cache is cleared. In test mode (Test in
    /// RIS) the containers come from the latest test build, whose types are in namespace
    /// DataWindow.v&lt;TestingDWVersion.TestVer&gt;.
    /// </summary>
    public class CachableDWContainer : UserControl
    {
        private static readonly Dictionary<string, CachableDWContainer> msCache = new Dictionary<string, CachableDWContainer>();
        private static readonly Dictionary<string, KeyValuePair<DateTime, Assembly>> msAssemblies = new Dictionary<string, KeyValuePair<DateTime, Assembly>>();
        private static bool msUsingTestDLL;

        /// <summary>Raised when test mode is turned on.</summary>
        public static event EventHandler EnteringTestInRIS;

        /// <summary>Whether the containers come from the latest test build.</summary>
        public static bool UsingTestDLL
        {
            get { return msUsingTestDLL; }
            set
            {
                bool lblnEntering = value && !msUsingTestDLL;
                msUsingTestDLL = value;
                if (lblnEntering && EnteringTestInRIS != null)
                    EnteringTestInRIS(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The holder of the container of that name ("DataWindow.dwc.&lt;name&gt;", or any container
        /// class named &lt;name&gt;) from the assembly file; the container is its only control.
        /// </summary>
        public static CachableDWContainer GetInstance(string dllName, string containerName)
        {
            string lstrKey = dllName + "|" + containerName + "|" + (msUsingTestDLL ? TestingDWVersion.TestVer : -1);
            CachableDWContainer loHolder;
            if (msCache.TryGetValue(lstrKey, out loHolder) && !loHolder.IsDisposed && loHolder.Controls.Count > 0)
                return loHolder;
            Type loType = FindContainerType(dllName, containerName);
            if (loType == null)
                throw new TypeLoadException("The data window container '" + containerName + "' is not in " + dllName + ".");
            Control loContainer = (Control)Activator.CreateInstance(loType);
            loHolder = new CachableDWContainer();
            loHolder.Size = loContainer.Size;
            loContainer.Dock = DockStyle.Fill;
            loHolder.Controls.Add(loContainer);
            msCache[lstrKey] = loHolder;
            return loHolder;
        }

        /// <summary>Drops and disposes every kept container.</summary>
        public static void ClearDWCache()
        {
            foreach (CachableDWContainer loHolder in msCache.Values)
            {
                if (loHolder.Parent == null)
                    loHolder.Dispose();
            }
            msCache.Clear();
        }

        /// <summary>Names of the data window containers in the assembly file.</summary>
        public static IEnumerable<string> GetDataWindowContainerNames(string dllName)
        {
            List<string> lrgNames = new List<string>();
            Assembly loAssembly = LoadAssembly(dllName);
            if (loAssembly == null)
                return lrgNames;
            foreach (Type loType in loAssembly.GetTypes())
            {
                if (typeof(DWContainer).IsAssignableFrom(loType) && !loType.IsAbstract)
                    lrgNames.Add(loType.Name);
            }
            lrgNames.Sort();
            return lrgNames;
        }

        private static Type FindContainerType(string dllName, string containerName)
        {
            Assembly loAssembly = LoadAssembly(dllName);
            if (loAssembly == null)
                return null;
            string lstrFullName = msUsingTestDLL && containerName.StartsWith("DataWindow.")
                ? "DataWindow.v" + TestingDWVersion.TestVer + containerName.Substring(10)
                : containerName;
            string lstrName = containerName.Substring(containerName.LastIndexOf('.') + 1);
            Type loFound = null;
            foreach (Type loType in loAssembly.GetTypes())
            {
                if (!typeof(Control).IsAssignableFrom(loType) || loType.IsAbstract)
                    continue;
                if (loType.FullName == lstrFullName)
                    return loType;
                if (loType.Name == lstrName && typeof(DWContainer).IsAssignableFrom(loType))
                    loFound = loType;
            }
            return loFound;
        }

        /// <summary>
        /// The assembly of the file as it is now (read again when the file changed), or in test mode
        /// the loaded assembly that holds the latest test build.
        /// </summary>
        private static Assembly LoadAssembly(string dllName)
        {
            if (msUsingTestDLL)
            {
                string lstrNamespace = "DataWindow.v" + TestingDWVersion.TestVer + ".";
                foreach (Assembly loLoaded in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (loLoaded.IsDynamic || !loLoaded.GetName().Name.StartsWith("DataWindow"))
                        continue;
                    foreach (Type loType in loLoaded.GetTypes())
                    {
                        if (loType.FullName.StartsWith(lstrNamespace))
                            return loLoaded;
                    }
                }
            }
            string lstrPath = Path.GetFullPath(dllName);
            if (!File.Exists(lstrPath))
                return null;
            DateTime ldtWritten = File.GetLastWriteTime(lstrPath);
            KeyValuePair<DateTime, Assembly> loEntry;
            if (!msAssemblies.TryGetValue(lstrPath, out loEntry) || loEntry.Key != ldtWritten)
            {
                loEntry = new KeyValuePair<DateTime, Assembly>(ldtWritten, Assembly.Load(File.ReadAllBytes(lstrPath)));
                msAssemblies[lstrPath] = loEntry;
            }
            return loEntry.Value;
        }
    }
}
