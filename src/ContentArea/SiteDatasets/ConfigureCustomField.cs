using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    /// <summary>
    /// Picks the data dictionary columns to add to a site table, through the data dictionary dialog.
    /// </summary>
    public class ConfigureCustomField
    {
        private static readonly HashSet<string> msReservedWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ACCESS", "ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "AUDIT", "BETWEEN", "BY", "CHAR", "CHECK",
            "CLUSTER", "COLUMN", "COMMENT", "COMPRESS", "CONNECT", "CREATE", "CURRENT", "DATE", "DECIMAL", "DEFAULT",
            "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "EXCLUSIVE", "EXISTS", "FILE", "FLOAT", "FOR", "FROM",
            "GRANT", "GROUP", "HAVING", "IDENTIFIED", "IMMEDIATE", "IN", "INCREMENT", "INDEX", "INITIAL", "INSERT",
            "INTEGER", "INTERSECT", "INTO", "IS", "LEVEL", "LIKE", "LOCK", "LONG", "MAXEXTENTS", "MINUS", "MODE",
            "MODIFY", "NOAUDIT", "NOCOMPRESS", "NOT", "NOWAIT", "NULL", "NUMBER", "OF", "OFFLINE", "ON", "ONLINE",
            "OPTION", "OR", "ORDER", "PCTFREE", "PRIOR", "PUBLIC", "RAW", "RENAME", "RESOURCE", "REVOKE", "ROW",
            "ROWID", "ROWNUM", "ROWS", "SELECT", "SESSION", "SET", "SHARE", "SIZE", "SMALLINT", "START",
            "SUCCESSFUL", "SYNONYM", "SYSDATE", "TABLE", "THEN", "TO", "TRIGGER", "UID", "UNION", "UNIQUE",
            "UPDATE", "USER", "VALIDATE", "VALUES", "VARCHAR", "VARCHAR2", "VIEW", "WHENEVER", "WHERE", "WITH"
        };

        private readonly DataDictionaryLookupFields mLookup = new DataDictionaryLookupFields();

        /// <summary>
        /// Picks new columns for the table.
        /// </summary>
        public ConfigureCustomField(string tableName)
        {
            mLookup.Text = "Add columns to " + tableName;
        }

        /// <summary>
        /// Shows the dictionary for an existing column of the table.
        /// </summary>
        public ConfigureCustomField(string columnName, string comment, string columnType, string columnSize, string tableName)
        {
            mLookup.Text = tableName + "." + columnName + " (" + columnType + " " + columnSize + ") " + comment;
        }

        /// <summary>
        /// How the dialog was closed.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return mLookup.DialogResult; }
        }

        /// <summary>
        /// The dictionary columns picked.
        /// </summary>
        public IEnumerable<DataDictionary.DATA_DICTIONARYRow> SelectedDataDictionaryRows
        {
            get { return mLookup.SelectedRowsDS.DATA_DICTIONARY.Cast<DataDictionary.DATA_DICTIONARYRow>(); }
        }

        /// <summary>
        /// Names the table the columns are meant for in the dialog's title.
        /// </summary>
        public void SetSuggestedTable(string tableName)
        {
            if (!mLookup.Text.Contains(tableName))
            {
                mLookup.Text += " - " + tableName;
            }
        }

        /// <summary>
        /// Shows the data dictionary.
        /// </summary>
        public DialogResult ShowDialog()
        {
            return mLookup.ShowDialog();
        }

        /// <summary>
        /// Whether the name is a reserved word of SQL that a column cannot have.
        /// </summary>
        public static bool IsReservedKeyWord(string columnName)
        {
            return msReservedWords.Contains(columnName);
        }
    }
}
