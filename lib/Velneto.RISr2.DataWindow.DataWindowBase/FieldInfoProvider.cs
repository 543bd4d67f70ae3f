using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// Binds each control of a data window to a data set, table and column, and holds the other
    /// per-control data settings (row filter, lookup, loading and saving switches). The settings
    /// show in the property grid as "... on fieldInfoProvider" and are saved with the form.
    /// </summary>
    [ProvideProperty("DataSet", typeof(Control))]
    [ProvideProperty("DataTable", typeof(Control))]
    [ProvideProperty("Field", typeof(Control))]
    [ProvideProperty("FilterField", typeof(Control))]
    [ProvideProperty("FilterValue", typeof(Control))]
    [ProvideProperty("LinkedTo", typeof(Control))]
    [ProvideProperty("LinkedToDataGridRow", typeof(Control))]
    [ProvideProperty("LookupDataSet", typeof(Control))]
    [ProvideProperty("LookupDataTable", typeof(Control))]
    [ProvideProperty("LookupDesc", typeof(Control))]
    [ProvideProperty("LookupID", typeof(Control))]
    [ProvideProperty("DataLoadingEnabled", typeof(Control))]
    [ProvideProperty("DataSavingEnabled", typeof(Control))]
    [ProvideProperty("Dirty", typeof(Control))]
    [ProvideProperty("DisabledDefaultValue", typeof(Control))]
    [ProvideProperty("DesignComment", typeof(Control))]
    [ProvideProperty("DisplayFormat", typeof(DataMappedLabel))]
    [ProvideProperty("DisableValuesPnl", typeof(Panel))]
    public class FieldInfoProvider : Component, IExtenderProvider
    {
        /// <summary>Offered in the Field list of a site table; choosing it opens the custom fields screen.</summary>
        public const string EDIT_CUSTOM_FIELDS = "(Edit Custom Fields...)";
        /// <summary>Offered in the Lookup Data Set list; choosing it opens the lookup tables screen.</summary>
        public const string EDIT_LOOKUPS = "(Edit Lookups...)";

        private const string CATEGORY = "Data Mapping";
        private readonly Dictionary<Control, Hashtable> mValues = new Dictionary<Control, Hashtable>();

        /// <summary>Raised with the site table name ("SITE_...") when its custom fields are to be edited.</summary>
        public event EventHandler LaunchEditCustomFields;
        /// <summary>Raised when the lookup tables are to be edited.</summary>
        public event EventHandler LaunchLookups;

        /// <summary>
        /// Every control of a data window, the data window itself included, can be mapped.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        #region Mapping

        /// <summary>Data set the control is bound to; null when unmapped.</summary>
        [Category(CATEGORY), DefaultValue(null), TypeConverter(typeof(MappingNameConverter))]
        public string GetDataSet(Control control) { return (string)Get(control, "DataSet", null); }
        /// <summary>Sets the data set the control is bound to.</summary>
        public void SetDataSet(Control control, string value) { Set(control, "DataSet", value, null); }

        /// <summary>Table of the data set the control is bound to.</summary>
        [Category(CATEGORY), DefaultValue(""), TypeConverter(typeof(MappingNameConverter))]
        public string GetDataTable(Control control) { return (string)Get(control, "DataTable", ""); }
        /// <summary>Sets the table of the data set the control is bound to.</summary>
        public void SetDataTable(Control control, string value) { Set(control, "DataTable", value, ""); }

        /// <summary>Column the control shows and edits.</summary>
        [Category(CATEGORY), DefaultValue(""), TypeConverter(typeof(MappingNameConverter))]
        public string GetField(Control control) { return (string)Get(control, "Field", ""); }
        /// <summary>Sets the column the control shows and edits.</summary>
        public void SetField(Control control, string value)
        {
            if (value == EDIT_CUSTOM_FIELDS)
            {
                if (LaunchEditCustomFields != null)
                    LaunchEditCustomFields(GetDataTable(control), EventArgs.Empty);
                return;
            }
            Set(control, "Field", value, "");
        }

        /// <summary>Column that picks the row: the row whose column equals FilterValue.</summary>
        [Category(CATEGORY), DefaultValue(""), TypeConverter(typeof(MappingNameConverter))]
        public string GetFilterField(Control control) { return (string)Get(control, "FilterField", ""); }
        /// <summary>Sets the column that picks the row.</summary>
        public void SetFilterField(Control control, string value) { Set(control, "FilterField", value, ""); }

        /// <summary>Value the filter column must have; "{c:Name}" takes the value of control Name.</summary>
        [Category(CATEGORY), DefaultValue("")]
        public string GetFilterValue(Control control) { return (string)Get(control, "FilterValue", ""); }
        /// <summary>Sets the value the filter column must have.</summary>
        public void SetFilterValue(Control control, string value) { Set(control, "FilterValue", value, ""); }

        /// <summary>Name of the label that captions the control.</summary>
        [Category(CATEGORY), DefaultValue("")]
        public string GetLinkedTo(Control control) { return (string)Get(control, "LinkedTo", ""); }
        /// <summary>Sets the name of the label that captions the control.</summary>
        public void SetLinkedTo(Control control, string value) { Set(control, "LinkedTo", value, ""); }

        /// <summary>Name of the data grid whose current row the control shows.</summary>
        [Category(CATEGORY), DefaultValue("")]
        public string GetLinkedToDataGridRow(Control control) { return (string)Get(control, "LinkedToDataGridRow", ""); }
        /// <summary>Sets the name of the data grid whose current row the control shows.</summary>
        public void SetLinkedToDataGridRow(Control control, string value) { Set(control, "LinkedToDataGridRow", value, ""); }

        #endregion

        #region Lookup

        /// <summary>Data set that fills the control's list.</summary>
        [Category(CATEGORY), DefaultValue(""), TypeConverter(typeof(MappingNameConverter))]
        public string GetLookupDataSet(Control control) { return (string)Get(control, "LookupDataSet", ""); }
        /// <summary>Sets the data set that fills the control's list.</summary>
        public void SetLookupDataSet(Control control, string value)
        {
            if (value == EDIT_LOOKUPS)
            {
                if (LaunchLookups != null)
                    LaunchLookups(this, EventArgs.Empty);
                return;
            }
            Set(control, "LookupDataSet", value, "");
        }

        /// <summary>Table of the lookup data set; empty means its first table.</summary>
        [Category(CATEGORY), DefaultValue(""), TypeConverter(typeof(MappingNameConverter))]
        public string GetLookupDataTable(Control control) { return (string)Get(control, "LookupDataTable", ""); }
        /// <summary>Sets the table of the lookup data set.</summary>
        public void SetLookupDataTable(Control control, string value) { Set(control, "LookupDataTable", value, ""); }

        /// <summary>Lookup column shown in the list.</summary>
        [Category(CATEGORY), DefaultValue(""), TypeConverter(typeof(MappingNameConverter))]
        public string GetLookupDesc(Control control) { return (string)Get(control, "LookupDesc", ""); }
        /// <summary>Sets the lookup column shown in the list.</summary>
        public void SetLookupDesc(Control control, string value) { Set(control, "LookupDesc", value, ""); }

        /// <summary>Lookup column whose value is stored in the mapped field.</summary>
        [Category(CATEGORY), DefaultValue(""), TypeConverter(typeof(MappingNameConverter))]
        public string GetLookupID(Control control) { return (string)Get(control, "LookupID", ""); }
        /// <summary>Sets the lookup column whose value is stored.</summary>
        public void SetLookupID(Control control, string value) { Set(control, "LookupID", value, ""); }

        #endregion

        #region Behaviour

        /// <summary>Whether the value is read from the data set when data is loaded.</summary>
        [Category(CATEGORY), DefaultValue(true)]
        public bool GetDataLoadingEnabled(Control control) { return (bool)Get(control, "DataLoadingEnabled", true); }
        /// <summary>Sets whether the value is read from the data set.</summary>
        public void SetDataLoadingEnabled(Control control, bool value) { Set(control, "DataLoadingEnabled", value, true); }

        /// <summary>Whether the value is written back to the data set on commit.</summary>
        [Category(CATEGORY), DefaultValue(true)]
        public bool GetDataSavingEnabled(Control control) { return (bool)Get(control, "DataSavingEnabled", true); }
        /// <summary>Sets whether the value is written back to the data set.</summary>
        public void SetDataSavingEnabled(Control control, bool value) { Set(control, "DataSavingEnabled", value, true); }

        /// <summary>Whether the control was edited since the data was loaded.</summary>
        [Category(CATEGORY), DefaultValue(false)]
        public bool GetDirty(Control control) { return (bool)Get(control, "Dirty", false); }
        /// <summary>Marks the control as edited or not.</summary>
        public void SetDirty(Control control, bool value) { Set(control, "Dirty", value, false); }

        /// <summary>Value saved for the control while it is disabled; "{null}" saves no value.</summary>
        [Category(CATEGORY), DefaultValue("")]
        public string GetDisabledDefaultValue(Control control) { return (string)Get(control, "DisabledDefaultValue", ""); }
        /// <summary>Sets the value saved while the control is disabled.</summary>
        public void SetDisabledDefaultValue(Control control, string value) { Set(control, "DisabledDefaultValue", value, ""); }

        /// <summary>Comma separated field values for which the panel and its controls are disabled.</summary>
        [Category(CATEGORY), DefaultValue("")]
        public string GetDisableValuesPnl(Panel panel) { return (string)Get(panel, "DisableValuesPnl", ""); }
        /// <summary>Sets the field values for which the panel is disabled.</summary>
        public void SetDisableValuesPnl(Panel panel, string value) { Set(panel, "DisableValuesPnl", value, ""); }

        /// <summary>
        /// Date layout of a date control: "{DATE}", "{TIME}" or "{DATE} {TIME}"; the control's own
        /// DateFormat when it has one.
        /// </summary>
        public string GetDateFormat(Control control)
        {
            PropertyInfo loOwn = control.GetType().GetProperty("DateFormat", typeof(string));
            return loOwn != null ? (string)loOwn.GetValue(control, null) : (string)Get(control, "DateFormat", "");
        }

        /// <summary>Sets the date layout of a date control.</summary>
        public void SetDateFormat(Control control, string value)
        {
            PropertyInfo loOwn = control.GetType().GetProperty("DateFormat", typeof(string));
            if (loOwn != null)
                loOwn.SetValue(control, value, null);
            else
                Set(control, "DateFormat", value, "");
        }

        /// <summary>Composite format of a data mapped label; {0} stands for the value.</summary>
        [Category(CATEGORY), DefaultValue("")]
        public string GetDisplayFormat(DataMappedLabel label) { return (string)Get(label, "DisplayFormat", ""); }
        /// <summary>Sets the composite format of a data mapped label.</summary>
        public void SetDisplayFormat(DataMappedLabel label, string value) { Set(label, "DisplayFormat", value, ""); }

        /// <summary>Designer's note on the control, shown in the mapping report.</summary>
        [Category(CATEGORY), DefaultValue("")]
        public string GetDesignComment(Control control) { return (string)Get(control, "DesignComment", ""); }
        /// <summary>Sets the designer's note on the control.</summary>
        public void SetDesignComment(Control control, string value) { Set(control, "DesignComment", value, ""); }

        #endregion

        #region Copy mapping

        /// <summary>
        /// The control's settings as name/value pairs, for pasting onto another control.
        /// </summary>
        public object[] GetKeysValuesByControl(Control control)
        {
            List<object> lrgPairs = new List<object>();
            Hashtable loValues;
            if (control != null && mValues.TryGetValue(control, out loValues))
            {
                foreach (DictionaryEntry loEntry in loValues)
                    lrgPairs.Add(new object[] { loEntry.Key, loEntry.Value });
            }
            return lrgPairs.ToArray();
        }

        /// <summary>
        /// Applies settings taken by GetKeysValuesByControl, except the excluded names.
        /// </summary>
        public void SetKeysValuesByControl(object[] keyValues, Control control, string[] excludedKeys)
        {
            if (control == null)
                return;
            List<string> lrgExcluded = new List<string>(excludedKeys ?? new string[0]);
            foreach (object[] loPair in keyValues)
            {
                string lstrKey = (string)loPair[0];
                if (lrgExcluded.Contains(lstrKey))
                    continue;
                PropertyDescriptor loProperty = TypeDescriptor.GetProperties(control)[lstrKey];
                if (loProperty != null)
                    loProperty.SetValue(control, loPair[1]);
            }
        }

        #endregion

        private object Get(Control control, string key, object defaultValue)
        {
            Hashtable loValues;
            if (control != null && mValues.TryGetValue(control, out loValues) && loValues.ContainsKey(key))
                return loValues[key];
            return defaultValue;
        }

        private void Set(Control control, string key, object value, object defaultValue)
        {
            Hashtable loValues;
            if (!mValues.TryGetValue(control, out loValues))
            {
                if (Equals(value, defaultValue))
                    return;
                loValues = new Hashtable();
                mValues[control] = loValues;
                control.Disposed += new EventHandler(Control_Disposed);
            }
            if (Equals(value, defaultValue))
                loValues.Remove(key);
            else
                loValues[key] = value;
        }

        private void Control_Disposed(object sender, EventArgs e)
        {
            mValues.Remove((Control)sender);
        }

        /// <summary>
        /// Offers the known data sets, tables and columns in the property grid, by the mapping the
        /// control already has; other names can still be typed.
        /// </summary>
        internal class MappingNameConverter : StringConverter
        {
            /// <summary>Names are offered.</summary>
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>Other names may be typed.</summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return false;
            }

            /// <summary>The names that fit the property and the control's mapping.</summary>
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<string> lrgValues = new List<string>();
                object loInstance = context == null ? null : context.Instance;
                if (loInstance is object[] && ((object[])loInstance).Length > 0)
                    loInstance = ((object[])loInstance)[0];
                Control loControl = loInstance as Control;
                DataWindow loWindow = ControlHelper.FindParentDataWindow(loControl);
                if (loWindow == null || context.PropertyDescriptor == null)
                    return new StandardValuesCollection(lrgValues);
                FieldInfoProvider loInfo = loWindow.fieldInfoProvider;
                string lstrLookupTable = loInfo.GetLookupDataTable(loControl);
                if (lstrLookupTable.Length == 0)
                {
                    string[] lrgTables = TablesAndFields.GetDataTablesBySet(loInfo.GetLookupDataSet(loControl));
                    lstrLookupTable = lrgTables.Length > 0 ? lrgTables[0] : "";
                }
                switch (context.PropertyDescriptor.Name)
                {
                    case "DataSet":
                        lrgValues.AddRange(TablesAndFields.GetDataSets());
                        break;
                    case "LookupDataSet":
                        lrgValues.AddRange(TablesAndFields.GetDataSets());
                        lrgValues.Add(EDIT_LOOKUPS);
                        break;
                    case "DataTable":
                        lrgValues.AddRange(TablesAndFields.GetDataTablesBySet(loInfo.GetDataSet(loControl)));
                        break;
                    case "LookupDataTable":
                        lrgValues.AddRange(TablesAndFields.GetDataTablesBySet(loInfo.GetLookupDataSet(loControl)));
                        break;
                    case "Field":
                    case "FilterField":
                        lrgValues.AddRange(TablesAndFields.GetDataFieldsByTable(loInfo.GetDataSet(loControl), loInfo.GetDataTable(loControl)));
                        if (context.PropertyDescriptor.Name == "Field" && loInfo.GetDataTable(loControl).StartsWith("SITE_"))
                            lrgValues.Add(EDIT_CUSTOM_FIELDS);
                        break;
                    case "LookupDesc":
                    case "LookupID":
                        lrgValues.AddRange(TablesAndFields.GetDataFieldsByTable(loInfo.GetLookupDataSet(loControl), lstrLookupTable));
                        break;
                }
                return new StandardValuesCollection(lrgValues);
            }
        }
    }
}
