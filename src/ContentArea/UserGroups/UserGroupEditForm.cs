/*
 * A modal dialog for editing one user group: its name, description, LDAP group mappings, default
 * worklist action, theme, workstation lock option, icon image and default control style XML. The
 * constructor binds the worklist and theme combo boxes to lookup tables from the RISDataStore
 * singleton and loads any existing mappings. The Load handler then fills the copy-from group list
 * and pushes the group's stored style XML into each IControlStyleEditor in panel1. After the
 * dialog closes, the caller reads the public controls and the Mappings, ControlStyleXML,
 * GroupPicture and GroupPictureChanged members.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.StandardInput;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.Controls;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.IO;
using Velneto.RISr2.r2Common.ControlIntercept;
using DSDetails = Velneto.RISr2.Datastore.DSDetails;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    public class UserGroupEditForm : Form
    {
        /// <summary>
        /// Folder, relative to the application base directory, where the icon browse dialog starts
        /// the first time it is opened.
        /// </summary>
        private static string UserGroupIcons = @"Icons\User Group";
        /// <summary>
        /// Mappings table supplied by the caller. LoadMappingItems only reads its rows; any edits
        /// leave the form through the Mappings property as plain strings.
        /// </summary>
        private GroupAdMappings mMappings;
        /// <summary>
        /// Key of the edited group, with -1 for a new one. The Load handler, GetStyleXmlByGroupKey
        /// and the enablement check in the constructor all read it.
        /// </summary>
        private decimal mGroupKey;
        private Dictionary<PropertyName, ColorPicker> mDicColorPicker;
        /// <summary>
        /// Backing field for GroupPicture; pictureBoxGroupIcon displays this same object.
        /// </summary>
        private Image _GroupPicture;

        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        public TextBox txtGroupName;
        private Label label2;
        public TextBox txtGroupDesc;
        private Label label3;
        public Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxDefaultWorklist;
        public Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxTheme;
        private Label label4;
        private Label lblLdapGroups;
        private ListBox lstMapping;
        private Button btnRemove;
        private Button btnAdd;
        public NumericUpDown cmbWorkstationLock;
        private Label lblLockTime;
        public RadioButton rbGlobalSetting;
        public RadioButton rbNever;
        public RadioButton rbUserSpecified;
        private Label lblDisabled;
        private GroupBox gbxDwDefaultControlStyle;
        private Button btnCopyGroupStyle;
        private ComboBox cbxUserGroup;
        private Label lblGroupStyle;
        private DataGridEditorWithPreview dataGridEditorWithPreview1;
        private PictureBox pictureBoxGroupIcon;
        private Button buttonBrowse;
        private Label labelImage;
        private Panel panel1;
        private LabelStyleEditor labelStyleEditor;
        private DMLabelStyleEditor dmLabelStyleEditor1;
        private ToolStrpLabelStyleEditor toolStrpLabelStyleEditor1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so the folder chosen last is remembered by every instance of this form for the
        /// life of the process.
        /// </summary>
        private static string LastUsedGroupIconDirectory { get; set; }

        /// <summary>
        /// This is the picture of groups.
        /// </summary>
        public Image GroupPicture
        {
            get 
            { 
                return _GroupPicture; 
            }
            set 
            {
                // Assigning the image already held does nothing, so the size mode and the picture
                // box are not touched again.
                if (_GroupPicture != value)
                {
                    // A null value disposes the current image before the field and box are
                    // cleared. Otherwise the size mode is chosen by the larger side against the
                    // 30x30 box: a 64x48 image gives 64 > 30, so Zoom, while a 16x16 image gives
                    // 16 <= 30, so AutoSize.
                    if (value == null)
                    {
                        _GroupPicture.Dispose();
                    }
                    else
                    {
                        // Set sizes of groups.
                        pictureBoxGroupIcon.SizeMode = Math.Max(value.Width, value.Height) > Math.Max(pictureBoxGroupIcon.Size.Width, pictureBoxGroupIcon.Size.Height) ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.AutoSize;
                    }

                    _GroupPicture = value;
                    pictureBoxGroupIcon.Image = value; // Here has to be value also. Work with original object not a stretched one.
                }
            }
        }
        /// <summary>
        /// This flag identify if the picture was changed.
        /// </summary>
        public bool GroupPictureChanged { get; set; }

        /// <summary>
        /// Wraps the fragment from each IControlStyleEditor in panel1, in panel1.Controls order,
        /// inside one DWDefaultControlStyle root element. Other controls are skipped, so with no
        /// editors the result is just the empty root pair.
        /// </summary>
        public string ControlStyleXML
        {
            get
            {
                var sbResult = new System.Text.StringBuilder();
                sbResult.AppendFormat("<DWDefaultControlStyle>");

                foreach (var control in panel1.Controls)
                {
                    if (control is IControlStyleEditor)
                        sbResult.Append(((IControlStyleEditor)control).GetStyleXML());
                }

                sbResult.AppendFormat("</DWDefaultControlStyle>");
                return sbResult.ToString();
            }
        }

        /// <summary>
        /// Contructor for the form
        /// </summary>
        /// <param name="groupKey">Key of the group, -1 for a new group</param>
        /// <param name="mappings">The LDAP group mappings</param>
        public UserGroupEditForm(decimal groupKey, GroupAdMappings mappings)
        {
            Logger.Log(101527, "Load Start: " + System.DateTime.Today.TimeOfDay);

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            GroupPictureChanged = false;
            mDicColorPicker = new Dictionary<PropertyName, ColorPicker>();

            // Giving the buttons a DialogResult makes a click close the modal dialog with that
            // result, and AcceptButton/CancelButton map Enter and Escape to them.
            AcceptButton = btnOK;
            btnOK.DialogResult = DialogResult.OK;
            CancelButton = btnCancel;
            btnCancel.DialogResult = DialogResult.Cancel;

            //Group Key
            mGroupKey = groupKey;

            txtGroupName.TextChanged += new EventHandler(txtGroupName_TextChanged);
            // Calling the handler once sets the starting OK state. The name box is still empty
            // here, so CanSave returns false and OK starts disabled.
            txtGroupName_TextChanged(null, null);
            Load += new EventHandler(UserGroupEditForm_Load);

            //Tab Orders
            txtGroupName.TabIndex = 0;
            // These assignments replace the designer's TabIndex values; the designer gives the
            // worklist 8, OK 10 and Cancel 11.
            txtGroupDesc.TabIndex = 1;
            cbxDefaultWorklist.TabIndex = 2;
            btnOK.TabIndex = 3;
            btnCancel.TabIndex = 4;

            // GUI Table
            GuiScreenDetail _guiScreenDetail = new GuiScreenDetail();
            // The newly constructed instance only supplies the dataset name; the shared lookup
            // table returned for that name replaces it.
            _guiScreenDetail = (GuiScreenDetail)RISDataStore.getInstance().
                getLookupTable(_guiScreenDetail.DataSetName);

            mMappings = mappings;

                // A separate, empty GUI_ACTION table holds copies of the filtered rows, so the
                // worklist combo binds only to OpenWorkList actions and not to the whole shared
                // table.
                GuiScreenDetail.GUI_ACTIONDataTable _guiActionTable = new GuiScreenDetail.GUI_ACTIONDataTable();

                // DataTable.Select filter and sort strings: rows whose SHELL_ACTION is
                // OpenWorkList, ordered by DESCRIPTION ascending.
                string str = _guiScreenDetail.GUI_ACTION.SHELL_ACTIONColumn.ColumnName + " = 'OpenWorkList'";
                string sort = _guiScreenDetail.GUI_ACTION.DESCRIPTIONColumn.ColumnName;

            foreach (var by in(_guiScreenDetail.GUI_ACTION.Select(str, sort)) as GuiScreenDetail.GUI_ACTIONRow[])
                _guiActionTable.ImportRow(by);

            cbxDefaultWorklist.DataSource = null;
            cbxDefaultWorklist.DataSource = _guiActionTable;
            cbxDefaultWorklist.DisplayMember = _guiScreenDetail.GUI_ACTION.DESCRIPTIONColumn.ColumnName;
            // With this ValueMember, SelectedValue is the GUI_ACTION_KEY, and CanSave requires it
            // to be non-null.
            cbxDefaultWorklist.ValueMember = _guiScreenDetail.GUI_ACTION.GUI_ACTION_KEYColumn.ColumnName;

            // Template Table
            GUITheme _guiTheme = new GUITheme();
            // Unlike the worklist combo, the theme combo binds directly to the shared lookup
            // table.
            _guiTheme = (GUITheme)RISDataStore.getInstance().getLookupTable(_guiTheme._GUI_THEME.DataSet.DataSetName);
            cbxTheme.DataSource = _guiTheme._GUI_THEME;
            cbxTheme.DisplayMember = _guiTheme._GUI_THEME.NAMEColumn.ColumnName;
            cbxTheme.ValueMember = _guiTheme._GUI_THEME.GUI_THEME_KEYColumn.ColumnName;

            // Apply format and style
            StudioGeneralStyler.StudioGeneralFormStyler(this);

            // If Group key is -1 then its a new group and mappings can not be added.
            if (groupKey != -1 && mappings != null)
            {
                //Mapping Items
                LoadMappingItems(groupKey);
            }
            else
            {
                // This branch runs when the key is -1 or no mappings object was given. Disabling
                // lstMapping raises lstMapping_EnabledChanged, which turns its background grey.
                lstMapping.Enabled = false;
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                lblDisabled.Visible = true;
            }

            // Attached after DataSource is set, so selection changes caused by the binding above
            // do not reach this handler.
            cbxDefaultWorklist.SelectedValueChanged += new EventHandler(cbxDefaultWorklist_SelectedValueChanged);
        }

        private void cbxDefaultWorklist_SelectedValueChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = CanSave();
        }

        /// <summary>
        /// OK needs a non-empty name and a selected worklist action; for example, the name
        /// "Radiology" with no action selected gives false.
        /// </summary>
        private bool CanSave()
        {
            return txtGroupName.Text.Length != 0 && this.cbxDefaultWorklist.SelectedValue != null;
        }

        /// <summary>
        /// The filter is built by appending the decimal key to the column name. Each matching
        /// AD_GROUP is appended to the list, and items already present are kept.
        /// </summary>
        private void LoadMappingItems(decimal groupKey)
        {
            GroupAdMappings.GROUP_AD_MAPPINGSRow[] rows = (GroupAdMappings.GROUP_AD_MAPPINGSRow[])
                this.mMappings.GROUP_AD_MAPPINGS.Select("USER_GROUP_KEY=" + groupKey);

            foreach (GroupAdMappings.GROUP_AD_MAPPINGSRow row in rows)
            {
                this.lstMapping.Items.Add(row.AD_GROUP);
            }
        }

        private void UserGroupEditForm_Load(object sender, EventArgs e)
        {
            // Selecting the existing name before focusing it means the first keystroke replaces
            // it.
            this.txtGroupName.SelectAll();
            this.txtGroupName.Focus();

            // Set the user groups list on the combo box.
            Velneto.RISr2.Datastore.WebReference.UserGroup _uGroup = (Velneto.RISr2.Datastore.WebReference.UserGroup)RISDataStore.getInstance().getLookupTable(DSDetails.UserGroup.DataSetName);

            // Every group name is listed, including the group being edited.
            foreach (System.Data.DataRow _row in _uGroup.USER_GROUP.Rows)
            {
                this.cbxUserGroup.Items.Add(_row[DSDetails.UserGroup.USER_GROUP.NAMEColumn.ColumnName]);
            }

            System.Data.DataRow[] _rows = _uGroup.USER_GROUP.Select(DSDetails.UserGroup.USER_GROUP.USER_GROUP_KEYColumn + " = " + this.mGroupKey);

            // For a new group (-1) no row matches, so the copy-from combo starts with no
            // selection.
            if (_rows.Length > 0)
            {
                this.cbxUserGroup.SelectedItem = _rows[0][DSDetails.UserGroup.USER_GROUP.NAMEColumn.ColumnName];
            }

            // Returns an empty string for new groups and for groups whose CONTROL_STYLE is null.
            // In that case the editors keep the values set in InitializeComponent.
            string strCtrlStyle = GetStyleXmlByGroupKey(mGroupKey);

            if (!strCtrlStyle.Equals(string.Empty))
            {
                // Each editor receives the same complete XML string, which mirrors ControlStyleXML
                // concatenating their fragments.
                foreach (Control ctrl in this.panel1.Controls)
                {
                    if (ctrl is IControlStyleEditor)
                        ((IControlStyleEditor)ctrl).SetStyleXML(strCtrlStyle);
                }
            }

            Logger.Log(101528, "Load End: " + System.DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Keys of zero or below, including -1 for a new group, skip the lookup and return an empty
        /// string.
        /// </summary>
        private string GetStyleXmlByGroupKey(decimal dGroupKey)
        {
            string strResult = "";

            if (dGroupKey > 0)
            {
                Velneto.RISr2.Datastore.WebReference.UserGroup _uGroup = (Velneto.RISr2.Datastore.WebReference.UserGroup)RISDataStore.getInstance().getLookupTable(DSDetails.UserGroup.DataSetName);

                // Looks the row up by primary key in the shared USER_GROUP lookup table.
                Velneto.RISr2.Datastore.WebReference.UserGroup.USER_GROUPRow _ugRow = _uGroup.USER_GROUP.FindByUSER_GROUP_KEY(dGroupKey);

                if (!_ugRow.IsCONTROL_STYLENull())
                    strResult = _ugRow.CONTROL_STYLE.ToString();
            }

            return strResult;
        }

        /// <summary>
        /// Add event handler for changing the text in this box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtGroupName_TextChanged(object sender, EventArgs e)
        {
            Logger.Log(101529);
            this.btnOK.Enabled = this.CanSave();
        }

        /// <summary>
        /// Only logs. Closing the dialog and its OK result come from btnOK.DialogResult, set in the
        /// constructor.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Logger.Log(101530);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logger.Log(101531);
        }

        /// <summary>
        /// Enables the OK button when the selection changes in this control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxDefaultWorklist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Wired by the designer to SelectedIndexChanged. It enables OK from the name alone,
            // while the SelectedValueChanged handler goes through CanSave.
            btnOK.Enabled = !txtGroupName.Text.Equals("");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Logger.Log(101532);

            // Components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method that translates all the controls that have open text on this form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserGroupEditForm_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every Layout event of the form, so each caption is passed through
            // ApplyTranslation again each time layout happens.
            btnCancel.Text = GUIIntercept.ApplyTranslation(btnCancel.Text);
            btnOK.Text = GUIIntercept.ApplyTranslation(btnOK.Text);
            label1.Text = GUIIntercept.ApplyTranslation(label1.Text);
            label2.Text = GUIIntercept.ApplyTranslation(label2.Text);
            label3.Text = GUIIntercept.ApplyTranslation(label3.Text);
            label4.Text = GUIIntercept.ApplyTranslation(label4.Text);
            lblLockTime.Text = GUIIntercept.ApplyTranslation(lblLockTime.Text);
            rbGlobalSetting.Text = GUIIntercept.ApplyTranslation(rbGlobalSetting.Text);
            lblDisabled.Text = GUIIntercept.ApplyTranslation(lblDisabled.Text);
            rbNever.Text = GUIIntercept.ApplyTranslation(rbNever.Text);
            rbUserSpecified.Text = GUIIntercept.ApplyTranslation(rbUserSpecified.Text);
            lblLdapGroups.Text = GUIIntercept.ApplyTranslation(lblLdapGroups.Text);
            btnAdd.Text = GUIIntercept.ApplyTranslation(btnAdd.Text);
            btnRemove.Text = GUIIntercept.ApplyTranslation(btnRemove.Text);
        }

        /// <summary>
        /// Adds a new mapping.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            SimpleInput dlgInput = new SimpleInput("Please write the full path to the LDAP group", "Add new mapping", "", ' ');
            StudioGeneralStyler.StudioGeneralFormStyler(dlgInput);

            if (dlgInput.ShowDialog() == DialogResult.OK)
            {
                // Empty input is rejected. Any other value is added only if the list does not
                // already contain an identical string, so entering the same path twice shows the
                // second message.
                if (dlgInput.Value.Equals(string.Empty))
                {
                    MessageBoxCS.Show("Can not add empty value.");
                }
                else if (!lstMapping.Items.Contains(dlgInput.Value))
                    this.lstMapping.Items.Add(dlgInput.Value);
                else
                    MessageBoxCS.Show("This LDAP group is already exists.");
            }
        }

        /// <summary>
        /// Removes highlited mapping.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedIndex is -1 and the click is ignored.
            if (lstMapping.SelectedIndex == -1)
            {
                return;
            }
            else
            {
                this.lstMapping.Items.RemoveAt(lstMapping.SelectedIndex);
            }
        }

        /// <summary>
        /// Gets the values that are in the list box
        /// </summary>
        public string[] Mappings
        {
            get
            {
                // Returns a new array in list order, built from each item's ToString. It is empty
                // when no mappings are listed.
                string[] _items = new string[lstMapping.Items.Count];

                for (int i = 0; i < lstMapping.Items.Count; i++)
                {
                    _items[i] = lstMapping.Items[i].ToString();
                }

                return _items;
            }
        }

        private void rbGlobalSetting_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the three radio handlers clears the other two. The cleared buttons raise
            // CheckedChanged with Checked false, so their handlers do nothing.
            if (rbGlobalSetting.Checked)
            {
                rbNever.Checked = false;
                rbUserSpecified.Checked = false;
                // The minute count, from 1 to 998, is editable only while the specified-time
                // option is checked.
                cmbWorkstationLock.Enabled = false;
            }
        }

        private void rbNever_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNever.Checked)
            {
                rbGlobalSetting.Checked = false;
                rbUserSpecified.Checked = false;
                cmbWorkstationLock.Enabled = false;
            }
        }

        private void rbUserSpecified_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserSpecified.Checked)
            {
                rbNever.Checked = false;
                rbGlobalSetting.Checked = false;
                cmbWorkstationLock.Enabled = true;
            }
        }

        private void lstMapping_EnabledChanged(object sender, EventArgs e)
        {
            if (!lstMapping.Enabled)
            {
                // Grey background when disabled and white when enabled, so the disabled mapping
                // list is visible at a glance.
                lstMapping.BackColor = Color.Gainsboro;
            }
            else
            {
                lstMapping.BackColor = Color.White;
            }
        }

        private void btnCopyGroupStyle_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Datastore.WebReference.UserGroup _uGroup = (Velneto.RISr2.Datastore.WebReference.UserGroup)RISDataStore.getInstance().getLookupTable(DSDetails.UserGroup.DataSetName);

            // Single quotes in the chosen name are doubled so it fits inside the quoted literal of
            // the Select filter; for example, Doctor's becomes 'Doctor''s'.
            var _rows = _uGroup.USER_GROUP.Select(DSDetails.UserGroup.USER_GROUP.NAMEColumn.ColumnName +
                                                        string.Format(" = '{0}'", Convert.ToString(this.cbxUserGroup.SelectedItem).Replace("'", "''")));

            if (_rows.Length > 0)
            {
                // The key of the first row whose name matches is used to fetch that group's style.
                decimal _groupKeyToCopy = Convert.ToDecimal(_rows[0][DSDetails.UserGroup.USER_GROUP.USER_GROUP_KEYColumn.ColumnName]);

                string strCtrlStyle = GetStyleXmlByGroupKey(_groupKeyToCopy);

                // If the source group has no stored style, the editors keep their current values
                // rather than being cleared.
                if (!strCtrlStyle.Equals(string.Empty))
                {
                    foreach (Control ctrl in this.panel1.Controls)
                    {
                        if (ctrl is IControlStyleEditor)
                            ((IControlStyleEditor)ctrl).SetStyleXML(strCtrlStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Browse for logo image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBrowsePicture_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog when the method returns.
            using (var fileDialog = new OpenFileDialog { Multiselect = false })
            {
                fileDialog.Filter = "Image Files (*.png;*.gif;*.jpg;*.bmp;*.tiff)|*.png;*.gif;*.jpg;*.bmp;*.tiff|Icon Files (*.ico)|*.ico;|All files (*.*)|*.*";
                fileDialog.Title = "Select an Image File";
                // The first browse in a process starts in the icon folder under the base
                // directory; later browses start in the folder of the file chosen last.
                if (string.IsNullOrEmpty(LastUsedGroupIconDirectory))
                    LastUsedGroupIconDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UserGroupIcons);
                fileDialog.InitialDirectory = LastUsedGroupIconDirectory;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    LastUsedGroupIconDirectory = Path.GetDirectoryName(fileDialog.FileName);
                    // The loaded image is cloned, and the clone is stored. Passing changed: true
                    // sets GroupPictureChanged.
                    SetGroupImage((Image)Image.FromFile(fileDialog.FileName).Clone(), changed: true);
                    // Any size is accepted and this is only advice; for example, a 32x32 image
                    // shows the message and is still kept.
                    if (GroupPicture.Size != new Size(16, 16))
                    {
                        MessageBoxCS.Show("The optimal size of images is 16x16 pixels. Image of this size will look best in most cases.");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the group image and whether it was changed.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="changed"></param>
        public void SetGroupImage(Image image, bool changed)
        {
            // Going through the property updates the picture box and its size mode. The flag is
            // set from the argument, even when the same image is passed again.
            GroupPicture = image;
            GroupPictureChanged = changed;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtGroupName = new TextBox();
            this.label1 = new Label();
            this.txtGroupDesc = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.lblLdapGroups = new Label();
            this.lstMapping = new ListBox();
            this.btnRemove = new Button();
            this.btnAdd = new Button();
            this.cbxTheme = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.cmbWorkstationLock = new NumericUpDown();
            this.cbxDefaultWorklist = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.lblLockTime = new Label();
            this.rbGlobalSetting = new RadioButton();
            this.rbNever = new RadioButton();
            this.rbUserSpecified = new RadioButton();
            this.lblDisabled = new Label();
            this.gbxDwDefaultControlStyle = new GroupBox();
            this.panel1 = new Panel();
            this.btnCopyGroupStyle = new Button();
            this.cbxUserGroup = new ComboBox();
            this.lblGroupStyle = new Label();
            this.pictureBoxGroupIcon = new PictureBox();
            this.buttonBrowse = new Button();
            this.labelImage = new Label();
            this.dataGridEditorWithPreview1 = new DataGridEditorWithPreview();
            this.labelStyleEditor = new LabelStyleEditor();
            this.dmLabelStyleEditor1 = new DMLabelStyleEditor();
            this.toolStrpLabelStyleEditor1 = new ToolStrpLabelStyleEditor();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWorkstationLock)).BeginInit();
            this.gbxDwDefaultControlStyle.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGroupIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(367, 698);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(448, 698);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new Point(139, 13);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new Size(363, 20);
            this.txtGroupName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new Point(17, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(109, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "User Group:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtGroupDesc
            // 
            this.txtGroupDesc.Location = new Point(139, 39);
            this.txtGroupDesc.Name = "txtGroupDesc";
            this.txtGroupDesc.Size = new Size(363, 20);
            this.txtGroupDesc.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new Point(17, 39);
            this.label2.Name = "label2";
            this.label2.Size = new Size(109, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "Description:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new Point(17, 249);
            this.label3.Name = "label3";
            this.label3.Size = new Size(109, 18);
            this.label3.TabIndex = 7;
            this.label3.Text = "Default RISAction:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new Point(17, 276);
            this.label4.Name = "label4";
            this.label4.Size = new Size(109, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Theme:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLdapGroups
            // 
            this.lblLdapGroups.AccessibleName = "";
            this.lblLdapGroups.Location = new Point(18, 64);
            this.lblLdapGroups.Name = "lblLdapGroups";
            this.lblLdapGroups.Size = new Size(109, 16);
            this.lblLdapGroups.TabIndex = 11;
            this.lblLdapGroups.Text = "LDAP Groups:";
            this.lblLdapGroups.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lstMapping
            // 
            this.lstMapping.BackColor = SystemColors.Window;
            this.lstMapping.FormattingEnabled = true;
            this.lstMapping.HorizontalScrollbar = true;
            this.lstMapping.Location = new Point(139, 64);
            this.lstMapping.Name = "lstMapping";
            this.lstMapping.Size = new Size(363, 69);
            this.lstMapping.TabIndex = 15;
            this.lstMapping.EnabledChanged += new EventHandler(this.lstMapping_EnabledChanged);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleName = "";
            this.btnRemove.Location = new Point(427, 139);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 25);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleName = "";
            this.btnAdd.Location = new Point(346, 139);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 25);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // cbxTheme
            // 
            this.cbxTheme.AllowDefaultsToAddInactiveItems = true;
            this.cbxTheme.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxTheme.FlatStyle = FlatStyle.Flat;
            this.cbxTheme.FormattingEnabled = true;
            this.cbxTheme.Location = new Point(139, 276);
            this.cbxTheme.Name = "cbxTheme";
            this.cbxTheme.Size = new Size(363, 21);
            this.cbxTheme.TabIndex = 9;
            // 
            // cmbWorkstationLock
            // 
            this.cmbWorkstationLock.Location = new Point(324, 219);
            this.cmbWorkstationLock.Maximum = new decimal(new int[] { 998, 0, 0, 0 });
            this.cmbWorkstationLock.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.cmbWorkstationLock.Name = "cmbWorkstationLock";
            this.cmbWorkstationLock.Size = new Size(178, 20);
            this.cmbWorkstationLock.TabIndex = 7;
            this.cmbWorkstationLock.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // cbxDefaultWorklist
            // 
            this.cbxDefaultWorklist.AllowDefaultsToAddInactiveItems = true;
            this.cbxDefaultWorklist.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxDefaultWorklist.FlatStyle = FlatStyle.Flat;
            this.cbxDefaultWorklist.FormattingEnabled = true;
            this.cbxDefaultWorklist.Location = new Point(139, 249);
            this.cbxDefaultWorklist.Name = "cbxDefaultWorklist";
            this.cbxDefaultWorklist.Size = new Size(363, 21);
            this.cbxDefaultWorklist.TabIndex = 8;
            this.cbxDefaultWorklist.SelectedIndexChanged += new EventHandler(this.cbxDefaultWorklist_SelectedIndexChanged);
            // 
            // lblLockTime
            // 
            this.lblLockTime.Location = new Point(6, 177);
            this.lblLockTime.Name = "lblLockTime";
            this.lblLockTime.Size = new Size(121, 18);
            this.lblLockTime.TabIndex = 13;
            this.lblLockTime.Text = "Workstation Lock Time:";
            this.lblLockTime.TextAlign = ContentAlignment.MiddleRight;
            // 
            // rbGlobalSetting
            // 
            this.rbGlobalSetting.AutoSize = true;
            this.rbGlobalSetting.Location = new Point(139, 177);
            this.rbGlobalSetting.Name = "rbGlobalSetting";
            this.rbGlobalSetting.Size = new Size(113, 17);
            this.rbGlobalSetting.TabIndex = 4;
            this.rbGlobalSetting.Text = "Use Global Setting";
            this.rbGlobalSetting.UseVisualStyleBackColor = true;
            this.rbGlobalSetting.CheckedChanged += new EventHandler(this.rbGlobalSetting_CheckedChanged);
            // 
            // rbNever
            // 
            this.rbNever.AutoSize = true;
            this.rbNever.Location = new Point(139, 200);
            this.rbNever.Name = "rbNever";
            this.rbNever.Size = new Size(81, 17);
            this.rbNever.TabIndex = 5;
            this.rbNever.Text = "Never Lock";
            this.rbNever.UseVisualStyleBackColor = true;
            this.rbNever.CheckedChanged += new EventHandler(this.rbNever_CheckedChanged);
            // 
            // rbUserSpecified
            // 
            this.rbUserSpecified.AutoSize = true;
            this.rbUserSpecified.Location = new Point(139, 222);
            this.rbUserSpecified.Name = "rbUserSpecified";
            this.rbUserSpecified.Size = new Size(146, 17);
            this.rbUserSpecified.TabIndex = 6;
            this.rbUserSpecified.Text = "Specified Time in Minutes";
            this.rbUserSpecified.UseVisualStyleBackColor = true;
            this.rbUserSpecified.CheckedChanged += new EventHandler(this.rbUserSpecified_CheckedChanged);
            // 
            // lblDisabled
            // 
            this.lblDisabled.AccessibleName = "JustTranslate";
            this.lblDisabled.AutoSize = true;
            this.lblDisabled.Location = new Point(136, 145);
            this.lblDisabled.Name = "lblDisabled";
            this.lblDisabled.Size = new Size(200, 13);
            this.lblDisabled.TabIndex = 16;
            this.lblDisabled.Text = "Save this group in order to add mappings";
            this.lblDisabled.Visible = false;
            // 
            // gbxDwDefaultControlStyle
            // 
            this.gbxDwDefaultControlStyle.Controls.Add(this.panel1);
            this.gbxDwDefaultControlStyle.Controls.Add(this.btnCopyGroupStyle);
            this.gbxDwDefaultControlStyle.Controls.Add(this.cbxUserGroup);
            this.gbxDwDefaultControlStyle.Controls.Add(this.lblGroupStyle);
            this.gbxDwDefaultControlStyle.Location = new Point(8, 339);
            this.gbxDwDefaultControlStyle.Name = "gbxDwDefaultControlStyle";
            this.gbxDwDefaultControlStyle.Size = new Size(519, 342);
            this.gbxDwDefaultControlStyle.TabIndex = 17;
            this.gbxDwDefaultControlStyle.TabStop = false;
            this.gbxDwDefaultControlStyle.Text = "Control style";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.dataGridEditorWithPreview1);
            this.panel1.Controls.Add(this.labelStyleEditor);
            this.panel1.Controls.Add(this.dmLabelStyleEditor1);
            this.panel1.Controls.Add(this.toolStrpLabelStyleEditor1);
            this.panel1.Location = new Point(1, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(518, 280);
            this.panel1.TabIndex = 5;
            // 
            // btnCopyGroupStyle
            // 
            this.btnCopyGroupStyle.AccessibleName = "";
            this.btnCopyGroupStyle.Location = new Point(366, 20);
            this.btnCopyGroupStyle.Name = "btnCopyGroupStyle";
            this.btnCopyGroupStyle.Size = new Size(75, 23);
            this.btnCopyGroupStyle.TabIndex = 3;
            this.btnCopyGroupStyle.Text = "Copy";
            this.btnCopyGroupStyle.UseVisualStyleBackColor = true;
            this.btnCopyGroupStyle.Click += new EventHandler(this.btnCopyGroupStyle_Click);
            // 
            // cbxUserGroup
            // 
            this.cbxUserGroup.FormattingEnabled = true;
            this.cbxUserGroup.Location = new Point(168, 22);
            this.cbxUserGroup.Name = "cbxUserGroup";
            this.cbxUserGroup.Size = new Size(173, 21);
            this.cbxUserGroup.TabIndex = 2;
            // 
            // lblGroupStyle
            // 
            this.lblGroupStyle.AccessibleName = "";
            this.lblGroupStyle.AutoSize = true;
            this.lblGroupStyle.Location = new Point(19, 25);
            this.lblGroupStyle.Name = "lblGroupStyle";
            this.lblGroupStyle.Size = new Size(134, 13);
            this.lblGroupStyle.TabIndex = 1;
            this.lblGroupStyle.Text = "Copy style from user group:";
            // 
            // pictureBoxGroupIcon
            // 
            this.pictureBoxGroupIcon.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxGroupIcon.Location = new Point(139, 304);
            this.pictureBoxGroupIcon.Name = "pictureBoxGroupIcon";
            this.pictureBoxGroupIcon.Size = new Size(30, 30);
            this.pictureBoxGroupIcon.TabIndex = 18;
            this.pictureBoxGroupIcon.TabStop = false;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new Point(181, 311);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(39, 23);
            this.buttonBrowse.TabIndex = 19;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowsePicture_Click);
            // 
            // labelImage
            // 
            this.labelImage.Location = new Point(17, 309);
            this.labelImage.Name = "labelImage";
            this.labelImage.Size = new Size(109, 16);
            this.labelImage.TabIndex = 9;
            this.labelImage.Text = "Image:";
            this.labelImage.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dataGridEditorWithPreview1
            // 
            this.dataGridEditorWithPreview1.AutoScroll = true;
            this.dataGridEditorWithPreview1.Location = new Point(6, -1);
            this.dataGridEditorWithPreview1.Name = "dataGridEditorWithPreview1";
            this.dataGridEditorWithPreview1.Size = new Size(487, 259);
            this.dataGridEditorWithPreview1.TabIndex = 4;
            // 
            // labelStyleEditor
            // 
            this.labelStyleEditor.Location = new Point(6, 264);
            this.labelStyleEditor.Name = "labelStyleEditor";
            this.labelStyleEditor.Size = new Size(484, 51);
            this.labelStyleEditor.TabIndex = 5;
            // 
            // dmLabelStyleEditor1
            // 
            this.dmLabelStyleEditor1.Location = new Point(6, 321);
            this.dmLabelStyleEditor1.Name = "dmLabelStyleEditor1";
            this.dmLabelStyleEditor1.Size = new Size(484, 51);
            this.dmLabelStyleEditor1.TabIndex = 6;
            // 
            // toolStrpLabelStyleEditor1
            // 
            this.toolStrpLabelStyleEditor1.Location = new Point(6, 378);
            this.toolStrpLabelStyleEditor1.Name = "toolStrpLabelStyleEditor1";
            this.toolStrpLabelStyleEditor1.Size = new Size(484, 51);
            this.toolStrpLabelStyleEditor1.TabIndex = 7;
            // 
            // UserGroupEditForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(535, 731);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.pictureBoxGroupIcon);
            this.Controls.Add(this.gbxDwDefaultControlStyle);
            this.Controls.Add(this.lblDisabled);
            this.Controls.Add(this.rbUserSpecified);
            this.Controls.Add(this.rbNever);
            this.Controls.Add(this.rbGlobalSetting);
            this.Controls.Add(this.lblLockTime);
            this.Controls.Add(this.lstMapping);
            this.Controls.Add(this.lblLdapGroups);
            this.Controls.Add(this.cmbWorkstationLock);
            this.Controls.Add(this.cbxTheme);
            this.Controls.Add(this.labelImage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbxDefaultWorklist);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtGroupDesc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtGroupName);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(600, 950);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(318, 201);
            this.Name = "UserGroupEditForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "User Group Edit Form";
            this.Layout += new LayoutEventHandler(this.UserGroupEditForm_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.cmbWorkstationLock)).EndInit();
            this.gbxDwDefaultControlStyle.ResumeLayout(false);
            this.gbxDwDefaultControlStyle.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGroupIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
