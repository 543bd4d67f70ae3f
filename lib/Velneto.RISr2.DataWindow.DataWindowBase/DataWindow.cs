/*
 * Binds a designed form's controls to DataSet columns. LoadData keys the given sets by
 * DataSetName, fills lookup combo boxes, and shows each mapped field through SetControlValue while
 * mBlnLoading mutes the change handlers. After that, user edits flow through Control_ValueChanged,
 * which marks the control dirty, re-evaluates the value-dependent panels and raises ChangesMade.
 * CommitChanges writes only the dirty controls back via SaveControlToDataset and ToColumnValue.
 * RefreshControlCollections must run, as LoadData does, before CommitChanges, DoValidation or
 * UpdateDisabledPanels can see any control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// A form of the RIS, designed in the studio: its controls are mapped to the columns of data
    /// sets by the fieldInfoProvider, loaded from them by LoadData and written back by
    /// CommitChanges.
    /// </summary>
    public class DataWindow : UserControl
    {
        /// <summary>
        /// Owns the four ErrorProviders created in the constructor, so Dispose releases them
        /// together.
        /// </summary>
        private IContainer components;

        /// <summary>Field mapping of the controls.</summary>
        public FieldInfoProvider fieldInfoProvider;
        /// <summary>Required-value settings of the controls.</summary>
        public ValidationiProvider validationiProvider1;
        /// <summary>Translation settings of the controls.</summary>
        public CommonProvider commonProvider;
        /// <summary>Validation errors, shown right of the control.</summary>
        protected ErrorProvider errProvider;
        /// <summary>Validation errors, shown left of the control.</summary>
        protected ErrorProvider errProviderLeft;
        /// <summary>Information marks.</summary>
        protected ErrorProvider infoProvider;
        /// <summary>Warning marks.</summary>
        protected ErrorProvider alertProvider;

        /// <summary>The loaded data sets by data set name.</summary>
        public Hashtable mHashDataSets = new Hashtable();
        /// <summary>Every control of the data window but labels, refreshed by RefreshControlCollections.</summary>
        public ArrayList mControlsCachedExcludingLables = new ArrayList();

        /// <summary>
        /// True only while LoadData is writing values into controls, so Control_ValueChanged can
        /// tell those writes from user edits.
        /// </summary>
        private bool mBlnLoading;
        /// <summary>
        /// Set by Control_ValueChanged and SetHasChanges; cleared by LoadData, CommitChanges and
        /// ResetControl.
        /// </summary>
        private bool mBlnHasChanges;

        /// <summary>Raised when the user changes a value.</summary>
        public event EventHandler ChangesMade;
        /// <summary>Raised after DoValidation, and by FireAfterDoValidationEvent.</summary>
        public event EventHandler AfterDoValidation;

        /// <summary>Creates an empty data window with its providers.</summary>
        public DataWindow()
        {
            // Only the ErrorProviders are handed to this container; the field, validation and
            // common providers are not.
            components = new Container();
            fieldInfoProvider = new FieldInfoProvider();
            validationiProvider1 = new ValidationiProvider();
            commonProvider = new CommonProvider();
            errProvider = new ErrorProvider(components);
            errProviderLeft = new ErrorProvider(components);
            infoProvider = new ErrorProvider(components);
            alertProvider = new ErrorProvider(components);
            errProviderLeft.ContainerControl = this;
            Font = StyleManager.DefaultFont;
            // With this true, OnLoad docks the window to fill a non-Form parent.
            DWAutoResize = true;
            VersionString = "";
        }

        /// <summary>Whether the data window fills the page or panel it is shown in.</summary>
        [Category("Layout"), DefaultValue(true)]
        public bool DWAutoResize { get; set; }

        /// <summary>When and by whom the form was last saved in the studio.</summary>
        [Category("Design"), DefaultValue("")]
        public string VersionString { get; set; }

        /// <summary>
        /// Stamps the form with the time and user of this save.
        /// </summary>
        public void SetVersionString()
        {
            // The invariant culture keeps the stamp's date format the same on every machine
            // culture.
            VersionString = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + Environment.UserName;
        }

        #region Controls

        /// <summary>
        /// Rebuilds mControlsCachedExcludingLables and watches the controls' values for changes.
        /// </summary>
        public void RefreshControlCollections()
        {
            // Clears the list before rebuilding it, so removed controls drop out and no control
            // appears twice.
            mControlsCachedExcludingLables.Clear();
            foreach (Control loControl in ControlHelper.GetControls(this))
            {
                // Plain labels are skipped, but DataMappedLabel stays because it shows a field
                // value and must be loaded.
                if (loControl is Label && !(loControl is DataMappedLabel))
                    continue;
                mControlsCachedExcludingLables.Add(loControl);
                // Removing before adding leaves exactly one subscription, even though LoadData
                // calls this on every load.
                loControl.TextChanged -= new EventHandler(Control_ValueChanged);
                loControl.TextChanged += new EventHandler(Control_ValueChanged);
                // Each of these types also has its own value event, which is watched in addition
                // to TextChanged.
                if (loControl is CheckBox)
                {
                    ((CheckBox)loControl).CheckedChanged -= new EventHandler(Control_ValueChanged);
                    ((CheckBox)loControl).CheckedChanged += new EventHandler(Control_ValueChanged);
                }
                else if (loControl is RadioButton)
                {
                    ((RadioButton)loControl).CheckedChanged -= new EventHandler(Control_ValueChanged);
                    ((RadioButton)loControl).CheckedChanged += new EventHandler(Control_ValueChanged);
                }
                else if (loControl is NumericUpDown)
                {
                    ((NumericUpDown)loControl).ValueChanged -= new EventHandler(Control_ValueChanged);
                    ((NumericUpDown)loControl).ValueChanged += new EventHandler(Control_ValueChanged);
                }
                else if (loControl is DateTimePicker)
                {
                    ((DateTimePicker)loControl).ValueChanged -= new EventHandler(Control_ValueChanged);
                    ((DateTimePicker)loControl).ValueChanged += new EventHandler(Control_ValueChanged);
                }
                else if (loControl is ComboBox)
                {
                    ((ComboBox)loControl).SelectedIndexChanged -= new EventHandler(Control_ValueChanged);
                    ((ComboBox)loControl).SelectedIndexChanged += new EventHandler(Control_ValueChanged);
                }
            }
        }

        private void Control_ValueChanged(object sender, EventArgs e)
        {
            // Without this guard, every value LoadData sets would mark its field dirty and flag
            // the window as changed.
            if (mBlnLoading || DesignMode)
                return;
            Control loControl = (Control)sender;
            // Only mapped controls get the dirty flag, and CommitChanges writes back only dirty
            // controls.
            if (fieldInfoProvider.GetField(loControl).Length > 0)
                fieldInfoProvider.SetDirty(loControl, true);
            // Panels may enable or disable depending on other values, so they are re-evaluated on
            // every edit.
            UpdateDisabledPanels();
            SetHasChanges(true);
            if (ChangesMade != null)
                ChangesMade(this, EventArgs.Empty);
        }

        /// <summary>
        /// Translates the texts and fits the data window to its page when it is first shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
                return;
            foreach (Control loControl in ControlHelper.GetControls(this))
            {
                // Text boxes are skipped because their text is entered data, not a caption to
                // translate.
                if (commonProvider.GetAutoTranslate(loControl) && !(loControl is TextBoxBase) && loControl.Text.Length > 0)
                    loControl.Text = GUIIntercept.ApplyTranslation(loControl.Text);
            }
            // A window hosted directly as a Form keeps its own size; inside a page or panel it
            // fills the parent.
            if (DWAutoResize && Parent != null && !(Parent is Form))
                Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Shows the expected layout under date controls when they get the focus.
        /// </summary>
        protected void ControlEnhancement()
        {
            foreach (Control loControl in ControlHelper.GetControls(this))
            {
                // Only date pickers with a date format setting get the mask tip on Enter.
                if (loControl is DateTimePicker && fieldInfoProvider.GetDateFormat(loControl).Length > 0)
                    loControl.Enter += new EventHandler(DateControl_Enter);
            }
        }

        private void DateControl_Enter(object sender, EventArgs e)
        {
            DateTimeFormatInfo loFormat = CultureInfo.CurrentCulture.DateTimeFormat;
            // The {DATE} and {TIME} placeholders take the current culture's short patterns; in
            // en-US, "{DATE} {TIME}" becomes "M/d/yyyy h:mm tt".
            string lstrMask = fieldInfoProvider.GetDateFormat((Control)sender)
                .Replace("{DATE}", loFormat.ShortDatePattern).Replace("{TIME}", loFormat.ShortTimePattern);
            ControlEnhancments.MaskTip.DisplayMask(lstrMask, (Control)sender);
        }

        #endregion

        #region Data

        /// <summary>
        /// Shows the data of the given data sets (null clears the data window) and makes the
        /// combo boxes list their lookups, read from the data store when not given.
        /// </summary>
        public void LoadData(ICollection dataSets)
        {
            // Each load starts from an empty set table; two sets with the same DataSetName leave
            // only the later one.
            mHashDataSets.Clear();
            if (dataSets != null)
            {
                // Each item is cast to DataSet, so an item of another type throws here.
                foreach (DataSet loSet in dataSets)
                    mHashDataSets[loSet.DataSetName] = loSet;
            }
            // This store is a separate copy, so lookup tables added to it below never reach
            // mHashDataSets and are looked up again on the next load unless passed in.
            DataSetStore loStore = GetDataSetStore();
            RefreshControlCollections();
            // The try/finally resets mBlnLoading even if a conversion in SetControlValue throws,
            // so later edits still register.
            mBlnLoading = true;
            try
            {
                foreach (Control loControl in mControlsCachedExcludingLables)
                {
                    string lstrLookup = fieldInfoProvider.GetLookupDataSet(loControl);
                    // A lookup combo box is filled before its value is set, so SelectedValue can
                    // match an item.
                    if (loControl is ComboBox && lstrLookup.Length > 0)
                    {
                        // If a lookup fails, the combo box stays unfilled and loading goes on with
                        // the next control.
                        try
                        {
                            if (loStore[lstrLookup] == null)
                                loStore[lstrLookup] = RISDataStore.getInstance().getLookupTable(lstrLookup);
                            ControlHelper.DoPopulateCombo((ComboBox)loControl, loStore, true);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Controls with no field or with loading turned off keep whatever they
                    // currently show.
                    if (!fieldInfoProvider.GetDataLoadingEnabled(loControl) || fieldInfoProvider.GetField(loControl).Length == 0)
                        continue;
                    object loValue = null;
                    // With null data sets, loValue stays null, and SetControlValue empties the
                    // control.
                    if (dataSets != null)
                    {
                        int liRow;
                        loValue = DataTableHelper.GetValueFromDataSet(loControl, this, loStore, 0, out liRow, false);
                    }
                    SetControlValue(loControl, loValue);
                    // Clearing the flag after setting the value means only later user edits count
                    // as dirty.
                    fieldInfoProvider.SetDirty(loControl, false);
                }
                UpdateDisabledPanels();
            }
            finally
            {
                mBlnLoading = false;
            }
            // Set after the loop because the change handlers were muted and must not leave the
            // window flagged.
            mBlnHasChanges = false;
        }

        /// <summary>
        /// The loaded data sets by name.
        /// </summary>
        public DataSetStore GetDataSetStore()
        {
            // A new store on each call; assigning into it does not change mHashDataSets.
            DataSetStore loStore = new DataSetStore();
            foreach (DictionaryEntry loEntry in mHashDataSets)
                loStore[(string)loEntry.Key] = (DataSet)loEntry.Value;
            return loStore;
        }

        /// <summary>
        /// Writes the control's value into its mapped field, adding the row if the table has none
        /// that passes the control's filter.
        /// </summary>
        public void SaveControlToDataset(Control control)
        {
            // No label of any kind, including DataMappedLabel, is ever written back.
            if (!fieldInfoProvider.GetDataSavingEnabled(control) || control is Label)
                return;
            string lstrField = fieldInfoProvider.GetField(control);
            string lstrTable = fieldInfoProvider.GetDataTable(control);
            DataSet loSet = DataTableHelper.GetDataSet(fieldInfoProvider.GetDataSet(control), lstrTable, GetDataSetStore());
            // Returns without writing when there is no field, no data set or no such column.
            if (lstrField.Length == 0 || loSet == null || !loSet.Tables[lstrTable].Columns.Contains(lstrField))
                return;
            DataTable loTable = loSet.Tables[lstrTable];
            string lstrFilterField = fieldInfoProvider.GetFilterField(control);
            string lstrFilterValue = DataTableHelper.GetFilterValue(control, this);
            // A negative result means no row matches the filter, so a row is added below.
            int liRow = DataTableHelper.FindRow(loTable, lstrFilterField, lstrFilterValue, 0);
            DataRow loRow;
            if (liRow < 0)
            {
                loRow = loTable.NewRow();
                // The new row gets the filter value, so the next FindRow with the same filter
                // finds this row.
                if (lstrFilterField.Length > 0)
                    loRow[lstrFilterField] = ToColumnValue(lstrFilterValue, loTable.Columns[lstrFilterField]);
                loTable.Rows.Add(loRow);
            }
            else
            {
                loRow = loTable.Rows[liRow];
            }
            object loValue = GetControlValue(control);
            string lstrDisabledValue = fieldInfoProvider.GetDisabledDefaultValue(control);
            // A disabled control with a disabled default stores that default; "{null}" becomes
            // DBNull through ToColumnValue.
            if (!control.Enabled && lstrDisabledValue.Length > 0)
                loValue = lstrDisabledValue == "{null}" ? null : lstrDisabledValue;
            object loColumnValue = ToColumnValue(loValue, loTable.Columns[lstrField]);
            // Equals(DBNull.Value, DBNull.Value) is true, so an empty field that stays empty is
            // not written again.
            if (!Equals(loRow[lstrField], loColumnValue))
                loRow[lstrField] = loColumnValue;
            fieldInfoProvider.SetDirty(control, false);
        }

        /// <summary>
        /// Writes every edited control back into the data sets.
        /// </summary>
        public void CommitChanges()
        {
            foreach (Control loControl in mControlsCachedExcludingLables)
            {
                // Covers only the controls found by the last RefreshControlCollections.
                if (fieldInfoProvider.GetDirty(loControl))
                    SaveControlToDataset(loControl);
            }
            // Only this window's flag is cleared; the data sets' row states are left as written.
            mBlnHasChanges = false;
        }

        /// <summary>
        /// Marks every required control that is enabled and empty; true when there is none.
        /// </summary>
        public bool DoValidation()
        {
            bool lblnValid = true;
            foreach (Control loControl in mControlsCachedExcludingLables)
            {
                string lstrError = "";
                // Convert.ToString(null) gives "", so an unchecked date picker counts as empty; a
                // check box yields "False" and always passes.
                if (validationiProvider1.GetIsRequired(loControl) && loControl.Enabled
                    && Convert.ToString(GetControlValue(loControl)).Trim().Length == 0)
                {
                    lstrError = GUIIntercept.ApplyTranslation("A value is required.");
                    lblnValid = false;
                }
                // Called for every control, with "" when valid, so marks from an earlier run are
                // cleared.
                ValidationiProvider.MySetError(errProvider, loControl, lstrError);
            }
            // Raised whether or not validation passed.
            FireAfterDoValidationEvent(this);
            return lblnValid;
        }

        /// <summary>Raises AfterDoValidation.</summary>
        public void FireAfterDoValidationEvent(object sender)
        {
            if (AfterDoValidation != null)
                AfterDoValidation(sender, EventArgs.Empty);
        }

        /// <summary>Whether the user changed a value since the data was loaded or committed.</summary>
        public bool HasChanges()
        {
            return mBlnHasChanges;
        }

        /// <summary>Sets or clears the changed state.</summary>
        public void SetHasChanges(bool hasChanges)
        {
            mBlnHasChanges = hasChanges;
        }

        /// <summary>The loaded data sets.</summary>
        public ICollection GetActiveSets()
        {
            // Returns a copy, so callers can change the list without touching mHashDataSets.
            return new ArrayList(mHashDataSets.Values);
        }

        /// <summary>Puts the focus on the first control that takes input.</summary>
        public void DoFieldSelection()
        {
            SelectNextControl(this, true, true, true, false);
        }

        /// <summary>Clears the values, marks and data sets.</summary>
        public void ResetControl()
        {
            // Loading null empties the mapped controls, clears the data sets and dirty flags, and
            // resets HasChanges.
            LoadData(null);
            foreach (Control loControl in mControlsCachedExcludingLables)
                ValidationiProvider.MySetError(errProvider, loControl, "");
        }

        private void UpdateDisabledPanels()
        {
            foreach (Control loControl in mControlsCachedExcludingLables)
            {
                Panel loPanel = loControl as Panel;
                // Only panels with a DisableValuesPnl list are governed here.
                if (loPanel == null || fieldInfoProvider.GetDisableValuesPnl(loPanel).Length == 0)
                    continue;
                object loValue = null;
                foreach (Control loSource in mControlsCachedExcludingLables)
                {
                    // The driving control is the first non-panel control outside the panel that
                    // maps to the same field and table.
                    if (loSource != loPanel && !(loSource is Panel) && loSource.Parent != loPanel
                        && fieldInfoProvider.GetField(loSource) == fieldInfoProvider.GetField(loPanel)
                        && fieldInfoProvider.GetDataTable(loSource) == fieldInfoProvider.GetDataTable(loPanel))
                    {
                        loValue = GetControlValue(loSource);
                        break;
                    }
                }
                // Booleans compare as "Y" or "N" and null as "". For example, the list "N,X" and
                // an unchecked check box give "N", which disables the panel.
                string lstrValue = loValue is bool ? ((bool)loValue ? "Y" : "N") : Convert.ToString(loValue);
                // The list is split on commas without trimming, so in "N, X" the second entry is "
                // X".
                loPanel.Enabled = Array.IndexOf(fieldInfoProvider.GetDisableValuesPnl(loPanel).Split(','), lstrValue) < 0;
            }
        }

        #endregion

        #region Control values

        /// <summary>
        /// The value a control shows: bool for check boxes and radio buttons, decimal for numeric
        /// boxes, DateTime (or null) for date controls, the selected value of a lookup combo box,
        /// and the text otherwise.
        /// </summary>
        public object GetControlValue(Control control)
        {
            if (control is CheckBox)
                return ((CheckBox)control).Checked;
            if (control is RadioButton)
                return ((RadioButton)control).Checked;
            if (control is NumericUpDown)
                return ((NumericUpDown)control).Value;
            if (control is DateTimePicker)
            {
                DateTimePicker loPicker = (DateTimePicker)control;
                // A picker whose check box is shown but cleared reports null instead of its date.
                return loPicker.ShowCheckBox && !loPicker.Checked ? null : (object)loPicker.Value;
            }
            ComboBox loCombo = control as ComboBox;
            // A bound combo box with a ValueMember reports SelectedValue; any other combo box
            // reports its text.
            if (loCombo != null && loCombo.DataSource != null && loCombo.ValueMember.Length > 0)
                return loCombo.SelectedValue;
            return control.Text;
        }

        /// <summary>
        /// Shows a value in a control; null empties it.
        /// </summary>
        public void SetControlValue(Control control, object value)
        {
            if (control is CheckBox)
                ((CheckBox)control).Checked = ToBool(value);
            else if (control is RadioButton)
                ((RadioButton)control).Checked = ToBool(value);
            else if (control is NumericUpDown)
            {
                NumericUpDown loNumeric = (NumericUpDown)control;
                // Null becomes 0, and the value is clamped: with Minimum 0 and Maximum 100, 150
                // shows as 100.
                decimal ldecValue = value == null ? 0 : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                loNumeric.Value = Math.Max(loNumeric.Minimum, Math.Min(loNumeric.Maximum, ldecValue));
            }
            else if (control is DateTimePicker)
            {
                DateTimePicker loPicker = (DateTimePicker)control;
                // A null value leaves the date as it was and only clears the check box, if one is
                // shown.
                if (value != null)
                    loPicker.Value = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                if (loPicker.ShowCheckBox)
                    loPicker.Checked = value != null;
            }
            else if (control is ComboBox && ((ComboBox)control).DataSource != null && ((ComboBox)control).ValueMember.Length > 0)
            {
                ComboBox loCombo = (ComboBox)control;
                // Index -1 clears the selection of a bound combo box.
                if (value == null)
                    loCombo.SelectedIndex = -1;
                else
                    loCombo.SelectedValue = value;
            }
            else if (control is DataMappedLabel)
            {
                string lstrFormat = fieldInfoProvider.GetDisplayFormat((DataMappedLabel)control);
                // The display format is a composite format string applied to the value as its only
                // argument.
                control.Text = lstrFormat.Length > 0 ? string.Format(lstrFormat, value) : Convert.ToString(value);
            }
            else if (!(control is Panel) && !(control is GroupBox))
            {
                // Panels and group boxes are skipped because their text is a caption, not a field
                // value.
                control.Text = Convert.ToString(value);
            }
        }

        private static bool ToBool(object value)
        {
            if (value == null)
                return false;
            if (value is bool)
                return (bool)value;
            // Trimmed and upper-cased before matching, so " yes " gives true, while "N" or any
            // unlisted text gives false.
            string lstrValue = Convert.ToString(value, CultureInfo.InvariantCulture).Trim().ToUpperInvariant();
            return lstrValue == "Y" || lstrValue == "T" || lstrValue == "TRUE" || lstrValue == "1" || lstrValue == "YES";
        }

        private static object ToColumnValue(object value, DataColumn column)
        {
            // Null and empty strings both become DBNull, so a cleared text box stores no value.
            if (value == null || (value is string && ((string)value).Length == 0))
                return DBNull.Value;
            // A bool going into a text column is stored as "Y" or "N", the same form ToBool reads
            // back.
            if (value is bool && column.DataType == typeof(string))
                return (bool)value ? "Y" : "N";
            // A bool column takes any value through ToBool, so "Y" or "1" stores true.
            if (column.DataType == typeof(bool))
                return ToBool(value);
            // A bool going into a column of another type is returned as the int 1 or 0.
            if (value is bool)
                return (bool)value ? 1 : 0;
            // Every other value is converted with the invariant culture, so "3.5" becomes 3.5 in a
            // decimal column on any machine.
            return Convert.ChangeType(value, column.DataType, CultureInfo.InvariantCulture);
        }

        #endregion

        /// <summary>Releases the providers.</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components releases the four ErrorProviders it holds.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
