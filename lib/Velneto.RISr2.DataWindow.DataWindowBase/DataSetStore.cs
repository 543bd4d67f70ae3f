using System.Collections;
using System.Data;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// The data sets a data window reads from and writes to, by data set name.
    /// </summary>
    public class DataSetStore
    {
        private readonly Hashtable mSets = new Hashtable();

        /// <summary>The data set of that name, or null.</summary>
        public DataSet this[string dataSetName]
        {
            get { return dataSetName == null ? null : (DataSet)mSets[dataSetName]; }
            set { mSets[dataSetName] = value; }
        }
    }
}
