/*
 * Provides a grid editor for study group (RP) codes. On Load it fetches the RP code and coding
 * scheme lookup tables through RISDataStore and binds the RP_CODE table to ultraGrid1. A
 * ColumnChanging handler then checks each proposed value and stores any error on the DataRow,
 * where the grid shows it. InitializeLayout hides the key and timestamp columns, sets captions,
 * and turns the coding scheme, view only and active columns into drop-down lists. Save first
 * applies the required checks to the cell still active, stops when LookupDatasets.IsValid rejects
 * the grid, and otherwise writes the changes, then clears, reloads and rebinds the table.
 */
using System;
using System.Data;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Logging;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.CodeMaintenance
{
  public class RPCodeMaint : CodeMaintenanceBase
  {

    /// <summary>
    /// Typed dataset bound to the grid; Save writes it back and then refills it from the store.
    /// </summary>
    private Velneto.RISr2.Datastore.WebReference.RPCodes mRPCodes = new RPCodes();
    /// <summary>
    /// Coding schemes feed the Coding Scheme drop-down; they must be loaded before the grid lays
    /// out.
    /// </summary>
    private Velneto.RISr2.Datastore.WebReference.CodingScheme mCodingScheme = new Velneto.RISr2.Datastore.WebReference.CodingScheme();
    private Velneto.RISr2.Datastore.WebReference.ProcedureCodes mProcCodes = new ProcedureCodes();
    private Velneto.RISr2.Datastore.WebReference.ProcedurePlan mProcedurePlan = new ProcedurePlan();
    private System.ComponentModel.IContainer components = null;

    public RPCodeMaint()
    {
      Logger.Log(101366, "Load Start: " + DateTime.Today.TimeOfDay);
      InitializeComponent();
      ultraGroupBox1.Text = GUIIntercept.ApplyTranslation("Study group (RP) codes");
    }

    /// <summary>
    /// Builds a new editor instance; its rows are loaded later by the Load handler, not here.
    /// </summary>
    public override ContentAreaBase Open(string fileName)
    {
      return new RPCodeMaint();
    }

    public override void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
    {
      StandardUltraGridLayout.ApplyGridColumnResizeProperties(ultraGrid1, Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn);
      e.Layout.Bands[0].SortedColumns.Clear();
      // The false argument turns descending off, so rows sort A to Z by description.
      e.Layout.Bands[0].SortedColumns.Add(mRPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName, false);

      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.RP_CODE_KEYColumn.ColumnName].Hidden = true;
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.CODING_SCHEME_DESCRIPTIONColumn.ColumnName].Hidden = true;
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.CODEColumn.ColumnName].Header.Caption = "Code";
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName].Header.Caption = "Description";
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.VIEW_ONLYColumn.ColumnName].Header.Caption = "View Only";
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.ACTIVEColumn.ColumnName].Header.Caption = "Active";
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.SORT_ORDERColumn.ColumnName].Header.Caption = "Sort Order";
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.MAX_NUMBER_OF_SPSColumn.ColumnName].Header.Caption = "Max # of SPS";

      Infragistics.Win.BindableValueList mCodingSchemesValueList = new Infragistics.Win.BindableValueList();
      // The view holds only current rows and is sorted by description, so the drop-down lists
      // schemes alphabetically.
      DataView mView = new DataView(mCodingScheme.CODING_SCHEME, "", mCodingScheme.CODING_SCHEME.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
      mCodingSchemesValueList.DataSource = mView;
      mCodingSchemesValueList.DisplayMember = mCodingScheme.CODING_SCHEME.DESCRIPTIONColumn.ColumnName;
      mCodingSchemesValueList.BindingContext = BindingContext;
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName].ValueList = mCodingSchemesValueList;
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName].Header.Caption = "Coding Scheme";
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
      // Takes the first row in table order, not the first row of the sorted view. It needs at
      // least one coding scheme to be loaded, because indexing an empty table throws.
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName].DefaultCellValue = mCodingScheme.CODING_SCHEME[0].CODING_SCHEME_KEY;

      Infragistics.Win.ValueList ultraDDL;
      string key = "YesNoValueList";
      // InitializeLayout can run again when Save rebinds the grid, so the Y/N list is added only
      // once and reused after that.
      if (!e.Layout.ValueLists.Exists(key))
      {
        ultraDDL = e.Layout.ValueLists.Add(key);

        ultraDDL.ValueListItems.Add("Y", "Y");
        ultraDDL.ValueListItems.Add("N", "N");
      }
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.VIEW_ONLYColumn.ColumnName].ValueList = e.Layout.ValueLists[key];
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.VIEW_ONLYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
      // key[0] is the character 'Y', the first letter of the list key, so new rows default View
      // Only to Y.
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.VIEW_ONLYColumn.ColumnName].DefaultCellValue = key[0];
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.ACTIVEColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.ACTIVEColumn.ColumnName].ValueList = e.Layout.ValueLists[key];


      e.Layout.Bands[0].Columns[mRPCodes.RP_CODE.LAST_UPDATEDColumn.ColumnName].Hidden = true;

      StandardUltraGridLayout.PerformColumnAutoResize(ultraGrid1);
      base.ultraGrid1_InitializeLayout(sender, e);
    }


    private void RPCodeMaint_Load(object sender, EventArgs e)
    {
      // Both tables are loaded before LoadRPCodes binds the grid, because the layout handler reads
      // coding scheme row 0.
      RISDataStore.getInstance().loadLookupTable(mRPCodes);
      RISDataStore.getInstance().loadLookupTable(mCodingScheme);
      LoadRPCodes();
      Logger.Log(101367, "Load End: " + DateTime.Today.TimeOfDay);

    }

    private void LoadRPCodes()
    {
      // Every proposed cell value passes through ValidateDataRowCell before the DataTable accepts
      // it.
      mRPCodes.RP_CODE.ColumnChanging += new DataColumnChangeEventHandler(RP_CODE_ColumnChanging);
      ultraGrid1.DataSource = mRPCodes.RP_CODE;

      // Activating the first row gives ActiveRow a value; the uniqueness check and the cell
      // handlers read ActiveRow.
      if (ultraGrid1.Rows.Count > 0)
      {
        ultraGrid1.Rows[0].Selected = true;
        ultraGrid1.Rows[0].Activate();
      }
    }

    private void RP_CODE_ColumnChanging(object sender, DataColumnChangeEventArgs e)
    {
      // ignore change notifications caused by AddRow
      if (!mAdding)
      {
        this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
      }
    }

    /// <summary>
    /// Errors go onto the row with SetColumnError, and an empty string clears them. A DBNull value
    /// turns into "" here, so an empty cell counts as blank. Columns not matched below are not
    /// checked, but FireDataChange still runs for them.
    /// </summary>
    private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
    {
      string proposedString = value.ToString();
      // Code is required, may be at most 40 characters, and must be unique together with the row's
      // coding scheme. For example, a 41-character code gets the length error.
      if (column.ColumnName == mRPCodes.RP_CODE.CODEColumn.ColumnName)
      {
        if(proposedString.Length == 0)
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("Is Required", true));
        }
        else if(proposedString.Length > 40)
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("Must be 40 or less characters in length.", true));
        }
        else
        {
          // Clear any errors from other fields as well.
          row.SetColumnError(column, "");
          // The code and scheme are checked as a pair, so a valid code also clears a duplicate
          // error left on the scheme. Add is re-enabled because BeforeCellDeactivate turns it off
          // when Code is blank.
          row.SetColumnError(mRPCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName, "");
          AddButton.Enabled = true;
          addToolStripMenuItem.Enabled = true;
          
          // The proposed code has not reached the row yet, so it is passed in along with the row's
          // current scheme.
          if (CheckForUniqueKeyConstraintViolations(mRPCodes, proposedString, row[mRPCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName].ToString()))
          {
            row.SetColumnError(column, GUIIntercept.ApplyTranslation("This Code and Coding Scheme combination already exists.", true));
          }
        }
      }
      else if (column.ColumnName == mRPCodes.RP_CODE.CODING_SCHEME_KEYColumn.ColumnName)
      {
        // Clear any errors from other fields as well.
        row.SetColumnError(column, "");
        row.SetColumnError(mRPCodes.RP_CODE.CODEColumn.ColumnName, "");
        // Checks the mirror case: the row's current code paired with the proposed scheme.
        if (CheckForUniqueKeyConstraintViolations(mRPCodes, row[mRPCodes.RP_CODE.CODEColumn.ColumnName].ToString(), proposedString))
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("This Code and Coding Scheme combination already exists.", true));
        }
      }
      else if (column.ColumnName == mRPCodes.RP_CODE.SORT_ORDERColumn.ColumnName)
      {
        // Sort Order may be blank. Otherwise it must parse as a decimal of 0 or more, so "2.5"
        // passes, "-1" gets "Must be 0 or higher" and "abc" gets "Must be a valid number".
        decimal tempSortOrder = Decimal.Zero;
        if (proposedString.Length == 0)
        {
          row.SetColumnError(column, "");
        }
        else if (!decimal.TryParse(proposedString, out tempSortOrder))
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("Must be a valid number.", true));
        }
        else if (decimal.TryParse(proposedString, out tempSortOrder))
        {
          if (tempSortOrder < 0)
          {
            row.SetColumnError(column, GUIIntercept.ApplyTranslation("Must be 0 or higher.", true));
          }
          else
          {
            row.SetColumnError(column, "");
          }
        }
      }
      else if (column.ColumnName == mRPCodes.RP_CODE.MAX_NUMBER_OF_SPSColumn.ColumnName)
      {
        decimal maxNumb = Decimal.Zero;
        // The value must be exactly one character. A single character parses only when it is a
        // digit, so 0 to 9 pass, "12" fails on length and a blank fails too.
        if (proposedString.Length != 1)
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("Must be a single digit.", true));
        }
        else if (!decimal.TryParse(proposedString, out maxNumb))
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("Must be a valid number.", true));
        }
        else if (decimal.TryParse(proposedString, out maxNumb))
        {
          if (maxNumb < 0)
          {
            row.SetColumnError(column, GUIIntercept.ApplyTranslation("Must be 0 or higher.", true));
          }
          else
          {
            row.SetColumnError(column, "");
          }
        }

      }
      else if (column.ColumnName == mRPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName)
      {
        // Description is required and may be at most 200 characters.
        if (proposedString.Length == 0)
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("Is Required", true));
        }
        else if (proposedString.Length > 200)
        {
          row.SetColumnError(column, GUIIntercept.ApplyTranslation("Must be 200 or less characters in length.", true));
        }
        else
        {
          row.SetColumnError(column, "");
        }
      }
      FireDataChange();
    }

    /// <summary>
    /// Scans the rows that are not deleted and skips the one whose key matches the grid's active
    /// row, so this assumes the row being edited is the active row. Codes are compared without
    /// regard to case and scheme keys as exact strings. For example, "ct" matches an existing "CT"
    /// in the same scheme and returns true at the first match.
    /// </summary>
    private bool CheckForUniqueKeyConstraintViolations(RPCodes dsRPCodes, string sCode, string sCodeScheme)
    {
      int iRow = -1;

      foreach (RPCodes.RP_CODERow row in dsRPCodes.RP_CODE)
      {
        if (row.RowState != DataRowState.Deleted)
        {
          if (row.RP_CODE_KEY.ToString() != ultraGrid1.ActiveRow.Cells[mRPCodes.RP_CODE.RP_CODE_KEYColumn.ColumnName].Value.ToString())
          {
            if ((sCode.ToUpper() == row.CODE.ToString().ToUpper()) && (sCodeScheme == row.CODING_SCHEME_KEY.ToString()))
            {
              iRow = ultraGrid1.ActiveRow.Index;
              break;
            }
          }
        }
      }

      if (iRow > -1) return true;
      else return false;
    }

    public override bool Save()
    {
      Logger.Log(101368);
      // Runs the blank Code and Description check on the cell still being edited; that handler
      // does not read its arguments, so nulls are passed.
      ultraGrid1_BeforeCellDeactivate(null, null);

      if (!LookupDatasets.IsValid(ultraGrid1))
      {
        return false;
      }
      else
      {
        // After the update the table is cleared and reloaded, so the grid shows what the store
        // holds; LoadRPCodes then rebinds and reselects the first row.
        RISDataStore.getInstance().updateLookupTable(mRPCodes);
        mRPCodes.Clear();
        RISDataStore.getInstance().loadLookupTable(mRPCodes);
        LoadRPCodes();
        AddButton.Enabled = true;
        addToolStripMenuItem.Enabled = true;
        return true;
      }
    }

    /// <summary>
    /// Translates the grid's data error text into a column error. Text mentioning System.Decimal is
    /// always put on Sort Order, whichever cell raised it; a failed value update goes on the active
    /// cell.
    /// </summary>
    public override void ultraGrid1_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
    {
      DataRowView row = (DataRowView)ultraGrid1.ActiveRow.ListObject;
      DataRow curRow = row.Row;
      if (e.ErrorText.Contains("System.Decimal"))
      {
        curRow.SetColumnError(mRPCodes.RP_CODE.SORT_ORDERColumn.ColumnName, GUIIntercept.ApplyTranslation("Must be a number.", true));
      }
      else if (e.ErrorText.Contains("Unable to update the data value"))
      {
        curRow.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "Value is not valid.");
      }
      base.ultraGrid1_Error(sender, e);
    }

    /// <summary>
    /// On leaving a blank Code or Description cell, sets Is Required and turns off both Add
    /// controls until a valid Code or a Save turns them on again. Otherwise, if the base class has
    /// set mError, it clears the Sort Order error and resets the flag.
    /// </summary>
    public override void ultraGrid1_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (ultraGrid1.ActiveRow == null)
        return;
      DataRowView viewRow = (DataRowView)ultraGrid1.ActiveRow.ListObject;
      if (viewRow != null)
      {
        DataRow row = viewRow.Row;
        if (ultraGrid1.ActiveCell == null)
          return;
        string columnName = ultraGrid1.ActiveCell.Column.ToString();
        if (columnName == mRPCodes.RP_CODE.CODEColumn.ColumnName && row[columnName].ToString().Equals(""))
        {
          row.SetColumnError(columnName, GUIIntercept.ApplyTranslation("Is Required", true));
          AddButton.Enabled = false;
          addToolStripMenuItem.Enabled = false;
        }
        else if (columnName == mRPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName && row[columnName].ToString().Equals(""))
        {
          row.SetColumnError(columnName, GUIIntercept.ApplyTranslation("Is Required", true));
          AddButton.Enabled = false;
          addToolStripMenuItem.Enabled = false;
        }
        else if (this.mError)
        {
          row.SetColumnError(mRPCodes.RP_CODE.SORT_ORDERColumn.ColumnName, "");
          this.FireDataChange();
          this.mError = false;
        }
      }
    }

    /// <summary>
    /// Runs on every layout pass and passes each button and menu caption through the translation
    /// service.
    /// </summary>
    private void RPCodeMaint_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
    {
      AddButton.Text = GUIIntercept.ApplyTranslation(AddButton.Text, true);
      addToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(addToolStripMenuItem.Text, true);
      DeleteButton.Text = GUIIntercept.ApplyTranslation(DeleteButton.Text, true);
      deleteToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteToolStripMenuItem.Text, true);
    }

    /// <summary>
    /// Clears the edited cell's error as the user types; ColumnChanging sets it again when the
    /// value is committed. The tab is marked as changed only while the table has pending changes.
    /// </summary>
    private void ultraGrid1_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      DataRowView viewRow = (DataRowView)ultraGrid1.ActiveRow.ListObject;
      if (viewRow != null)
      {
        DataRow row = viewRow.Row;
        row.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "");
      }
      if (((DataTable)(ultraGrid1.DataSource)).GetChanges() != null)
      {
        Forms.MainShell.FindInstance(this).MarkChangeOnSelectedTab();
      }
    }

    /// <summary>
    /// A cancelled edit drops the error on that cell, since the old value is restored.
    /// </summary>
    private void ultraGrid1_AfterCellCancelUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      DataRowView viewRow = (DataRowView)ultraGrid1.ActiveRow.ListObject;
      if (viewRow != null)
      {
        DataRow row = viewRow.Row;
        row.SetColumnError(ultraGrid1.ActiveCell.Column.Index, "");
      }
    }


    /// <summary>
    /// Logs the teardown, then disposes the designer components before the base class cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      Velneto.RISr2.Logging.Logger.Log(101375);
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    
    /// <summary>
    /// Designer setup for grid appearance, the filter row and single-row selection.
    /// SupportDataErrorInfo RowsAndCells lets the errors set through SetColumnError show in the
    /// grid. It also wires the Load, Layout, CellChange and AfterCellCancelUpdate handlers.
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

      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
      this.ultraGroupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
      this.SuspendLayout();
        
      // ultraGrid1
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
      this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
      this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance4.BackColor = System.Drawing.SystemColors.Window;
      this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance4;
      appearance5.BorderColor = System.Drawing.Color.Silver;
      appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance5;
      this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
      this.ultraGrid1.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
      appearance6.BackColor = System.Drawing.SystemColors.Control;
      appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance6.BorderColor = System.Drawing.SystemColors.Window;
      this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance6;
      appearance7.TextHAlignAsString = "Left";
      this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance7;
      this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance8.BackColor = System.Drawing.SystemColors.Window;
      appearance8.BorderColor = System.Drawing.Color.Silver;
      this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance8;
      this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
      this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
      this.ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
      appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
      this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraGrid1.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_CellChange);
      this.ultraGrid1.AfterCellCancelUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_AfterCellCancelUpdate);
        
      // RPCodeMaint
      this.AccessibleName = "Studio.ProcedureStudyMap.RPCodes";
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.DisplayIndex = 300;
      this.DisplayName = "Study Group (RP) codes";
      this.DisplayNameSingular = "Study Group (RP) code";
      this.GroupName = "Procedure/Study map";
      this.IconImage = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.RPMap;
      this.Name = "RPCodeMaint";
      this.Size = new System.Drawing.Size(713, 515);
      this.Load += new System.EventHandler(this.RPCodeMaint_Load);
      this.Layout += new System.Windows.Forms.LayoutEventHandler(this.RPCodeMaint_Layout);
        
      this.Controls.SetChildIndex(AddButton, 0);
      this.Controls.SetChildIndex(DeleteButton, 0);
      this.Controls.SetChildIndex(ultraGroupBox1, 0);
        
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
      this.ultraGroupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
