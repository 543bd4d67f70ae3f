using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Word;

namespace WordProxyInf
{
    /// <summary>
    /// Creates the report documents of the reporting system, which are edited in Word.
    /// </summary>
    public static class WordProxyFactory
    {
        /// <summary>
        /// Whether Word can be started on this machine.
        /// </summary>
        public static bool IsWordInstalled
        {
            get
            {
                try
                {
                    new WordWindow().Dispose();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A report document with no document open yet.
        /// </summary>
        public static IReportingSystem CreateInstance()
        {
            return new WordProxy();
        }

        /// <summary>
        /// Every field name any report document has used (the REPORT_SCHEMA_ELEMENT lookup).
        /// </summary>
        public static List<string> GetAllGlobalSchemaNodes()
        {
            ReportSchemaElement elements = new ReportSchemaElement();
            RISDataStore.getInstance().loadLookupTable(elements);
            return elements.REPORT_SCHEMA_ELEMENT.Rows.Cast<DataRow>().Select(r => r[elements.REPORT_SCHEMA_ELEMENT.NAMEColumn].ToString()).ToList();
        }
    }
}
