using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.CodeMaintenance;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.UI.Utils;
using Ctx = Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.ProcStepStatusMaintenance
{
	public class ProcStepStatusMaintenance : CodeMaintenanceBase
	{
		private Status mdsStatus = new Status();

		private System.ComponentModel.IContainer components = null;

		private static String csUniqueValidationFailed = GUIIntercept.ApplyTranslation("This Name and Type combination already exists.", true);
		
		/// <summary>
		/// The {1} placeholder is filled with string.Replace, not string.Format, so braces in a
		/// translated caption cannot break formatting.
		/// </summary>
		private static String csRequired =  GUIIntercept.ApplyTranslation("'{1}' is required.");
		private static String csMaxLength = GUIIntercept.ApplyTranslation("Must be {1} or less characters in length.", true);

		/// <summary>
		/// Constructor.
		/// </summary>
		public ProcStepStatusMaintenance()
		{
		    Logger.Log(101086m, "load Start: " + DateTime.Today.TimeOfDay);

			InitializeComponent();

			ultraGroupBox1.Text          = GUIIntercept.ApplyTranslation("Procedure Step Status", true);

			// The lookup table is loaded in the constructor, so the grid has data when Load binds
			// it.
			RISDataStore.getInstance().loadLookupTable(mdsStatus);
		}

		/// <summary>
		/// Open a new instance of the control the standard way
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public override ContentAreaBase Open(string fileName)
		{
			// fileName is not used; each call returns a new, independently loaded screen.
			return (new ProcStepStatusMaintenance());
		}

		/// <summary>
		/// Called when the user control is loaded into memory. OK to load grid here.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ProcedureStepStatus_Load(object sender, EventArgs e)
		{
			LoadProcedureStepStatus();
            Logger.Log(101089m, "Load End: " + DateTime.Today.TimeOfDay);
		}

		/// <summary>
		/// Loads existing Procedure Step Statuses
		/// </summary>
		private void LoadProcedureStepStatus()
		{
			// The handler is attached before binding, so edits made through the grid go through
			// ValidateDataRowCell.
			mdsStatus.STATUS.ColumnChanging += new DataColumnChangeEventHandler(STATUS_ColumnChanging);

			ultraGrid1.DisplayLayout.MaxBandDepth               = 1;
			ultraGrid1.DataSource                               = mdsStatus.STATUS;
			
			// Selecting and activating the first row happens only when the table has rows, which
			// avoids indexing an empty grid.
			if (ultraGrid1.Rows.Count > 0)
			{
				ultraGrid1.Rows[0].Selected = true;
				ultraGrid1.Rows[0].Cells[mdsStatus.STATUS.TYPEColumn.ColumnName].Activate();
			}
		}

		#region UltraGrid1 events

		/// <summary>
		/// The UltraGrid1 layout.
		/// </summary>
		/// <remarks>Special Processing: Yes/No value list</remarks>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			StandardUltraGridLayout.ApplyGridColumnResizeProperties(ultraGrid1, Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn);
			UtilsLib.ModifyGridHeaders(ref ultraGrid1);

			// Setup the Yes/No ValueList
			string lsKey = "YesNoValueList";
			// The value list is added only if it is not already on the layout, so a repeated
			// layout pass does not add the same key twice.
			if (!e.Layout.ValueLists.Exists(lsKey))
			{
				ValueList loValueList = e.Layout.ValueLists.Add(lsKey);
				loValueList.ValueListItems.Add("Y", "Y");
				loValueList.ValueListItems.Add("N", "N");
			}
			// DropDownValidate limits END_POINT to the Y/N list entries.
			e.Layout.Bands[0].Columns[mdsStatus.STATUS.END_POINTColumn.ColumnName].ValueList = e.Layout.ValueLists[lsKey];
			e.Layout.Bands[0].Columns[mdsStatus.STATUS.END_POINTColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			// lsKey[0] is the char 'Y', the first letter of "YesNoValueList", so new rows default
			// END_POINT to Y.
			e.Layout.Bands[0].Columns[mdsStatus.STATUS.END_POINTColumn.ColumnName].DefaultCellValue = lsKey[0];

			// Setup the ORDERSPSPPS ValueList
			lsKey = "ORDERSSPSPPSValueList";
			if (!e.Layout.ValueLists.Exists(lsKey))
			{
				ValueList loValueList = e.Layout.ValueLists.Add(lsKey);
				loValueList.ValueListItems.Add("ORDER", "ORDER");
				loValueList.ValueListItems.Add("SPS", "SPS");
				loValueList.ValueListItems.Add("PPS", "PPS");
			}
			// TYPE is limited to ORDER, SPS or PPS, and new rows default to ORDER.
			e.Layout.Bands[0].Columns[mdsStatus.STATUS.TYPEColumn.ColumnName].ValueList = e.Layout.ValueLists[lsKey];
			e.Layout.Bands[0].Columns[mdsStatus.STATUS.TYPEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			e.Layout.Bands[0].Columns[mdsStatus.STATUS.TYPEColumn.ColumnName].DefaultCellValue = "ORDER";

			// We cannot surface this level of detail to the operator
		    e.Layout.Bands[0].Columns[mdsStatus.STATUS.LAST_UPDATEDColumn.ColumnName].Hidden = true;
			// Auto-resize runs first, so the minimum widths below are applied after it and are not
			// shrunk again.
			StandardUltraGridLayout.PerformColumnAutoResize(ultraGrid1);
			
			e.Layout.Bands[0].Columns[mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName].SortIndicator = SortIndicator.Ascending;
			// DESCRIPTION is kept at least 250 wide and DICOM_STATUS at least 225.
			if (e.Layout.Bands[0].Columns[mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName].Width < 250)
			{
				e.Layout.Bands[0].Columns[mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName].Width = 250;
			}

			if (e.Layout.Bands[0].Columns[mdsStatus.STATUS.DICOM_STATUSColumn.ColumnName].Width < 225)
			{
				e.Layout.Bands[0].Columns[mdsStatus.STATUS.DICOM_STATUSColumn.ColumnName].Width = 225;
			}

			// The base layout runs last, after the column settings above.
			base.ultraGrid1_InitializeLayout(sender, e);
        }

		void STATUS_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			// Validation is skipped while a row is being added, so a blank new row is not flagged
			// before the user fills it in.
			if (!mAdding)
			{
				ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
			}
		}

		#endregion UltraGrid1 events

		/// <summary>
		///     Perform validation on the dataset (edits come across from the client
		///     on a per row basis, so this step is needed).  Save the data via
		///     the DataStore lookup table update.
		/// </summary>
		/// <returns>Either true or false depending on success or failure of save
		///     for specified record.</returns>
		public override bool Save()
		{
            Logger.Log(101093m);

			// If any grid row fails validation, nothing is sent to the store and the edits stay in
			// the grid.
			if (!Ctx.LookupDatasets.IsValid(ultraGrid1))
            {
                return false;
            }

		    // Update data in the database
		    RISDataStore.getInstance().updateLookupTable(mdsStatus);
			// The dataset is cleared before reloading, so saved rows are not combined with the
			// fresh copy from the store.
			mdsStatus.Clear();
			RISDataStore.getInstance().loadLookupTable(mdsStatus);
			LoadProcedureStepStatus();
			// After a successful save and reload, adding rows is allowed again even if an earlier
			// error disabled it.
			AddButton.Enabled = true;

            return true;
		}

		/// <summary>
		///     This is called from the ColumnChanging event of the STATUS table
		///     for the event generated when ADO.NET is entering data into columns.
		/// </summary>
		/// <param name="row">DataRow to edit</param>
		/// <param name="column">Column to edit in the DataRow</param>
		/// <param name="value">Value object to verify for column</param>
		private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
		{
			// A DBNull value converts to an empty string, so a cleared cell is reported as
			// required rather than as too short.
			string valueStr = value.ToString();
			var lbCheckForError = false;

			if (column.ColumnName == mdsStatus.STATUS.NAMEColumn.ColumnName)
			{
				// NAME must hold 1 to 60 characters before the duplicate check runs.
				if (valueStr.Length == 0)
				{
					row.SetColumnError(column,
						csRequired.Replace("{1}",
							ultraGrid1.DisplayLayout.Bands[0].Columns[column.ColumnName].Header.Caption.ToString()));
				}
				else if (valueStr.Length > 60)
				{
					row.SetColumnError(column, csMaxLength.Replace("{1}", "60"));
				}
				else
				{
					row.SetColumnError(column, "");
					row.SetColumnError(mdsStatus.STATUS.NAMEColumn.ColumnName, "");
					// NAME is checked together with the row's current TYPE. For example, NAME
					// "Done" with TYPE "SPS" collides only with another "Done"/"SPS" row.
					if (CheckForUniqueKeyConstraintViolations(mdsStatus, row[mdsStatus.STATUS.TYPEColumn.ColumnName].ToString(), valueStr))
					{
						row.SetColumnError(column, csUniqueValidationFailed);
					}
					else
					{
						if (row.GetColumnError(column) == csUniqueValidationFailed)
							row.SetColumnError(column, "");

						// Once the pair no longer collides, the duplicate error on the partner
						// TYPE cell is cleared as well. Otherwise it would stay flagged after only
						// NAME was changed.
						if (row.GetColumnError(mdsStatus.STATUS.TYPEColumn.ColumnName) == csUniqueValidationFailed)
							row.SetColumnError(mdsStatus.STATUS.TYPEColumn.ColumnName, "");

						// FireDataChange runs only when no row in the whole grid has errors. An
						// error on any other row keeps the change unannounced and the Add button
						// unchanged.
						for (int i = 0; i < ultraGrid1.Rows.Count; i++)
						{
							DataRowView drv = (DataRowView) ultraGrid1.Rows[i].ListObject;
							DataRow selectedrow = drv.Row;
							if (selectedrow.HasErrors)
							{
								lbCheckForError = true;
								break;
							}
						}

						if (!lbCheckForError)
						{
							FireDataChange();

							if (AddButton.Enabled.Equals(false))
							{
								AddButton.Enabled = true;
							}
						}
					}
				}
			}
			else if (column.ColumnName == mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName)
			{
				// DESCRIPTION must hold 1 to 200 characters. It takes no part in the duplicate
				// check.
				if (valueStr.Length == 0)
				{
					row.SetColumnError(column,
						csRequired.Replace("{1}",
							ultraGrid1.DisplayLayout.Bands[0].Columns[column.ColumnName].Header.Caption.ToString()));
				}
				else if (valueStr.Length > 200)
				{
					row.SetColumnError(column, csMaxLength.Replace("{1}", "200"));
				}
				else
				{
					row.SetColumnError(column,"");
					row.SetColumnError(mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName, "");

					for (int i = 0; i < ultraGrid1.Rows.Count; i++)
					{
						DataRowView drv = (DataRowView)ultraGrid1.Rows[i].ListObject;
						DataRow selectedrow = drv.Row;
						if (selectedrow.HasErrors)
						{
							lbCheckForError = true;
							break;
						}
					}

					if (!lbCheckForError)
					{
						FireDataChange();

						if (AddButton.Enabled.Equals(false))
						{
							AddButton.Enabled = true;
						}
					}
				}
			}
			else if (column.ColumnName == mdsStatus.STATUS.TYPEColumn.ColumnName)
			{
				// TYPE must hold 1 to 20 characters before the duplicate check runs.
				if (valueStr.Length == 0)
				{
					row.SetColumnError(column,
						csRequired.Replace("{1}",
							ultraGrid1.DisplayLayout.Bands[0].Columns[column.ColumnName].Header.Caption.ToString()));
				}
				else if (valueStr.Length > 20)
				{
					row.SetColumnError(column, csMaxLength.Replace("{1}", "20"));
				}
				else
				{
					row.SetColumnError(column, "");
					row.SetColumnError(mdsStatus.STATUS.TYPEColumn.ColumnName, "");
					// TYPE is checked together with the row's current NAME, so either half of the
					// pair can raise the duplicate error.
					if (CheckForUniqueKeyConstraintViolations(mdsStatus, valueStr, row[mdsStatus.STATUS.NAMEColumn.ColumnName].ToString()))
					{
						row.SetColumnError(column, csUniqueValidationFailed);
					}
					else
					{
						if (row.GetColumnError(column) == csUniqueValidationFailed)
							row.SetColumnError(column, "");

						// Mirror of the NAME branch: a pair that no longer collides also clears
						// the duplicate error left on the NAME cell.
						if (row.GetColumnError(mdsStatus.STATUS.NAMEColumn.ColumnName) == csUniqueValidationFailed)
							row.SetColumnError(mdsStatus.STATUS.NAMEColumn.ColumnName, "");

						for (int i = 0; i < ultraGrid1.Rows.Count; i++)
						{
							DataRowView drv = (DataRowView)ultraGrid1.Rows[i].ListObject;
							DataRow selectedrow = drv.Row;
							if (selectedrow.HasErrors)
							{
								lbCheckForError = true;
								break;
							}
						}

						if (!lbCheckForError)
						{
						FireDataChange();

						if (AddButton.Enabled.Equals(false))
						{
							AddButton.Enabled = true;
						}
					}
				}
					}
			}
		}

		/// <summary>
		/// CheckForUniqueKeyConstraintViolations
		///   {So far, this is only for the "name" and "type" columns.}
		///     Since the Status table has no explicit UNIQUE CONSTRAINTS on columns containing
		///     strings or such, the program must check itself and fabricate a "error string"
		///     to populate the table.
		///     
		///     So far, this is the only place a check for this can happen, since the grid is
		///     updating on leaving a cell. Only one cell can be compared per grid leaving,
		///     so a changed TYPE or NAME is checked for a collision with a {type, name}
		///     pair that previously existed in the database.
		/// </summary>
		/// <param name="adsStatus"></param>
		/// <param name="asType"></param>
		/// <param name="asName"></param>
		/// <returns>if there is a collision, the outer loop ( for ) should break.</returns>
		private bool CheckForUniqueKeyConstraintViolations(Status adsStatus, string asType, string asName)
		{
			// i stays -1 unless a matching row is found. Any value of 0 or more means the name and
			// type pair is already used by another row that is not deleted.
			int i = -1;
			int loc;
			foreach (Status.STATUSRow rowstatus in adsStatus.STATUS.Rows)
			{
					// Deleted rows are skipped, so a pair freed by a pending delete can be reused
					// before saving.
					if (rowstatus.RowState != DataRowState.Deleted)
					{
					// Only rows with a positive STATUS_KEY are compared, and the active row is
					// skipped by matching its key, so a row never collides with itself. This needs
					// ultraGrid1.ActiveRow to be set whenever validation runs.
					if ((rowstatus.STATUS_KEY > 0)
						&& 
						(rowstatus.STATUS_KEY.ToString() != ultraGrid1.ActiveRow.Cells[mdsStatus.STATUS.STATUS_KEYColumn.ColumnName].Value.ToString())
						)
							{
							if ((asName == rowstatus.NAME.ToString())
								&& 
								(asType == rowstatus.TYPE.ToString()) 
							)
							{
								i = ultraGrid1.ActiveRow.Index;
							break;
							}
						}
					}
				}
			loc = i;
			if (loc >= 0)
			  return true;
			else
				return false;
			}

			/// <summary>
			/// This method is called when an invalid value is entered into a cell.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			public override void ultraGrid1_Error(object sender, ErrorEventArgs e)
			{
            Logger.Log(101096m);

			// ***Note to future changers:
			// If something other than a text box used, then the error cancel may
			// need to be moved back into the IF conditions so that an out ot
			// range value can be selected from a dropdown list, for example.
			
			// Prevent grid from displaying the exceptions default message box
			e.Cancel = true;

			// Prepare for a potential data error
			DataRowView drv = (DataRowView)ultraGrid1.ActiveRow.ListObject;
			DataRow selectedrow = drv.Row;

			// Display customized error message and generate the error
			if (e.ErrorText.Contains(mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName))
			{
				mError = true;
				selectedrow.SetColumnError(mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName,
					csRequired.Replace("{1}",
						ultraGrid1.DisplayLayout.Bands[0].Columns[mdsStatus.STATUS.DESCRIPTIONColumn.ColumnName].Header
							.Caption.ToString()));
				// Adding rows stays disabled while a cell carries a required-value error.
				AddButton.Enabled = false;
			}
			else if (e.ErrorText.Contains(mdsStatus.STATUS.NAMEColumn.ColumnName))
			{
				mError = true;
				selectedrow.SetColumnError(mdsStatus.STATUS.NAMEColumn.ColumnName,
					csRequired.Replace("{1}",
						ultraGrid1.DisplayLayout.Bands[0].Columns[mdsStatus.STATUS.NAMEColumn.ColumnName].Header
							.Caption.ToString()));
				AddButton.Enabled = false;
			}
			else if (e.ErrorText.Contains(mdsStatus.STATUS.END_POINTColumn.ColumnName))
			{
				mError = true;
				selectedrow.SetColumnError(mdsStatus.STATUS.END_POINTColumn.ColumnName,
					csRequired.Replace("{1}",
						ultraGrid1.DisplayLayout.Bands[0].Columns[mdsStatus.STATUS.END_POINTColumn.ColumnName].Header
							.Caption.ToString()));
				AddButton.Enabled = false;
			}
			else if (e.ErrorText.Contains(mdsStatus.STATUS.TYPEColumn.ColumnName))
			{
				mError = true;
				selectedrow.SetColumnError(mdsStatus.STATUS.TYPEColumn.ColumnName,
					csRequired.Replace("{1}",
						ultraGrid1.DisplayLayout.Bands[0].Columns[mdsStatus.STATUS.TYPEColumn.ColumnName].Header
							.Caption.ToString()));
				AddButton.Enabled = false;
			}
		}

		/// <summary>
		/// Call the GUI intercept object to possibly translate the text
		/// and make it available for other languages in the future
		/// </summary>
		private void ProcStepStatusMaintenance_Layout(object sender, LayoutEventArgs e)
		{
			AddButton.Text             = GUIIntercept.ApplyTranslation(AddButton.Text, true);
			addToolStripMenuItem.Text  = GUIIntercept.ApplyTranslation(addToolStripMenuItem.Text, true);
			DeleteButton.Text          = GUIIntercept.ApplyTranslation(DeleteButton.Text, true);
			deleteToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteToolStripMenuItem.Text, true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            Logger.Log(101101m);

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();

			((System.ComponentModel.ISupportInitialize) (this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.ultraGrid1)).BeginInit();
			this.SuspendLayout();
			//
			// ultraGrid1
			//
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGrid1.DisplayLayout.Appearance = appearance1;
			this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
			appearance2.BackColor = System.Drawing.SystemColors.Window;
			appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance2;
			appearance3.BackColor = System.Drawing.SystemColors.Highlight;
			appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance3;
			this.ultraGrid1.DisplayLayout.Override.AllowColSwapping =
				Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering =
				Infragistics.Win.DefaultableBoolean.True;
			this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance4.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance4;
			appearance5.BorderColor = System.Drawing.Color.Silver;
			appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance5;
			this.ultraGrid1.DisplayLayout.Override.CellClickAction =
				Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
			this.ultraGrid1.DisplayLayout.Override.FilterUIType =
				Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
			appearance6.BackColor = System.Drawing.SystemColors.Control;
			appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance6.BackGradientAlignment =
				Infragistics.Win.GradientAlignment.Element;
			appearance6.BackGradientStyle =
				Infragistics.Win.GradientStyle.Horizontal;
			appearance6.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance6;
			appearance7.TextHAlignAsString =
				"Left";
			this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance7;
			this.ultraGrid1.DisplayLayout.Override.HeaderClickAction =
				Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGrid1.DisplayLayout.Override.HeaderStyle =
				Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance8.BackColor = System.Drawing.SystemColors.Window;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance8;
			this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo =
				Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.CellsOnly;
			appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
			this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			//
			// ProcStepStatusMaintenance
			//
			this.AccessibleName = "Studio.ConfigData.ProcedureStepStatus";
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.DisplayName = "Procedure Step Status";
			this.DisplayNameSingular = "Procedure Step Status";
			this.GroupName = "Config/Data";
			this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.Table;
			this.Name = "ProcStepStatusMaintenance";
			this.Size = new System.Drawing.Size(728, 634);
			this.Load += new System.EventHandler(this.ProcedureStepStatus_Load);
			this.Layout +=
				new System.Windows.Forms.LayoutEventHandler(ProcStepStatusMaintenance_Layout);
			this.Controls.SetChildIndex(this.AddButton, 0);
			this.Controls.SetChildIndex(this.DeleteButton, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			((System.ComponentModel.ISupportInitialize) (this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
