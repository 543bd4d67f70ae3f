using System;
using System.Collections.Generic;
using System.Data;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// The lookup data sets the server keeps (its lookup table control), read through the data
    /// store's cache, which drops those that changed on the server.
    /// </summary>
    public static class CacheTrigger
    {
        /// <summary>Every lookup data set the server lists that can be read.</summary>
        public static DataSet[] GetCachedLookups()
        {
            RISDataStore loStore = RISDataStore.getInstance();
            List<DataSet> lrgLookups = new List<DataSet>();
            foreach (LookupTableControl.LOOKUPTABLE_CONTROLRow loRow in loStore.getLookupTableControl().LOOKUPTABLE_CONTROL.Rows)
            {
                try
                {
                    DataSet loLookup = loStore.getLookupTable(loRow.DATA_SET_NAME);
                    if (loLookup != null)
                        lrgLookups.Add(loLookup);
                }
                catch (Exception)
                {
                }
            }
            return lrgLookups.ToArray();
        }
    }
}
