/*
 * Shared base of the action editor dialogs. A derived dialog registers its parameter editors with
 * AddActionParameter and then calls BuildActionDialog. BuildActionDialog lays the fixed fields and
 * those editors into a two-column table and, for an existing row, fills them through FillFromRow.
 * Values move between controls and "Key=Value" text only through SetEditorValue and
 * GetEditorValue, so each editor kind must be handled in both. OK validates the description and
 * every parameter, then calls the overridable StoreResults, where the derived dialog reads the
 * Action* properties. Remove Overrides skips validation, sets the removal flag and takes the same
 * path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Login;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    /// <summary>
    /// Base of the dialogs that edit one GUI_ACTION row. A dialog of an action type adds its
    /// parameters (each one "Key=Value" of ACTION_PARAMS) and then builds the dialog: description,
    /// parameters, authorization, icon and the status flag. A built-in row (SYSTEM "Y") shows the
    /// site's overrides on top of its own values; OK then gives the overrides, and Remove Overrides
    /// drops them.
    /// </summary>
    public class GenericRISActionForm : Form
    {
        /// <summary>
        /// Parameter editors in registration order, each paired with its ACTION_PARAMS key; this
        /// order is both the row order in the dialog and the key order in ActionParameters.
        /// </summary>
        private readonly List<KeyValuePair<string, Control>> mParameterEditors = new List<KeyValuePair<string, Control>>();
        /// <summary>
        /// Keys whose editor must not give an empty value when OK is pressed.
        /// </summary>
        private readonly List<string> mRequiredParameters = new List<string>();
        /// <summary>
        /// Descriptions of the other non-built-in actions, collected once in BuildActionDialog;
        /// btnOK_Click uses them to reject a duplicate.
        /// </summary>
        private readonly List<string> mOtherDescriptions = new List<string>();
        private TableLayoutPanel mLayout;
        private TextBox mDescriptionBox;
        private TextBox mAuthorizationBox;
        private PictureBox mIconBox;
        private CheckBox mStatusDependantBox;
        /// <summary>
        /// Bytes behind the icon shown, returned by ActionIcon; null when there is no icon.
        /// </summary>
        private byte[] mIconBytes;
        /// <summary>
        /// Set only by Remove Overrides, before StoreResults runs.
        /// </summary>
        private bool mOverridesRemoved;

        /// <summary>
        /// Splits an action parameter string ("Key=Value;Key2=Value2") into its values.
        /// </summary>
        protected static Dictionary<string, string> parseActionParameters(string parameters)
        {
            return UtilMethods.parseActionParameters(parameters);
        }

        /// <summary>
        /// The types of the assembly that can load; a type that cannot (the WPF document outline
        /// under Mono) is left out.
        /// </summary>
        internal static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // ReflectionTypeLoadException.Types holds null for each type that failed to load,
                // so those entries are dropped and the rest are returned.
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        /// <summary>
        /// Adds a parameter of the action, edited by the control: its Text, or Checked for a check
        /// box, or Value for a number box.
        /// </summary>
        protected void AddActionParameter(string key, string caption, Control editor, bool required)
        {
            // The caption kept in Tag is read back later: BuildActionDialog translates it as the
            // row label, and the validation messages in btnOK_Click name the parameter with it.
            editor.Name = "param" + key;
            editor.Width = 260;
            editor.Tag = caption;
            mParameterEditors.Add(new KeyValuePair<string, Control>(key, editor));
            if (required)
            {
                mRequiredParameters.Add(key);
            }
        }

        /// <summary>
        /// A drop-down list of the values of the column in the rows the filter selects, sorted,
        /// without duplicates or empty values.
        /// </summary>
        protected static ComboBox CreateChoice(DataTable table, string columnName, string filter)
        {
            ComboBox choice = new ComboBox();
            choice.DropDownStyle = ComboBoxStyle.DropDownList;
            // For example, rows whose values are "b", null, "a", "b" give the items "a", "b"; a
            // non-string cell becomes null through 'as' and is dropped like an empty one. The list
            // starts with nothing selected.
            choice.Items.AddRange(table.Select(filter).Select(r => r[columnName] as string)
                .Where(v => !string.IsNullOrEmpty(v)).Distinct().OrderBy(v => v).ToArray<object>());
            return choice;
        }

        /// <summary>
        /// Builds the dialog for the row (null for a new action) and fills it from the row. The
        /// description of the action must differ from those of the site's other actions in the
        /// DataSet (when one is given).
        /// </summary>
        protected void BuildActionDialog(GUI_ACTIONRow row, GuiScreenDetail dsGuiScreenDetail, bool withIcon, bool withStatusDependant)
        {
            // Only a row whose SYSTEM is exactly "Y" is treated as built-in; a new action (null
            // row) is always editable.
            bool system = row != null && row.SYSTEM == "Y";
            if (dsGuiScreenDetail != null)
            {
                // Only rows with SYSTEM 'N' are collected, so built-in descriptions are never
                // checked for clashes; the row being edited is skipped, so keeping its own
                // description is allowed.
                foreach (GUI_ACTIONRow other in dsGuiScreenDetail.GUI_ACTION.Select(dsGuiScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName + " = 'N'"))
                {
                    if (other != row && !other.IsDESCRIPTIONNull())
                    {
                        mOtherDescriptions.Add(other.DESCRIPTION);
                    }
                }
            }

            SuspendLayout();
            mLayout = new TableLayoutPanel();
            mLayout.AutoSize = true;
            mLayout.ColumnCount = 2;
            mLayout.Location = new Point(8, 8);
            mDescriptionBox = new TextBox();
            mDescriptionBox.Name = "txtDescription";
            mDescriptionBox.Width = 260;
            // A built-in action's description is read-only, and this Enabled state also switches
            // off the duplicate check in btnOK_Click.
            mDescriptionBox.Enabled = !system;
            AddRow("Description:", mDescriptionBox);
            // Only editors registered before this call get a row, so a derived dialog must call
            // AddActionParameter first.
            foreach (KeyValuePair<string, Control> parameter in mParameterEditors)
            {
                AddRow(GUIIntercept.ApplyTranslation((string)parameter.Value.Tag, true) + ":", parameter.Value);
            }
            mAuthorizationBox = new TextBox();
            mAuthorizationBox.Name = "txtAuthorization";
            mAuthorizationBox.Width = 260;
            AddRow("Authorization:", mAuthorizationBox);
            // mIconBox and mStatusDependantBox stay null when their flag is false; FillFromRow and
            // ActionStatusDependant test for that.
            if (withIcon)
            {
                mIconBox = new PictureBox();
                mIconBox.BorderStyle = BorderStyle.FixedSingle;
                mIconBox.Size = new Size(50, 50);
                mIconBox.SizeMode = PictureBoxSizeMode.Zoom;
                Button browse = new Button();
                browse.Text = GUIIntercept.ApplyTranslation("Load Icon", true);
                browse.Click += new EventHandler(btnLoadIcon_Click);
                FlowLayoutPanel iconPanel = new FlowLayoutPanel();
                iconPanel.AutoSize = true;
                iconPanel.Controls.AddRange(new Control[] { mIconBox, browse });
                AddRow("Icon:", iconPanel);
            }
            if (withStatusDependant)
            {
                mStatusDependantBox = new CheckBox();
                mStatusDependantBox.Text = GUIIntercept.ApplyTranslation("Status Dependent", true);
                mStatusDependantBox.AutoSize = true;
                AddRow(string.Empty, mStatusDependantBox);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            Button btnCancel = new Button();
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);
            btnCancel.DialogResult = DialogResult.Cancel;
            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.AutoSize = true;
            btnOK.Text = GUIIntercept.ApplyTranslation(system ? "Create Overrides" : "OK", true);
            btnOK.Click += new EventHandler(btnOK_Click);
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            if (system)
            {
                // Overrides of built-in actions need the override right; others only look.
                bool mayOverride = AuthorizationManager.GetAuthLevelCurrentUser("Studio.Editors.RISActionEditor.Override") == AuthLevelEnum.HasAllRights;
                Button btnRemoveOverrides = new Button();
                btnRemoveOverrides.AutoSize = true;
                btnRemoveOverrides.Text = GUIIntercept.ApplyTranslation("Remove Overrides", true);
                // Remove Overrides is enabled only when the user has the override right and at
                // least one of the four override columns holds a value.
                btnRemoveOverrides.Enabled = mayOverride && !(row.IsACTION_PARAMS_OVERRIDENull() && row.IsAUTHORIZATION_OVERRIDENull() && row.IsICON_OVERRIDENull() && row.IsSTATUS_DEPENDANT_OVERRIDENull());
                btnRemoveOverrides.Click += new EventHandler(btnRemoveOverrides_Click);
                buttons.Controls.Add(btnRemoveOverrides);
                // Without the right, OK and Remove Overrides are both disabled, so the dialog can
                // only be cancelled.
                btnOK.Enabled = mayOverride;
            }
            // The button bar goes in the editor column of a new last row, which RowCount++
            // reserves.
            mLayout.Controls.Add(buttons, 1, mLayout.RowCount++);

            Controls.Add(mLayout);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // GrowAndShrink lets the form follow the table, whose height depends on how many
            // parameters were registered.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Padding = new Padding(0, 0, 8, 8);
            Text = GUIIntercept.ApplyTranslation("New RIS Action", true);
            ResumeLayout(false);
            PerformLayout();

            // Filling happens after the layout, so every editor, including the optional icon and
            // status controls, already exists.
            if (row != null)
            {
                FillFromRow(row, system);
            }
        }

        private void AddRow(string caption, Control editor)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            // An empty caption, used for the status check box row, is not sent for translation.
            label.Text = caption.Length == 0 ? caption : GUIIntercept.ApplyTranslation(caption, true);
            mLayout.Controls.Add(label, 0, mLayout.RowCount);
            // The label uses the current RowCount and the editor increments it afterwards, so both
            // land in the same row and the next call starts a new one.
            mLayout.Controls.Add(editor, 1, mLayout.RowCount++);
        }

        private void FillFromRow(GUI_ACTIONRow row, bool system)
        {
            mDescriptionBox.Text = row.DESCRIPTION;
            string parameters = row.IsACTION_PARAMSNull() ? null : row.ACTION_PARAMS;
            string overrideParameters = row.IsACTION_PARAMS_OVERRIDENull() ? null : row.ACTION_PARAMS_OVERRIDE;
            // Base parameters and overrides go to mergeGUIActionsParams together with the row's
            // SYSTEM flag, and the result is split into keys; a key absent from the result leaves
            // its editor at its default.
            Dictionary<string, string> values = parseActionParameters(UtilMethods.mergeGUIActionsParams(parameters, overrideParameters, row.SYSTEM));
            foreach (KeyValuePair<string, Control> parameter in mParameterEditors)
            {
                string value;
                if (values.TryGetValue(parameter.Key, out value))
                {
                    SetEditorValue(parameter.Value, value);
                }
            }
            // A built-in row shows its override when one is set, otherwise its own value. For
            // example, AUTHORIZATION "A" with AUTHORIZATION_OVERRIDE "B" shows "B" for SYSTEM "Y"
            // but "A" for SYSTEM "N". A null AUTHORIZATION shows as empty.
            mAuthorizationBox.Text = system && !row.IsAUTHORIZATION_OVERRIDENull() ? row.AUTHORIZATION_OVERRIDE
                : (row.IsAUTHORIZATIONNull() ? string.Empty : row.AUTHORIZATION);
            if (mIconBox != null)
            {
                DisplayIcon(system && !row.IsICON_OVERRIDENull() ? row.ICON_OVERRIDE : (row.IsICONNull() ? null : row.ICON));
            }
            if (mStatusDependantBox != null)
            {
                // Same precedence as the authorization. A null value counts as "N", and only
                // exactly "Y" checks the box.
                mStatusDependantBox.Checked = (system && !row.IsSTATUS_DEPENDANT_OVERRIDENull() ? row.STATUS_DEPENDANT_OVERRIDE
                    : (row.IsSTATUS_DEPENDANTNull() ? "N" : row.STATUS_DEPENDANT)) == "Y";
            }
        }

        private static void SetEditorValue(Control editor, string value)
        {
            // Each branch mirrors GetEditorValue: a check box written as "True" or "False" is read
            // back here case-insensitively.
            if (editor is CheckBox)
            {
                ((CheckBox)editor).Checked = value.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            else if (editor is NumericUpDown)
            {
                decimal number;
                if (decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
                {
                    NumericUpDown upDown = (NumericUpDown)editor;
                    // Setting Value outside Minimum..Maximum throws, so the number is clamped:
                    // with a range of 0..100, "250" shows as 100. Text that does not parse leaves
                    // the editor unchanged.
                    upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, number));
                }
            }
            else if (editor is ComboBox)
            {
                ComboBox choice = (ComboBox)editor;
                // A stored value that is not in the list is added first, so a DropDownList can
                // still select and show it.
                if (!choice.Items.Contains(value))
                {
                    choice.Items.Add(value);
                }
                choice.SelectedItem = value;
            }
            else
            {
                editor.Text = value;
            }
        }

        private static string GetEditorValue(Control editor)
        {
            if (editor is CheckBox)
            {
                // bool.ToString gives "True" or "False", never an empty string, so a required
                // check box always passes and ActionParameters always includes its key.
                return ((CheckBox)editor).Checked.ToString();
            }
            if (editor is NumericUpDown)
            {
                // The invariant culture keeps a '.' decimal point whatever the user's locale,
                // matching the invariant parse in SetEditorValue.
                return ((NumericUpDown)editor).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return editor.Text.Trim();
        }

        private void DisplayIcon(byte[] icon)
        {
            mIconBytes = icon;
            // Image.FromStream throws ArgumentException for data that is not an image, and
            // btnLoadIcon_Click catches it. The MemoryStream stays open because such an image
            // keeps reading from its stream.
            mIconBox.Image = icon == null ? null : Image.FromStream(new MemoryStream(icon));
        }

        private void btnLoadIcon_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "RIS Action Icon";
                openFileDialog.Filter = "ICON files (*.ico)|*.ico|PNG files (*.png)|*.png|BitMap files (*.bmp)|*.bmp";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // The whole file is kept as the icon bytes, exactly as read from disk.
                        DisplayIcon(File.ReadAllBytes(openFileDialog.FileName));
                    }
                    catch (ArgumentException)
                    {
                        MessageBoxCS.Show(this, "The file is not an image.", "RIS Action Icon");
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string description = mDescriptionBox.Text.Trim();
            if (description.Length == 0)
            {
                MessageBoxCS.Show(this, "Description cannot be empty");
                return;
            }
            // The comparison is exact and case-sensitive, and it is skipped while the description
            // box is disabled (built-in rows).
            if (mDescriptionBox.Enabled && mOtherDescriptions.Contains(description))
            {
                MessageBoxCS.Show(this, "This Description already exists");
                return;
            }
            foreach (KeyValuePair<string, Control> parameter in mParameterEditors)
            {
                string value = GetEditorValue(parameter.Value);
                // Checks run in editor order and stop at the first failure, which gets the focus.
                if (value.Length == 0 && mRequiredParameters.Contains(parameter.Key))
                {
                    MessageBoxCS.Show(this, GUIIntercept.ApplyTranslation((string)parameter.Value.Tag, true) + " " + GUIIntercept.ApplyTranslation("cannot be empty", true), Text, false);
                    parameter.Value.Focus();
                    return;
                }
                // ';' and '=' separate entries and keys in the stored "Key=Value;Key2=Value2"
                // text, so a value holding either would be split wrongly when read back.
                if (value.IndexOfAny(new char[] { ';', '=' }) >= 0)
                {
                    MessageBoxCS.Show(this, GUIIntercept.ApplyTranslation((string)parameter.Value.Tag, true) + " " + GUIIntercept.ApplyTranslation("cannot contain ';' or '='", true), Text, false);
                    parameter.Value.Focus();
                    return;
                }
            }
            // Results are stored before Close, while the derived dialog can still read the
            // controls.
            StoreResults();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnRemoveOverrides_Click(object sender, EventArgs e)
        {
            // The flag is set before StoreResults so the override can see it; no field is
            // validated on this path.
            mOverridesRemoved = true;
            StoreResults();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Copies the dialog's values into the dialog's result fields once OK is pressed.
        /// </summary>
        protected virtual void StoreResults()
        {
        }

        /// <summary>
        /// The description entered.
        /// </summary>
        protected string ActionDescription
        {
            get { return mDescriptionBox.Text.Trim(); }
        }

        /// <summary>
        /// The parameters entered, as "Key=Value;Key2=Value2"; empty values are left out.
        /// </summary>
        protected string ActionParameters
        {
            get
            {
                // GetEditorValue runs twice per editor, once to filter and once to build the text.
                // For example, Path "a.exe", an empty Args and a cleared check box Flag give
                // "Path=a.exe;Flag=False".
                return string.Join(";", mParameterEditors.Where(p => GetEditorValue(p.Value).Length > 0)
                    .Select(p => p.Key + "=" + GetEditorValue(p.Value)).ToArray());
            }
        }

        /// <summary>
        /// The authorization entered.
        /// </summary>
        protected string ActionAuthorization
        {
            get { return mAuthorizationBox.Text.Trim(); }
        }

        /// <summary>
        /// The icon loaded (null for none).
        /// </summary>
        protected byte[] ActionIcon
        {
            get { return mIconBytes; }
        }

        /// <summary>
        /// "Y" when the action depends on the status, else "N".
        /// </summary>
        protected string ActionStatusDependant
        {
            // When the dialog was built without the status box, the result is always "N".
            get { return mStatusDependantBox != null && mStatusDependantBox.Checked ? "Y" : "N"; }
        }

        /// <summary>
        /// Whether Remove Overrides closed the dialog.
        /// </summary>
        protected bool ActionOverridesRemoved
        {
            get { return mOverridesRemoved; }
        }
    }
}
