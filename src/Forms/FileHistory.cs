/*
 * Shows the saved versions of one configuration file in a grid and lets the user revert to,
 * compare or inspect them. The caller sets filename, and optionally filetitle and
 * showRevertConfirm, before showing the form. The Load handler then pulls the version history and
 * user list from the data store, binds the history and fills an added user-name column. Revert
 * fetches the chosen version's bytes into data and closes with OK, so the caller should read data
 * only after that result. Difference and Show Revision open further dialogs from the selected row,
 * and row activation decides whether Show Revision is enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Logging;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
	public class FileHistory : Form
	{
		/// <summary>
		/// Bytes of the chosen version, set only by a completed revert; it stays null when the form
		/// closes any other way.
		/// </summary>
		public byte[] data = null;
		/// <summary>
		/// Configuration file name used by the history fetch, the revert fetch and the comparison
		/// dialog; it must be set before the form loads.
		/// </summary>
		public string filename = "";
		/// <summary>
		/// When non-empty, appended to the window title at load, e.g. "History" and "report" give
		/// "History of report", with "History" and "of" passed through translation first.
		/// </summary>
		public string filetitle = "";
		/// <summary>
		/// When true, revert asks a second, translated question that names the version number.
		/// </summary>
		public bool showRevertConfirm = false;
		public FileHistory()
		{
			Logger.Log(101737, "Load Start: " + System.DateTime.Today.TimeOfDay);
			this.InitializeComponent();
			StudioGeneralStyler.StudioGeneralFormStyler(this);
		}

		/// <summary>
		/// Reverts to the selected row's version. After the user confirms, it reads VERSION as
		/// text, optionally confirms again, then loads that version's bytes from the data store
		/// into data and closes with OK. Returning early at any prompt or with no selection leaves
		/// data and DialogResult unchanged.
		/// </summary>
		void btnRevertTo_Click(object sender, EventArgs e)
		{
			Logger.Log(101740);
			if (MessageBoxCS.Show(this, "Are you sure you want to revert this file?", "Vue RIS", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Did we select a row?
				if (this.ultraGrid1.Selected.Rows.Count == 0)
				{
					MessageBoxCS.Show("Please select an item.", "No item selected");
					return;
				}

                // The version is kept as text so it can fill the confirmation message, and it is
                // parsed back to a decimal for the fetch; both conversions use the current
                // culture, so 3 becomes "3" and then 3 again.
                var version = Convert.ToString(this.ultraGrid1.Selected.Rows[0].Cells["VERSION"].Value);

                if (showRevertConfirm)
                {
                    // The format item {0} receives the version, e.g. "Revert to version 3?".
                    string msgConfirmRevert = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(
                        "Revert to version {0}?", true);

                    if (System.Windows.Forms.DialogResult.No == r2Common.Controls.MessageBoxCS.Show(
                        String.Format(msgConfirmRevert, version), "Confirm Revert",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, false))
                        return;
                }
				
				// DialogResult is set before Close so a ShowDialog caller sees OK and can then
				// read data.
				this.data = RISDataStore.getInstance().getConfigurationFile(this.filename, decimal.Parse(version));
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Closes with Cancel, leaving data as it was.
		/// </summary>
		void btnCancel_Click(object sender, EventArgs e)
		{
			Logger.Log(101739);
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Builds the title, loads and binds the history, then arranges the columns. Key and
		/// internal columns are hidden, and VERSION is marked as sorted descending. Version, Date,
		/// User, Comments and Revision take visible positions 0 to 4.
		/// </summary>
		private void FileHistory_Load(object sender, EventArgs e)
		{
			if (this.filetitle.Length > 0)
			{
				this.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.Text, true) + " " + r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("of", true) + " " + this.filetitle;
			}
			// Any failure inside this block surfaces as one exception with a fixed message. That
			// includes the service calls, a column name the bound list lacks, or a cast.
			try
			{
				ConfigurationFileList fileList = ((ServiceWse)RISDataStore.getInstance()).getConfigurationFileHistory(filename);
                var userList = ((ServiceWse)RISDataStore.getInstance()).getUserList();
             
				ultraGrid1.DataSource = fileList;
				ultraGrid1.DisplayLayout.Bands[0].Columns["CONFIGURATION_FILE_KEY"].Hidden = true;
				ultraGrid1.DisplayLayout.Bands[0].Columns["NAME"].Hidden = true;
				ultraGrid1.DisplayLayout.Bands[0].Columns["SHOW_FLAG"].Hidden = true;
				ultraGrid1.DisplayLayout.Bands[0].Columns["TYPE"].Hidden = true;
				ultraGrid1.DisplayLayout.Bands[0].Columns["LOCKED_BY_PERSON_KEY"].Hidden = true;
				ultraGrid1.DisplayLayout.Bands[0].Columns["FILE_SCHEMA"].Hidden = true;
				ultraGrid1.DisplayLayout.Bands[0].Columns["LAST_UPDATED_BY_PERSON_KEY"].Hidden = true;        
				ultraGrid1.DisplayLayout.Bands[0].Columns["VERSION"].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
                // Unbound column that holds user names; it is not in the data source, so each
                // row's value is set in the loop below.
                this.ultraGrid1.DisplayLayout.Bands[0].Columns.Add("Last_Updated_by", "Last updated by");
                ultraGrid1.DisplayLayout.Bands[0].Columns["VERSION"].Header.VisiblePosition = 0;
				ultraGrid1.DisplayLayout.Bands[0].Columns["VERSION"].Header.Caption = "Version";
				ultraGrid1.DisplayLayout.Bands[0].Columns["LAST_UPDATED"].Header.Caption = "Date";
				ultraGrid1.DisplayLayout.Bands[0].Columns["LAST_UPDATED"].Header.VisiblePosition = 1;
				this.ultraGrid1.DisplayLayout.Bands[0].Columns["LAST_UPDATED"].Format = "G";
                ultraGrid1.DisplayLayout.Bands[0].Columns["Last_Updated_by"].Header.Caption = "User";
				ultraGrid1.DisplayLayout.Bands[0].Columns["Last_Updated_by"].Header.VisiblePosition = 2;
				ultraGrid1.DisplayLayout.Bands[0].Columns["CHANGE_COMMENT"].Header.Caption = "Comments";
				ultraGrid1.DisplayLayout.Bands[0].Columns["CHANGE_COMMENT"].Header.VisiblePosition = 3;
                ultraGrid1.DisplayLayout.Bands[0].Columns["REVISION"].Header.Caption = "Revision";
                ultraGrid1.DisplayLayout.Bands[0].Columns["REVISION"].Header.VisiblePosition = 4;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
                {
                    // A null person key gives an empty user cell. Otherwise the key, which must be
                    // a boxed decimal, is looked up in the user list, and a key with no matching
                    // user also leaves the cell empty.
                    if (row.Cells["LAST_UPDATED_BY_PERSON_KEY"].Value.Equals(DBNull.Value))
                        row.Cells["Last_Updated_by"].Value = DBNull.Value;
                    else
                    {
                        var user = userList.USERLIST.FindByPERSON_KEY((decimal)row.Cells["LAST_UPDATED_BY_PERSON_KEY"].Value);
                        row.Cells["Last_Updated_by"].Value = user != null ? (object)user.USER_NAME : DBNull.Value;
                    }
                }

				ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			}
			catch
			{
				throw new Exception("Could not fetch the list of versions.");
			}
            Logger.Log(101738, "Load End: " + System.DateTime.Today.TimeOfDay);			
		}

		/// <summary>
		/// Opens the comparison dialog with "Current" first and then every version in grid row
		/// order. It preselects the selected row's version if a row is selected, and disposes the
		/// dialog once it closes.
		/// </summary>
		private void btnDifference_Click(object sender, EventArgs e)
		{
			DiffForm df = new DiffForm();
			if (this.ultraGrid1.Selected.Rows.Count > 0)
			{
				df.SelVersion = Convert.ToString(this.ultraGrid1.Selected.Rows[0].Cells["VERSION"].Value);
			}
			df.FileName = this.filename;
			df.Versions.Add("Current");
			foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
			{
				df.Versions.Add(Convert.ToString(row.Cells["VERSION"].Value));
			}
			df.StartPosition = FormStartPosition.CenterParent;
			df.ShowDialog(this);
			df.Dispose();

		}

		/// <summary>
		/// Runs on every layout pass of the form, passing each button caption through the
		/// translation layer.
		/// </summary>
		private void FileHistory_Layout(object sender, LayoutEventArgs e)
		{
			this.btnCancel.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.btnCancel.Text, true);
			this.btnDifference.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.btnDifference.Text, true);
			this.btnRevertTo.Text = r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.btnRevertTo.Text, true);
		}

		/// <summary>
		/// Exactly one selected row is required; PerformClick then runs the full revert handler,
		/// prompts included.
		/// </summary>
		private void ultraGrid1_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			if (this.ultraGrid1.Selected.Rows.Count == 1)
			{
				this.btnRevertTo.PerformClick();
			}
		}

		/// <summary>
		/// Shows the change submission for the selected row, with its comment if present. It passes
		/// every file name the data store lists for that revision, or, when the row has no
		/// revision, just this file with revision -1.
		/// </summary>
		private void btnShowRevision_Click(object sender, EventArgs e)
		{
			// Stays -1 when the selected row has no revision.
			decimal rev= -1;
			string comments = "";
			List<string> updatedFiles = new List<string>();

			// Did we select a row?
			if (this.ultraGrid1.Selected.Rows.Count == 1)
			{
				if (!this.ultraGrid1.Selected.Rows[0].Cells["CHANGE_COMMENT"].Value.Equals(DBNull.Value))
				{
					comments = (string) this.ultraGrid1.Selected.Rows[0].Cells["CHANGE_COMMENT"].Value;
				}
				if (!this.ultraGrid1.Selected.Rows[0].Cells["REVISION"].Value.Equals(DBNull.Value))
				{
					rev = (decimal)this.ultraGrid1.Selected.Rows[0].Cells["REVISION"].Value;

					ConfigurationFileList cfList =
						((ServiceWse)RISDataStore.getInstance()).getConfigurationFileByRevision(rev);
					foreach (ConfigurationFileList.CONFIGURATION_FILERow cfRow in cfList.CONFIGURATION_FILE)
					{
						updatedFiles.Add((string)cfRow[cfList.CONFIGURATION_FILE.NAMEColumn]);
					}
				}
				else
				{
					updatedFiles.Add(this.filename);
				}
				// The using block disposes the dialog after its modal run.
				using(SubmitChanges dlg = new SubmitChanges(updatedFiles, comments, rev))
				{
					dlg.ShowDialog();
				}
				
			}
		}

		/// <summary>
		/// Enables Show Revision when the activated row has a comment or a revision. For example, a
		/// row with comment "fix" and no revision still enables it, while a row with neither
		/// disables it.
		/// </summary>
		private void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGrid grid;
			grid = (Infragistics.Win.UltraWinGrid.UltraGrid) sender;

			if (!grid.ActiveRow.Cells["CHANGE_COMMENT"].Value.Equals(DBNull.Value) ||
				!grid.ActiveRow.Cells["REVISION"].Value.Equals(DBNull.Value))
			{
				this.btnShowRevision.Enabled = true;
			}
			else
			{
				this.btnShowRevision.Enabled = false;
			}
		}

		/// <summary>
		/// Logs, then releases the designer container and the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Logger.Log(101741);
			
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.Windows.Forms.Button btnRevertTo;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDifference;
        /// <summary>
        /// Designer container released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
		private System.Windows.Forms.Button btnShowRevision;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.btnRevertTo = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDifference = new System.Windows.Forms.Button();
			this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.btnShowRevision = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnRevertTo
			// 
			this.btnRevertTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRevertTo.Location = new System.Drawing.Point(430, 220);
			this.btnRevertTo.Name = "btnRevertTo";
			this.btnRevertTo.Size = new System.Drawing.Size(75, 23);
			this.btnRevertTo.TabIndex = 1;
			this.btnRevertTo.Text = "Revert To";
			this.btnRevertTo.UseVisualStyleBackColor = true;
			this.btnRevertTo.Click += new System.EventHandler(this.btnRevertTo_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(511, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDifference
			// 
			this.btnDifference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDifference.Location = new System.Drawing.Point(12, 220);
			this.btnDifference.Name = "btnDifference";
			this.btnDifference.Size = new System.Drawing.Size(75, 23);
			this.btnDifference.TabIndex = 3;
			this.btnDifference.Text = "Difference";
			this.btnDifference.UseVisualStyleBackColor = true;
			this.btnDifference.Click += new System.EventHandler(this.btnDifference_Click);
			// 
			// ultraGrid1
			// 
			this.ultraGrid1.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGrid1.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
			this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.ultraGrid1.Location = new System.Drawing.Point(12, 12);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(575, 202);
			this.ultraGrid1.TabIndex = 4;
			this.ultraGrid1.AfterRowActivate += new System.EventHandler(this.ultraGrid1_AfterRowActivate);
			this.ultraGrid1.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
			// 
			// btnShowRevision
			// 
			this.btnShowRevision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowRevision.Enabled = false;
			this.btnShowRevision.Location = new System.Drawing.Point(334, 220);
			this.btnShowRevision.Name = "btnShowRevision";
			this.btnShowRevision.Size = new System.Drawing.Size(90, 23);
			this.btnShowRevision.TabIndex = 5;
			this.btnShowRevision.Text = "Show Revision";
			this.btnShowRevision.UseVisualStyleBackColor = true;
			this.btnShowRevision.Click += new System.EventHandler(this.btnShowRevision_Click);
			// 
			// FileHistory
			// 
			this.AcceptButton = this.btnRevertTo;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(598, 255);
			this.Controls.Add(this.btnShowRevision);
			this.Controls.Add(this.ultraGrid1);
			this.Controls.Add(this.btnDifference);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnRevertTo);
			this.Name = "FileHistory";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "History";
			this.Load += new System.EventHandler(this.FileHistory_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FileHistory_Layout);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
