using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Gives the background tasks a tab of the RIS can start when a TabFocusOrCreate action creates
    /// it: the public static methods of the RIS client's BackgroundThreads class, found by name in
    /// the program this runs in (as TabFocusOrCreateForm finds the tabs).
    /// </summary>
    public class BackgroundThreadAdapter
    {
        private static BackgroundThreadAdapter msInstance;

        private BackgroundThreadAdapter()
        {
        }

        /// <summary>
        /// The shared adapter.
        /// </summary>
        public static BackgroundThreadAdapter getInstance()
        {
            if (msInstance == null)
            {
                msInstance = new BackgroundThreadAdapter();
            }
            return msInstance;
        }

        /// <summary>
        /// The names of the background tasks, sorted; empty when the program has none.
        /// </summary>
        public List<string> GetMethodList()
        {
            Assembly assy = Assembly.GetEntryAssembly();
            Type threads = assy == null ? null : GenericRISActionForm.LoadableTypes(assy).FirstOrDefault(t => t.Name == "BackgroundThreads");
            if (threads == null)
            {
                return new List<string>();
            }
            return threads.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Select(m => m.Name).Distinct().OrderBy(n => n).ToList();
        }
    }
}
