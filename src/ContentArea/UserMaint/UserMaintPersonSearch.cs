/*
 * Runs a person-search dialog: the user enters first name, last name and date of birth, pages
 * through the matches in a grid, and then picks a person or starts a new one. A Search click trims
 * the inputs, maps wildcards, fetches one page from RISDataStore into plc, binds it, and marks
 * each row User Yes or No against the user list loaded in the constructor. Changing any criterion
 * clears bound results and resets paging to one page. Changing the page number runs the search
 * again. The two action buttons pass the choice to ParentUserMaintScreen when it is set, or else
 * store the key in mSelectedPersonKey, and then close with DialogResult OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Logging;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Documents.Excel;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
    /// <summary>
    /// Modal picker whose outcome is read through DialogResult, mSelectedPersonKey or calls on
    /// ParentUserMaintScreen.
    /// </summary>
    public class UserMaintPersonSearch : System.Windows.Forms.Form
    {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlPersonSearchCriteria;
        private System.Windows.Forms.NumericUpDown nudCurrentPage;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.Label lblResultsFound;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.Label lblDOB;
        public System.Windows.Forms.TextBox txtFirstName;
        public System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnCreateNew;
        private System.Windows.Forms.Button btnUseSelected;
        private UltraGrid ugrdPersonSearch;
        public Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker kdtpDOB;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Replaced by each successful search. The grid binds to its PersonList, and column names
        /// and paging totals are read from it.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.PersonListContainer plc = new PersonListContainer();
        /// <summary>
        /// Loaded once in the constructor and used only to flag result rows whose person already
        /// has an application user.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.UserList mUserList = new UserList();
        /// <summary>
        /// When null, Use Selected only records the key; when set, the chosen action is handed to
        /// this screen.
        /// </summary>
        public UserMaintScreen ParentUserMaintScreen = null;
        /// <summary>
        /// Set from the constructor argument. It decides whether the action buttons call
        /// CreateClonedPerson instead of UseSelectedPerson or CreateNewPerson.
        /// </summary>
        private Boolean clone = false;
        /// <summary>
        /// Stays -1 unless Use Selected is clicked while no parent screen is set.
        /// </summary>
        public Decimal mSelectedPersonKey = -1;
        private System.ComponentModel.IContainer components = null;

        public UserMaintPersonSearch(Boolean cloneUser)
        {
            InitializeComponent();
            // Starts as Cancel so that any close other than the two action buttons reports a
            // cancelled dialog.
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // Must be loaded before the first search, because LoadSearchResults looks up every
            // result row in it.
            RISDataStore.getInstance().loadLookupTable(mUserList);
            clone = cloneUser;

            // These handlers are wired here rather than in the designer. The page handler is the
            // one detached while code itself rewrites the page range.
            txtFirstName.TextChanged += new EventHandler(txtFirstName_TextChanged);
            txtLastName.TextChanged += new EventHandler(txtLastName_TextChanged);
            kdtpDOB.ValueChanged += new EventHandler(kdtpDOB_ValueChanged);
            nudCurrentPage.ValueChanged += new EventHandler(nudCurrentPage_ValueChanged);

            // 08/03/2011 - TFS15831, remove hard-coded fonts.
            Velneto.RISr2.DataWindow.FormDesigner.Forms.StudioGeneralStyler.StudioGeneralFormStyler(this);
        }

        /// <summary>
        /// PerformClick routes through btnSearch_Click, which sends nudCurrentPage.Value as the
        /// page because the control is enabled after the first search.
        /// </summary>
        private void nudCurrentPage_ValueChanged(object sender, EventArgs e)
        {
            btnSearch.PerformClick();
        }

        private void kdtpDOB_ValueChanged(object sender, EventArgs e)
        {
            // A DOB edit makes stale results invalid in the same way a name edit does. The event
            // args are unused, so null is passed.
            txtFirstName_TextChanged(sender, null);
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            txtFirstName_TextChanged(sender, null);
        }

        /// <summary>
        /// Clears shown results once the criteria differ from those searched. It returns at once
        /// when the grid holds no DataSet, such as before the first search or after a previous
        /// reset, so further typing repeats no work.
        /// </summary>
        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            if (!(ugrdPersonSearch.DataSource is System.Data.DataSet))
                return;

            // Detached so that forcing Value to 1 does not click Search and start an unwanted
            // query.
            nudCurrentPage.ValueChanged -= new EventHandler(nudCurrentPage_ValueChanged);
            // Maximum is lowered first and Minimum and Value follow, collapsing the range to
            // exactly 1..1.
            nudCurrentPage.Maximum = 1;
            nudCurrentPage.Minimum = 1;
            nudCurrentPage.Value = 1;
            lblPageCount.Text = "?";
            ugrdPersonSearch.DataSource = null;
            // Tag holds the label's original text, saved by the first search; this line is reached
            // only after a search has bound data, so Tag is already set.
            lblResultsFound.Text = lblResultsFound.Tag.ToString();
            nudCurrentPage.ValueChanged += new EventHandler(nudCurrentPage_ValueChanged);
        }

        /// <summary>
        /// Binding the grid raises InitializeLayout, which adds the unbound User column before the
        /// loop below writes it. Use Selected stays disabled until AfterSelectChange sees a
        /// selection.
        /// </summary>
        private void LoadSearchResults()
        {
            btnUseSelected.Enabled = false;
            ugrdPersonSearch.DataSource = plc.PersonList;
            foreach (UltraGridRow row in ugrdPersonSearch.Rows)
            {
                // checkAppUsers returns an empty string when no user row has this person key, so
                // any non-empty result means the person is already a user.
                if (checkAppUsers((decimal)row.Cells["PERSON_KEY"].Value) != "")
                {
                    row.Cells["User"].Value = "Yes";
                }
                else
                {
                    row.Cells["User"].Value = "No";
                }
            }
            if (ugrdPersonSearch.Rows.Count > 0)
            {
                // Column index 1 is counted in data order, not in the visible order set in
                // InitializeLayout. Selecting and activating the first row gives Use Selected a
                // default target.
                ugrdPersonSearch.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
                ugrdPersonSearch.Rows[0].Selected = true;
                ugrdPersonSearch.Rows[0].Activate();
            }
        }

        /// <summary>
        /// Returns the USERID, as text, of the user linked to personKey, or an empty string when
        /// there is none.
        /// </summary>
        private string checkAppUsers(Decimal personKey)
        {
            string retStr = "";
            if (mUserList.USERLIST.FindByPERSON_KEY(personKey) != null)
            {
                retStr = mUserList.USERLIST.FindByPERSON_KEY(personKey).USERID.ToString();
            }
            return retStr;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The first search saves the label's designer text into Tag so that
            // txtFirstName_TextChanged can restore it later.
            if (lblResultsFound.Tag == null)
            {
                lblResultsFound.Tag = lblResultsFound.Text;
            }
            Logger.Log(101560);
            RISDataStore rdsInstance = RISDataStore.getInstance();
            // Writing the text back raises TextChanged only if trimming changed it. With results
            // bound, that reset drops the page to 1 before the query reads it. For example, paging
            // to 3 with "Ann " in a box searches page 1.
            txtFirstName.Text = txtFirstName.Text.Trim();
            txtLastName.Text = txtLastName.Text.Trim();
            try
            {
                // "*" becomes "%" and "?" becomes "_", so "Sm*th?" is sent as "Sm%th_". An empty
                // DOB is sent as DateTime.MinValue. The page is 1 until paging has been enabled by
                // a completed search.
                plc = rdsInstance.getPersonList(txtLastName.Text.Replace('*', '%').Replace('?', '_'), txtFirstName.Text.Replace('*', '%').Replace('?', '_'),
                    (kdtpDOB.Value == null || kdtpDOB.Value.ToString() == "") ? DateTime.MinValue : DateTime.Parse(kdtpDOB.Value.ToString()), "", nudCurrentPage.Enabled ? (int)nudCurrentPage.Value : 1);
            }
            catch (Exception ex)
            {
                // Any failure of the query is reported as too many results. The grid, paging and
                // buttons keep their previous state.
                Velneto.RISr2.r2Lib.util.VSDebug.WriteLine(ex.ToString());
                MessageBoxCS.Show("Too many results. Please refine search criteria.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                lblResultsFound.Text = "Please refine search criteria";
                return;
            }
            LoadSearchResults();
            lblResultsFound.Text = plc.TotalCount.ToString();
            lblResultsFound.Text += plc.TotalCount == 1 ? " possible match found" : " possible matches found";
            // The handler is detached while the page range and page are set from the result,
            // otherwise writing them could change Value, fire ValueChanged, click Search again and
            // start a second, recursive query.
            nudCurrentPage.ValueChanged -= new EventHandler(nudCurrentPage_ValueChanged);
            // Ceiling division gives the page count. For example, 45 matches at 20 per page gives
            // 2 + 1 = 3 pages, while 40 gives exactly 2.
            nudCurrentPage.Maximum = (plc.TotalCount / plc.RowsPerPage) + (plc.TotalCount % plc.RowsPerPage == 0 ? 0 : 1);
            // With zero matches the page count is 0, which also pulls the control's Minimum down
            // to 0, so the range is raised back to 1 to keep the up-down range valid.
            if (nudCurrentPage.Maximum == 0) nudCurrentPage.Maximum++;
            nudCurrentPage.Minimum = 1;
            // The page comes from the result rather than the control, so the up-down shows the
            // page that was actually returned.
            nudCurrentPage.Value = plc.PageNum;
            lblPageCount.Text = nudCurrentPage.Maximum.ToString();
            // From now on, searches send the selected page instead of 1.
            nudCurrentPage.Enabled = true;
            nudCurrentPage.ValueChanged += new EventHandler(nudCurrentPage_ValueChanged);
            // Create New stays unavailable until at least one search has completed, so a new
            // person is only created after existing matches have been shown.
            btnCreateNew.Enabled = true;
        }

        /// <summary>
        /// Runs when the grid is bound. It hides every column except last name, first name and date
        /// of birth (plus RNUM only when present), orders them Last, First, DOB, User, and adds the
        /// unbound User column.
        /// </summary>
        private void ugrdPersonSearch_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.GroupByBox.Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.PERSON_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.BUSINESS_PHONE_NUMBERColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.CITYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.COUNTRYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.GENDER_CODEColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.GENDER_DESCRIPTIONColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.GENDER_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.HOME_PHONE_NUMBERColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.MIDDLE_NAMEColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.MOBILE_PHONE_NUMBERColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.MULTIINDEXREFColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.NAME_PREFIXColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.NAME_SUFFIXColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.OTHER_DESIGNATIONColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.PAGER_NUMBERColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.POSTAL_CODEColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.PRIMARY_EMAIL_ADDRESSColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.PROVINCEColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.SECONDARY_EMAIL_ADDRESSColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.STREET_ADDRESSColumn.ColumnName].Hidden = true;
            if (plc.PersonList.Person.Columns.Contains("RNUM"))
            {
                e.Layout.Bands[0].Columns["RNUM"].Hidden = true;
            }

            e.Layout.Bands[0].Columns[plc.PersonList.Person.BIRTH_DATEColumn.ColumnName].Header.Caption = "Date of Birth";
            e.Layout.Bands[0].Columns[plc.PersonList.Person.LAST_NAMEColumn.ColumnName].Header.Caption = "Last Name";
            e.Layout.Bands[0].Columns[plc.PersonList.Person.FIRST_NAMEColumn.ColumnName].Header.Caption = "First Name";

            e.Layout.Bands[0].Columns[plc.PersonList.Person.BIRTH_DATEColumn.ColumnName].PerformAutoResize();
            e.Layout.Bands[0].Columns[plc.PersonList.Person.LAST_NAMEColumn.ColumnName].PerformAutoResize();
            e.Layout.Bands[0].Columns[plc.PersonList.Person.FIRST_NAMEColumn.ColumnName].PerformAutoResize();

            e.Layout.Bands[0].Columns[plc.PersonList.Person.BIRTH_DATEColumn.ColumnName].Header.VisiblePosition = 3;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.LAST_NAMEColumn.ColumnName].Header.VisiblePosition = 1;
            e.Layout.Bands[0].Columns[plc.PersonList.Person.FIRST_NAMEColumn.ColumnName].Header.VisiblePosition = 2;

            // Overrides the designer's EditAndSelectText, so clicking any cell selects the whole
            // row instead of editing the cell.
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            String gridCol = "User";
            // The Exists check stops a rebind from adding a second User column.
            if (!e.Layout.Bands[0].Columns.Exists(gridCol))
            {
                UltraGridColumn col = e.Layout.Bands[0].Columns.Add(gridCol);
                e.Layout.Bands[0].Columns[gridCol].Header.Caption = "User";
                e.Layout.Bands[0].Columns[gridCol].PerformAutoResize();
                e.Layout.Bands[0].Columns[gridCol].Header.VisiblePosition = 4;
            }
        }

        private void ugrdPersonSearch_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // A selected row enables Use Selected. The exception is a row already marked as a user
            // while a parent screen is set, because that screen must not be offered the person
            // again as new.
            if (ugrdPersonSearch.Selected.Rows.Count > 0)
            {
                btnUseSelected.Enabled = true;
                if (ugrdPersonSearch.Selected.Rows[0].Cells["User"].Value == "Yes" && ParentUserMaintScreen != null)
                {
                    btnUseSelected.Enabled = false;
                }
            }
        }

        private void btnUseSelected_Click(object sender, EventArgs e)
        {
            Logger.Log(101561);
            // Reads the key from the first selected row. The button is enabled only after a row
            // selection.
            Decimal selectedPersonKey = (Decimal)ugrdPersonSearch.Selected.Rows[0].Cells[plc.PersonList.Person.PERSON_KEYColumn.ColumnName].Value;
            if (ParentUserMaintScreen == null)
            {
                mSelectedPersonKey = selectedPersonKey;
            }
            else
            {
                // The list is loaded again into a local variable that hides the field, so this
                // check does not rely on the copy taken in the constructor.
                UserList mUserList = new UserList();
                RISDataStore.getInstance().loadLookupTable(mUserList);
                UserList.USERLISTRow ul = mUserList.USERLIST.FindByPERSON_KEY(selectedPersonKey);
                if (ul != null)
                {
                    // An existing user for this person is opened for modification instead of being
                    // created again.
                    ParentUserMaintScreen.ModifyUser(ul.USERID);
                }
                else
                {
                    if (clone)
                    {
                        String firstName = txtFirstName.Text;
                        String lastName = txtLastName.Text;
                        DateTime DOB = DateTime.MinValue;
                        // A picker date equal to its MinDate counts as no date, and DOB stays
                        // DateTime.MinValue, matching how the search sends an empty DOB.
                        if (kdtpDOB.DateTime != kdtpDOB.MinDate)
                        {
                            DOB = kdtpDOB.DateTime;
                        }

                        // The typed criteria and the chosen person's key go to the clone path.
                        ParentUserMaintScreen.CreateClonedPerson(firstName, lastName, DOB, selectedPersonKey);
                    }
                    else
                    {
                        ParentUserMaintScreen.UseSelectedPerson(selectedPersonKey);
                    }
                }
            }
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Passes the typed names and DOB to the parent. Cloning uses person key 0 because no
        /// existing person was chosen. With no parent, the click only closes with OK.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            Logger.Log(101562);
            if (ParentUserMaintScreen != null)
            {
                UserMaintScreen parentScreen = ParentUserMaintScreen;
                String firstName = txtFirstName.Text;
                String lastName = txtLastName.Text;
                DateTime DOB = DateTime.MinValue;
                if (kdtpDOB.DateTime != kdtpDOB.MinDate)
                {
                    DOB = kdtpDOB.DateTime;
                }

                if (clone)
                {
                    parentScreen.CreateClonedPerson(firstName, lastName, DOB, 0);
                }
                else
                {
                    parentScreen.CreateNewPerson(firstName, lastName, DOB);
                }
            }
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // DialogResult was left at Cancel by the constructor, and the button's own
            // DialogResult is also Cancel, so this close reports cancel.
            this.Close();
        }


        /// <summary>
        /// Runs on every layout pass and passes each caption through GUIIntercept.ApplyTranslation
        /// again. lblResultsFound also carries the result count or the refine-search text.
        /// </summary>
        private void UserMaintPersonSearch_Layout(object sender, LayoutEventArgs e)
        {
            // Apply Intercepts
            btnClose.Text = GUIIntercept.ApplyTranslation(btnClose.Text, true);
            btnCreateNew.Text = GUIIntercept.ApplyTranslation(btnCreateNew.Text, true);
            btnSearch.Text = GUIIntercept.ApplyTranslation(btnSearch.Text, true);
            btnUseSelected.Text = GUIIntercept.ApplyTranslation(btnUseSelected.Text, true);
            label3.Text = GUIIntercept.ApplyTranslation(label3.Text, true);
            lblDOB.Text = GUIIntercept.ApplyTranslation(lblDOB.Text, true);
            lblFirstName.Text = GUIIntercept.ApplyTranslation(lblFirstName.Text, true);
            lblLastName.Text = GUIIntercept.ApplyTranslation(lblLastName.Text, true);
            lblPage.Text = GUIIntercept.ApplyTranslation(lblPage.Text, true);
            lblResultsFound.Text = GUIIntercept.ApplyTranslation(lblResultsFound.Text, true);
        }

        protected override void Dispose(bool disposing)
        {
            // The log call happens before the designer components and the base form are disposed.
            Logger.Log(101563);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the dialog from two horizontal splitters: the criteria panel on top, then the
        /// grid with Close, then a bottom strip with the action buttons. Search is the
        /// AcceptButton, so Enter searches. The page up-down starts disabled, read-only and fixed
        /// at 1.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlPersonSearchCriteria = new System.Windows.Forms.Panel();
            this.kdtpDOB = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker();
            this.btnSearch = new System.Windows.Forms.Button();
            this.nudCurrentPage = new System.Windows.Forms.NumericUpDown();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPage = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblResultsFound = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblDOB = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.ugrdPersonSearch = new UltraGrid();
            this.btnClose = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.btnUseSelected = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlPersonSearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kdtpDOB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrentPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdPersonSearch)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlPersonSearchCriteria);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.ugrdPersonSearch);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Size = new System.Drawing.Size(548, 425);
            this.splitContainer1.SplitterDistance = 76;
            this.splitContainer1.TabIndex = 9;
            // 
            // pnlPersonSearchCriteria
            // 
            this.pnlPersonSearchCriteria.BackColor = System.Drawing.SystemColors.Control;
            this.pnlPersonSearchCriteria.Controls.Add(this.kdtpDOB);
            this.pnlPersonSearchCriteria.Controls.Add(this.btnSearch);
            this.pnlPersonSearchCriteria.Controls.Add(this.nudCurrentPage);
            this.pnlPersonSearchCriteria.Controls.Add(this.lblPageCount);
            this.pnlPersonSearchCriteria.Controls.Add(this.label3);
            this.pnlPersonSearchCriteria.Controls.Add(this.lblPage);
            this.pnlPersonSearchCriteria.Controls.Add(this.lblFirstName);
            this.pnlPersonSearchCriteria.Controls.Add(this.lblResultsFound);
            this.pnlPersonSearchCriteria.Controls.Add(this.lblLastName);
            this.pnlPersonSearchCriteria.Controls.Add(this.lblDOB);
            this.pnlPersonSearchCriteria.Controls.Add(this.txtFirstName);
            this.pnlPersonSearchCriteria.Controls.Add(this.txtLastName);
            this.pnlPersonSearchCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPersonSearchCriteria.Location = new System.Drawing.Point(0, 0);
            this.pnlPersonSearchCriteria.Name = "pnlPersonSearchCriteria";
            this.pnlPersonSearchCriteria.Size = new System.Drawing.Size(548, 76);
            this.pnlPersonSearchCriteria.TabIndex = 8;
            // 
            // kdtpDOB
            // 
            this.kdtpDOB.AutoSize = false;
            this.kdtpDOB.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.kdtpDOB.Location = new System.Drawing.Point(415, 10);
            this.kdtpDOB.Margin = new System.Windows.Forms.Padding(0);
            this.kdtpDOB.Name = "kdtpDOB";
            this.kdtpDOB.NullText = "(none)";
            this.kdtpDOB.Size = new System.Drawing.Size(121, 20);
            this.kdtpDOB.TabIndex = 2;
            this.kdtpDOB.Value = null;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(461, 46);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 25);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // nudCurrentPage
            // 
            this.nudCurrentPage.BackColor = System.Drawing.Color.White;
            this.nudCurrentPage.Enabled = false;
            this.nudCurrentPage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nudCurrentPage.Location = new System.Drawing.Point(57, 50);
            this.nudCurrentPage.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCurrentPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCurrentPage.Name = "nudCurrentPage";
            this.nudCurrentPage.ReadOnly = true;
            this.nudCurrentPage.Size = new System.Drawing.Size(38, 20);
            this.nudCurrentPage.TabIndex = 5;
            this.nudCurrentPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudCurrentPage.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.nudCurrentPage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPageCount
            // 
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPageCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPageCount.Location = new System.Drawing.Point(127, 50);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(15, 16);
            this.lblPageCount.TabIndex = 2;
            this.lblPageCount.Text = "?";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(102, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "of";
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPage.Location = new System.Drawing.Point(10, 50);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(32, 13);
            this.lblPage.TabIndex = 2;
            this.lblPage.Text = "Page";
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFirstName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirstName.Location = new System.Drawing.Point(8, 13);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(63, 13);
            this.lblFirstName.TabIndex = 2;
            this.lblFirstName.Text = "First Name :";
            // 
            // lblResultsFound
            // 
            this.lblResultsFound.AutoSize = true;
            this.lblResultsFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblResultsFound.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblResultsFound.Location = new System.Drawing.Point(293, 56);
            this.lblResultsFound.Name = "lblResultsFound";
            this.lblResultsFound.Size = new System.Drawing.Size(68, 13);
            this.lblResultsFound.TabIndex = 2;
            this.lblResultsFound.Text = "Result Count";
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblLastName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLastName.Location = new System.Drawing.Point(187, 13);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(64, 13);
            this.lblLastName.TabIndex = 2;
            this.lblLastName.Text = "Last Name :";
            // 
            // lblDOB
            // 
            this.lblDOB.AutoSize = true;
            this.lblDOB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblDOB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDOB.Location = new System.Drawing.Point(373, 13);
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Size = new System.Drawing.Size(36, 13);
            this.lblDOB.TabIndex = 2;
            this.lblDOB.Text = "DOB :";
            // 
            // txtFirstName
            // 
            this.txtFirstName.BackColor = System.Drawing.Color.White;
            this.txtFirstName.Location = new System.Drawing.Point(81, 10);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(100, 20);
            this.txtFirstName.TabIndex = 1;
            // 
            // txtLastName
            // 
            this.txtLastName.BackColor = System.Drawing.Color.White;
            this.txtLastName.Location = new System.Drawing.Point(261, 10);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(100, 20);
            this.txtLastName.TabIndex = 1;
            // 
            // ugrdPersonSearch
            // 
            this.ugrdPersonSearch.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            this.ugrdPersonSearch.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugrdPersonSearch.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.ugrdPersonSearch.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdPersonSearch.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.ugrdPersonSearch.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdPersonSearch.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.ugrdPersonSearch.DisplayLayout.MaxColScrollRegions = 1;
            this.ugrdPersonSearch.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugrdPersonSearch.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugrdPersonSearch.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            this.ugrdPersonSearch.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugrdPersonSearch.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugrdPersonSearch.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugrdPersonSearch.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugrdPersonSearch.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugrdPersonSearch.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.ugrdPersonSearch.DisplayLayout.Override.CellPadding = 0;
            this.ugrdPersonSearch.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugrdPersonSearch.DisplayLayout.Override.GroupByRowAppearance = appearance2;
            appearance1.TextHAlignAsString = "Left";
            this.ugrdPersonSearch.DisplayLayout.Override.HeaderAppearance = appearance1;
            this.ugrdPersonSearch.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.ugrdPersonSearch.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this.ugrdPersonSearch.DisplayLayout.Override.RowAppearance = appearance9;
            this.ugrdPersonSearch.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugrdPersonSearch.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            this.ugrdPersonSearch.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            this.ugrdPersonSearch.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            this.ugrdPersonSearch.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.CellsOnly;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugrdPersonSearch.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this.ugrdPersonSearch.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugrdPersonSearch.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugrdPersonSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrdPersonSearch.Location = new System.Drawing.Point(0, 0);
            this.ugrdPersonSearch.Name = "ugrdPersonSearch";
            this.ugrdPersonSearch.Size = new System.Drawing.Size(548, 345);
            this.ugrdPersonSearch.TabIndex = 1;
            this.ugrdPersonSearch.Text = "ultraGrid1";
            this.ugrdPersonSearch.InitializeLayout += new InitializeLayoutEventHandler(this.ugrdPersonSearch_InitializeLayout);
            this.ugrdPersonSearch.AfterSelectChange += new AfterSelectChangeEventHandler(this.ugrdPersonSearch_AfterSelectChange);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(3, 274);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(102, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.btnCreateNew);
            this.splitContainer2.Panel2.Controls.Add(this.btnUseSelected);
            this.splitContainer2.Size = new System.Drawing.Size(548, 481);
            this.splitContainer2.SplitterDistance = 425;
            this.splitContainer2.TabIndex = 11;
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateNew.Enabled = false;
            this.btnCreateNew.Location = new System.Drawing.Point(450, 15);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(85, 25);
            this.btnCreateNew.TabIndex = 13;
            this.btnCreateNew.Text = "Create New";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // btnUseSelected
            // 
            this.btnUseSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUseSelected.Enabled = false;
            this.btnUseSelected.Location = new System.Drawing.Point(341, 15);
            this.btnUseSelected.Name = "btnUseSelected";
            this.btnUseSelected.Size = new System.Drawing.Size(85, 25);
            this.btnUseSelected.TabIndex = 12;
            this.btnUseSelected.Text = "Use Selected";
            this.btnUseSelected.UseVisualStyleBackColor = true;
            this.btnUseSelected.Click += new System.EventHandler(this.btnUseSelected_Click);
            // 
            // UserMaintPersonSearch
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(548, 481);
            this.Controls.Add(this.splitContainer2);
            this.MinimizeBox = false;
            this.Name = "UserMaintPersonSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Person Search";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserMaintPersonSearch_Layout);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlPersonSearchCriteria.ResumeLayout(false);
            this.pnlPersonSearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kdtpDOB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrentPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdPersonSearch)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
