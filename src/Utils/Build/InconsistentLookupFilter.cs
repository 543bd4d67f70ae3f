/*
 * Checks one DataWindow's serialized content for lookup controls whose bound clinical column holds
 * values that are missing from their lookup. Regexes find the DataWindow name, then each Combobox
 * or TextBoxSearch object, then that control's name and binding properties. A control with all the
 * required properties is sent as a single TableLookupPair to RISDataStore. The first ErrorResult
 * returned decides whether a "missing values" message is added. A control lacking any of those
 * properties gets an "invalid properties" message instead. All messages gather in one
 * PrebuildResult, which is returned even when it is empty.
 */
using System;
using System.Text.RegularExpressions;
using Velneto.RISr2.Datastore.WebReference;

using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.Utils.Build
{
    class InconsistentLookupFilter : IPrebuildFilter
    {
        /// <summary>
        /// Takes the name attribute of the first Object whose type starts with
        /// DataWindowBase.DataWindow. With no such object the group is empty, and the messages show
        /// ''.
        /// </summary>
        private Regex mFormNameRegex = new Regex((@"<Object type=""Velneto.RISr2.DataWindow.DataWindowBase.DataWindow.*?name=""(?<name>.*?)"""));
        /// <summary>
        /// Singleline lets a control's body span lines. The lazy content stops at the first
        /// &lt;/Object&gt; that is followed only by whitespace and then another &lt;Object or the
        /// end of the input. Closing tags inside the control that are followed by anything else
        /// stay within the content.
        /// </summary>
        private Regex mControlRegex =new Regex((@"<Object\s*type=""Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.(?<type>Combobox|TextBoxSearch)(?<content>.*?)</Object>\s*(?=<Object|$)"),RegexOptions.Singleline|RegexOptions.IgnorePatternWhitespace);
        private Regex mControlNameRegex =new Regex(@"name=""(?<name>.*?)"".*?>",RegexOptions.Singleline);
        /// <summary>
        /// The five properties must appear in this order: DataTable, Field, LookupDataSet,
        /// LookupDataTable, LookupID. If any of them is absent or out of order, the whole match
        /// fails and every group reads as empty.
        /// </summary>
        private Regex mComboboxContentRegex =new Regex(@"name=""(?<name>.*?)"".*?>.*?<Property\s*name=""DataTable"">(?<tablename>.*?)<.*?<Property\s*name=""Field"">(?<field>.*?)<.*?<Property\s*name=""LookupDataSet"">(?<LookupDataSet>.*?)<.*?<Property\s*name=""LookupDataTable"">(?<LookupDataTable>.*?)<.*?<Property\s*name=""LookupID"">(?<LookupID>.*?)<",RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
        /// <summary>
        /// This follows the same rule for DataTable, Field and SearchPanel, and the trailing lazy
        /// .*? matches nothing.
        /// </summary>
        private Regex mSearchContentRegex = new Regex(@"name=""(?<name>.*?)"".*?>.*?<Property\s*name=""DataTable"">(?<tablename>.*?)<.*?<Property\s*name=""Field"">(?<field>.*?)<.*?<Property\s*name=""SearchPanel"">(?<search>.*?)<.*?", RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
        private const string COMBO_TYPE = "Combobox";
        private const string TEXT_SEARCH_TYPE = "TextBoxSearch";
        #region IPrebuildFilter Members

        public PrebuildResult Filter(string content)
        {
            PrebuildResult result = new PrebuildResult();
            Match IsFoundDataWindowName = mFormNameRegex.Match(content);
            string datawindowName = IsFoundDataWindowName.Groups["name"].ToString();
            MatchCollection controlCollection= mControlRegex.Matches(content);
            foreach(Match m in controlCollection)
            {
                string controlContent = m.Groups["content"].ToString();
                string controlName = null;
                string tableName = null;
                string field = null;
                string LookupDataSetName = null;
                string LookupDataTableName = null;
                string LookupID = null;
                // The type group is exactly Combobox or TextBoxSearch, so the else branch handles
                // TextBoxSearch.
                if (m.Groups["type"].ToString().Equals(COMBO_TYPE))
                {
                     Match IsFoundControlName = mControlNameRegex.Match(controlContent);
                     Match IsFoundComboboxContent = mComboboxContentRegex.Match(controlContent);

                    // The name comes from a separate regex, so it is still reported when the
                    // property regex fails.
                    controlName = IsFoundControlName.Groups["name"].ToString();
                    tableName = IsFoundComboboxContent.Groups["tablename"].ToString();
                    field = IsFoundComboboxContent.Groups["field"].ToString();
                    LookupDataSetName = IsFoundComboboxContent.Groups["LookupDataSet"].ToString();
                    LookupDataTableName = IsFoundComboboxContent.Groups["LookupDataTable"].ToString();
                    LookupID = IsFoundComboboxContent.Groups["LookupID"].ToString();
                }
                else
                {
                    Match IsFoundControlName = mControlNameRegex.Match(controlContent);
                    Match IsFoundTextBoxSearchContent = mSearchContentRegex.Match(controlContent);

                    controlName = IsFoundControlName.Groups["name"].ToString();
                    tableName = IsFoundTextBoxSearchContent.Groups["tablename"].ToString();
                    field = IsFoundTextBoxSearchContent.Groups["field"].ToString();
                    // Trailing line breaks are trimmed from the SearchPanel value. The lookup
                    // table and ID are fixed values for search panels, so only the table, field
                    // and SearchPanel decide validity.
                    LookupDataSetName = IsFoundTextBoxSearchContent.Groups["search"].ToString().TrimEnd('\n','\r');
                    LookupDataTableName = "SEARCH_PANEL";
                    LookupID = "EMPTY";
                }
                // LookupDataTableName is not among the checked values. For example, DataTable "T",
                // Field "F", LookupDataSet "L", LookupDataTable "LT" and LookupID "ID" pass, and
                // T.F is sent against L, LT and ID. An empty Field sends nothing and reports
                // invalid properties instead.
                if (!string.IsNullOrEmpty(tableName) && !string.IsNullOrEmpty(field) && !string.IsNullOrEmpty(LookupDataSetName) && !string.IsNullOrEmpty(LookupID))
                {
                    TableLookupPair[] pair = new TableLookupPair[1];
                    TableLookupPair tablelookup = new TableLookupPair();
                    tablelookup.TableName = tableName;
                    tablelookup.ColumnName = field;
                    tablelookup.LookupName = LookupDataSetName;
                    tablelookup.LookupTableName = LookupDataTableName;
                    tablelookup.LookupColumnName = LookupID;
                    pair[0] = tablelookup;
                    // Each complete control costs one data store call. An exception from that call
                    // ends Filter, and the messages gathered so far are not returned.
                    ErrorResult[] errResult = RISDataStore.getInstance().InconsistentLookupFilter(pair);
                    // Only the first ErrorResult is read, matching the single pair sent, and an
                    // empty array adds no message.
                    if (errResult.Length != 0 &&
                        errResult[0].IsInvalid)
                    {
                        // The combobox text names the lookup table and ID. The search panel text
                        // omits them, since for search panels they are fixed values.
                        if (m.Groups["type"].ToString().Equals(COMBO_TYPE))
                            result.Add(string.Format("DataWindow '{0}' - The combobox's '{1}'  clinical table '{2}.{3}' has values that does not exist in the lookup '{4}.{5}'." + Environment.NewLine + "The following values are missing: '{6}'.", datawindowName, controlName, tableName, field, LookupDataTableName, LookupID, errResult[0].MissingLookupValues));
                        else
                            result.Add(string.Format("DataWindow '{0}' - The search panel '{1}'  clinical table '{2}.{3}' has values that does not exist in the lookup." + Environment.NewLine + "The following values are missing: '{4}'.", datawindowName, controlName, tableName, field, errResult[0].MissingLookupValues));
                    } 
                }
                else
                {
                    if (m.Groups["type"].ToString().Equals(COMBO_TYPE))
                        result.Add(string.Format("DataWindow '{0}' - The combobox '{1}' has invalid properties, please check that none of 'Data Set', 'Data Table', 'DataField', 'Lookup Dataset', 'Lookup Data Table', 'Lookup Desc' and 'Lookup ID' are not empty", datawindowName, controlName));
                    else
                        result.Add(string.Format("DataWindow '{0}' - The search panel '{1}' has invalid properties, please check that none of 'Data Set', 'Data Table', 'DataField' and 'SearchPanel' are not empty", datawindowName, controlName));
                }
            }
            return result;
        }
        #endregion
    }
}
