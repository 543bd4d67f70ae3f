using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.r2Common.Controls.Grids;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Datastore.DSDetails;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.UI.Utils;
using ContextMenu=System.Windows.Forms.ContextMenu;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.StudySeries
{
    using StudySeries = Velneto.RISr2.Datastore.WebReference.StudySeries;
    using RPCodes = Velneto.RISr2.Datastore.WebReference.RPCodes;
    using SPSCodes = Velneto.RISr2.Datastore.WebReference.SPSCodes;
    using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

    /// <summary>
    /// 
    /// Summary description for StudySeriesScreen.
    /// 
    /// 
    ///		SERIES		1              * STUDY_SERIES 
    /// 
    ///		STUDIES	1	*	-	_STUDY_SERIES_ITEM 
    ///			1	*	-	STUDY_SERIES 
    ///			1	*	-	SPS_CODE 
    ///			1	*	+	STUDY_SERIES_ITEM 
    ///			1	*	-	RP_CODE 
    /// </summary>
    public class StudySeriesScreen : ContentAreaBase
    {
        private const int s_DAY_COL_INDEX = 2;

        /// <summary>
        /// These are the grid positions of the pause columns.
        /// </summary>
        private const int m_COLUMN_INDEX__START_PAUSE_MAX = 5;

        /// <summary>
        /// Grid column indices of the minimum (4) and maximum (5) pause columns.
        /// ugridSeriesMembers_AfterCellUpdate and ugridSeriesMembers_CellChange compare these with
        /// Column.Index, and handlePauseColumnCellValueChange computes the same 4 and 5 on its own.
        /// They stay correct only while the bound STUDY_SERIES_ITEM table keeps its columns in this
        /// order.
        /// </summary>
        private const int m_COLUMN_INDEX__START_PAUSE_MIN = 4;

        /// <summary>
        /// Operator text for filter expressions, kept with s_EQUALS and s_AND so that filters are
        /// built from shared pieces.
        /// </summary>
        private static readonly string s_NOT_EQUAL = " <> ";

        /// <summary>
        /// Header caption of the series grid's ACTIVE check-box column, set in initSeriesGrid.
        /// </summary>
        private static readonly string s_ACTIVE = "Active";

        /// <summary>
        /// Header caption of the series grid's REPORT_TOGETHER check-box column.
        /// </summary>
        private static readonly string s_REPORT_TOGETHER = "Report together";
        /// <summary>
        /// Joins two conditions in a DataView.RowFilter, e.g. "STUDY_SERIES_KEY = 7 AND
        /// SPS_CODE_KEY = 42" in studyIsInTheSelectedSeries.
        /// </summary>
        private static readonly string s_AND = " AND ";

        /// <summary>
        /// Text passed with Debug.Assert in the catch blocks. The asserted condition ex != null
        /// holds inside any catch clause, so the assertion only gives a place to inspect the
        /// exception while debugging.
        /// </summary>
        private static readonly string s_ASSERTION_EXPRESSION = "null != ex";

        /// <summary>
        /// Local static constants - these could be externalized.
        /// </summary>
        private static readonly int s_GRID_COLUMN_POSITION__SERIES_MEMBER_CONCAT_COLUMN = 2;

        /// <summary>
        /// Separator in the member grid's display column, e.g. SPS key 42 with description "Chest
        /// PA" is shown as "42 - Chest PA".
        /// </summary>
        private static readonly string s_DASH_WITH_WHITESPACE = " - ";

        /// <summary>
        /// Title used for the error and duplicate-name message boxes. Some handlers pass the same
        /// literal directly instead of this field.
        /// </summary>
        private static readonly string s_DEFAULT__MSGBOX_TITLE = "Vue RIS";

        /// <summary>
        /// No initializer, so as a static readonly decimal this is 0. getNewSeriesModelMembersRow
        /// gives each new member this maximum together with a minimum of 0.
        /// </summary>
        private static readonly decimal s_DEFAULT__START_PAUSE_MAX;

        /// <summary>
        /// Default minimum pause, and also the lower bound in handlePauseColumnCellValueChange: a
        /// parsed value below it is treated as invalid and the cell falls back to this value.
        /// </summary>
        private static readonly int s_DEFAULT__START_PAUSE_MIN = 0;

        /// <summary>
        /// Name given to new series. ugridSeries_AfterRowActivate searches for series carrying this
        /// name and disables New while any exists, so a fresh series has to be named before the
        /// next one can be added.
        /// </summary>
        private static readonly string s_DEFAULT__NEW_SERIES_NAME = "";

        /// <summary>
        /// Description given to series built by getNewSeriesModelRow.
        /// </summary>
        private static readonly string s_DEFAULT__NEW_SERIES_DESCR = "";

        private static readonly int s_DEFAULT__RP_CODE_KEY = 9001;

        /// <summary>
        /// Step of the pause spin buttons: Next turns 30 into 40, Previous turns 30 into 20.
        /// </summary>
        private static readonly int s_DEFAULT__PAUSE_SPINNER_INCREMENT = 10;

        /// <summary>
        /// Floor of the Previous spin button and the value written when the editor's content cannot
        /// be read as an integer.
        /// </summary>
        private static readonly int s_DEFAULT__PAUSE_SPINNER_VALUE = 0;

        /// <summary>
        /// Used as a header caption and also as the SPS_CODE column name that
        /// loadGridlWithSeriesMembers reads descriptions from, so that lookup depends on the column
        /// carrying exactly this name.
        /// </summary>
        private static readonly string s_DESCR = "Description";

        /// <summary>
        /// Equality operator for filter and Select expressions, e.g. key column name + " = " + 7
        /// gives "STUDY_SERIES_KEY = 7".
        /// </summary>
        private static readonly string s_EQUALS = " = ";

        #region const

        /// <summary>
        /// Useful for tightened code.
        /// </summary>
        private static readonly int s_INDEX__FIRST_ROW = 0;

        /// <summary>
        /// Shown by the move, drag and remove-menu handlers when AllowSeriesStudyModification
        /// refuses a change to the members of a series.
        /// </summary>
        private static readonly string s_ERROR_MODIFY_SAVED_INUSE_STUDIES =
            "You are not able to modify saved studies for a series that is in use.";

        private static readonly string s_ERROR_MODIFY_SAVED_INUSE_SERIES =
            "You are not able to modify saved series that are in use.";

        /// <summary>
        /// Header caption of the series grid's NAME column.
        /// </summary>
        private static readonly string s_NAME = "Name";

        /// <summary>
        /// Series grid column header names.
        /// Series grid column member names.
        /// </summary>
        private static readonly string s_HEADER__EXCLUDE_WEEKENDS = "Schedule on\r\nNormal\r\nWorkdays\r\nOnly";

        /// <summary>
        /// The embedded line breaks spread the caption over several header lines; the member grid
        /// reserves s_HEADER_LINES__SERIES_MEMBERS_GRID lines for headers.
        /// </summary>
        private static readonly string s_HEADER__SERIES_MEMBER_CONCAT_COLUMN = "Study:\r\nCode and\r\nDescription";

        /// <summary>
        /// Series member grid column names.
        /// </summary>
        private static readonly string s_HEADER__SPS_KEY = "Procedure\r\nCode";

        /// <summary>
        /// Series member grid column member names.
        /// </summary>
        private static readonly string s_HEADER__RP_CODE = "Study Group";

        /// <summary>
        /// Caption of the maximum-pause column; the line breaks stack it in the tall header.
        /// </summary>
        private static readonly string s_HEADER__START_PAUSE_MAX = "Max Minutes\r\nafter start of first\r\nin series";

        /// <summary>
        /// Caption of the minimum-pause column, stacked the same way as the maximum caption.
        /// </summary>
        private static readonly string s_HEADER__START_PAUSE_MIN = "Min Minutes\r\nafter start of first\r\nin series";

        /// <summary>
        /// Four header lines, enough for the four-line captions such as s_HEADER__EXCLUDE_WEEKENDS.
        /// </summary>
        private static readonly int s_HEADER_LINES__SERIES_MEMBERS_GRID = 4;

        /// <summary>
        /// Starting widths for the narrow member-grid columns; initSeriesMemberGrid sets them
        /// before StandardUltraGridLayout.PerformColumnAutoResize adjusts the layout.
        /// </summary>
        private static readonly int s_HEADER_WIDTH__EXCLUDE_WEEKENDS = 25;

        /// <summary>
        /// Starting width of the member grid's code-and-description column, set in
        /// initSeriesMembersGridConcatenatedColumn.
        /// </summary>
        private static readonly int s_HEADER_WIDTH__SERIES_MEMBER_CONCAT_COLUMN = 240;

        private static readonly int s_HEADER_WIDTH__START_PAUSE_MAX = 25;

        private static readonly int s_HEADER_WIDTH__START_PAUSE_MIN = 25;

        /// <summary>
        /// Member names.
        /// </summary>
        private static readonly string s_TITLE_PREFIX__SERIES_MEMBERS_GROUPBOX =
            GUIIntercept.ApplyTranslation("Editing series: ", true);

        #endregion

        #region const

        /// <summary>
        /// Message handed to Debug.Assert together with s_ASSERTION_EXPRESSION in the catch blocks.
        /// </summary>
        private static readonly string s_MSG__ASSERTION =
            "This assertion avoids 'variable declared but never used' warnings at compile time, is discarded in Release builds and allows debug-time inspection of the exception; in future, the build may 'fail on warnings'.";

        private static readonly string s_MSG__SERIES_DELETION_FAILURE =
            "There are no eries selected for removal, please select a Series";

        private static readonly string s_MSG__SERIES_DELETION_FAILURE_TITLE = "Removal failure";

        /// <summary>
        /// First half of the delete prompt. deleteSeriesSelectedInGrid puts "{0}" between this and
        /// the second half, translates the template, then fills in the series name, e.g. "You are
        /// about to remove a Series (Knee MR), are you sure you want to continue?".
        /// </summary>
        private static readonly string s_MSG__SERIES_DELETION_CONFIRMATION = "You are about to remove a Series (";

        private static readonly string s_MSG__SERIES_DELETION_CONFIRMATION_PART_DEUX =
            "), are you sure you want to continue?";

        /// <summary>
        /// Title of the delete prompt, translated at the moment the dialog is shown.
        /// </summary>
        private static readonly string s_MSG__SERIES_DELETION_CONFIRMATION_TITLE = "Removal confirmation";


        /// <summary>
        /// Set as the column error on a duplicate NAME cell and then matched by exact text in
        /// duplicateSeriesNameExists and validateNameColumnValueInSeriesDataSet. Other errors on
        /// the name column therefore do not count as duplicates and are not cleared by those
        /// methods.
        /// </summary>
        private static readonly string s_MSG__SERIES_NAME_UNIQUENESS_CONSTRAINT_VIOLATION = "Duplicate Name NOT allowed.";

        /// <summary>
        /// Text shown to the user by duplicateSeriesNameExists, which also blocks Save.
        /// </summary>
        private static readonly string s_MSG__SERIES_NAME_UNIQUENESS_CONSTRAINT_VIOLATION_USER =
            "Please resolve duplicate Series names before proceeding.";

        /// <summary>
        /// Column error put on a maximum pause that would fall below the minimum;
        /// clearPauseColumnErrors removes only errors whose text matches this or the minimum
        /// message.
        /// </summary>
        private static readonly string s_MSG__SERIES_MEMBERS_PAUSE_MAX_CONSTRAINT_VIOLATION =
            "Pause (Max) CANNOT be less than Pause (Min).";

        /// <summary>
        /// Column error put on a minimum pause that would rise above the maximum.
        /// </summary>
        private static readonly string s_MSG__SERIES_MEMBERS_PAUSE_MIN_CONSTRAINT_VIOLATION =
            "Pause (Min) CANNOT be greater than Pause (Max).";

        private static readonly string s_MSG__SERIES_NAME_LENGTH_VIOLATION =
            "Name MUST be less than " + s_MSG__SERIES_NAME_UNIQUENESS_CONSTRAINT_VIOLATION + 1 + " characters long.";
        /// <summary>
        /// Literal column name used to read each member's study key and to look the study up in
        /// dtStudies, so both tables must name their study key column this way.
        /// </summary>
        private static readonly string s_NAME_OF_SPS_CODE_KEY_COLUMN = "SPS_CODE_KEY";
        /// <summary>
        /// Name of an extra string column that is added in memory to STUDY_SERIES_ITEM to hold the
        /// "key - description" text shown in the member grid.
        /// </summary>
        private static readonly string s_SERIES_MEMBER_CONCAT_COLUMN_NAME = "Study Code and Description";

        /// <summary>
        /// Wraps values in filter expressions, e.g. "SPS_CODE_KEY = '42'".
        /// </summary>
        private static readonly string s_SINGLE_QUOTE = "'";

        /// <summary>
        /// Prefix of the error dialog raised when adding, removing or moving members throws; the
        /// exception message is appended after a blank line.
        /// </summary>
        private static readonly string s_MSG__STUDY_DRAG_DROP_EXCEPTION = "A Series must be selected before adding a Study";

        private static readonly string s_SYSTEM_STRING = "System.String";

        /// <summary>
        /// Separator that getValueMinusFormattingChars splits on, e.g. "45_" becomes "45".
        /// </summary>
        private static readonly char s_UNDERSCORE = '_';

        /// <summary>
        /// Flag value written to ACTIVE on new series and to ONLY_ON_NORMAL_WORK_DAY on new
        /// members.
        /// </summary>
        public static readonly string s_YES = "Y";

        #endregion const

        /// <summary>
        /// Empty instance whose only job here is to supply DataSetName; StudySeriesScreen_Load
        /// replaces it with the data store's loaded RP code lookup, which feeds the study group
        /// drop-down and the last fallback of StudyRPKey.
        /// </summary>
        private RPCodes _RPCodesDS = new RPCodes();
        /// <summary>
        /// Replaced the same way in StudySeriesScreen_Load; StudyRPKey reads its RP_PLAN table to
        /// pick a new member's study group.
        /// </summary>
        private ProcedurePlan _PPlanDS = new ProcedurePlan();

        /// <summary>
        /// 
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.StudySeries dsSeries = null;

        /// <summary>
        /// 
        /// </summary>
        private SPSCodes dsStudies = null;

        /// <summary>
        /// View bound to ugridSeriesMembers. Its RowFilter, set to the active series key in
        /// loadGridlWithSeriesMembers, decides which members the grid shows; when no series key is
        /// found the previous filter stays in place.
        /// </summary>
        private DataView dvuSeriesMembersGrid;

        /// <summary>
        /// Separate view over dtStudies so that grid filtering and sorting do not touch the table's
        /// DefaultView.
        /// </summary>
        private DataView dvuStudiesGrid;

        /// <summary>
        /// Column names read from the typed dataset in connectToDatabaseAndSetupMetadata and used
        /// for grid column lookups and filter strings; they are null until StudySeriesScreen_Load
        /// has run.
        /// </summary>
        private string dsSeries_KeyColumn_Name = null;
        private string dsSeries_NameColumn_Name = null;
        private string dsSeries_DescrColumn_Name = null;
        private string dsSeries_ActiveColumn_Name = null;
        private string dsSeries_ReportTogetherColumn_Name = null;
        private string dsSeries_LastUpdatedColumn_Name = null;

        /// <summary>
        /// STUDY_SERIES_ITEM column names, cached by the same method and used by the member grid,
        /// the validators and the sequencing code.
        /// </summary>
        private string dsSeriesMembers_KeyColumn_Name = null;
        private string dsSeriesMembers_SequenceNumberColumn_Name = null;
        private string dsSeriesMembers_RPCodeColumn_Name = null;
        private string dsSeriesMembers_StudyCodeColumn_Name = null;
        private string dsSeriesMembers_MinPauseColumn_Name = null;
        private string dsSeriesMembers_MaxPauseColumn_Name = null;
        private string dsSeriesMembers_WeekdaysOnlyColumn_Name = null;
        private string dsSeriesMembers_LastUpdatedColumn_Name = null;

        /// <summary>
        /// SPS_CODE column names, mostly used by initStudiesGrid to hide or caption columns.
        /// </summary>
        private string dsStudy_KeyColumn_Name = null;
        private string dsStudy_CodeColumn_Name = null;
        private string dsStudy_DescriptionColumn_Name = null;
        private string dsStudy_DurationColumn_Name = null;
        private string dsStudy_ContraIndicationColumn_Name = null;
        private string dsStudy_ActiveColumn_Name = null;
        private string dsStudy_BodyPartColumn_Name = null;
        private string dsStudy_LateralityColumn_Name = null;
        private string dsStudy_CodingSchemeKeyColumn_Name = null;
        private string dsStudy_CodingSchemeDescrColumn_Name = null;
        private string dsStudy_DocTogGroupKeyColumn_Name = null;
        private string dsStudy_LastUpdatedColumn_Name = null;

        /// <summary>
        /// 
        /// </summary>
        private StudySeries.STUDY_SERIESDataTable dtSeries = null;

        /// <summary>
        /// 
        /// </summary>
        private StudySeries.STUDY_SERIES_ITEMDataTable dtSeriesMembers = null;

        /// <summary>
        /// The SPS_CODE table that backs the studies grid and supplies descriptions for the member
        /// display column.
        /// </summary>
        private SPSCodes.SPS_CODEDataTable dtStudies = null;

        /// <summary>
        /// One calculator drop-down serves as the editor for both the minimum and the maximum pause
        /// column; initGridEditors adds a spin button to it.
        /// </summary>
        private UltraCalculatorDropDown calcEd_SeriesMembersGrid_PauseColumn;

        /// <summary>
        /// Spin button added to the calculator editor; its clicks arrive in
        /// calc_EdSeriesMembersGrid_PauseColumn_EditorSpinButtonClick.
        /// </summary>
        private SpinEditorButton spinEdBtn_SeriesMembersGrid_PauseColumnCalculatorEditor;

        #region Vue RIS Studio component member data

        /// <summary>
        /// 
        /// Methods.
        /// 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.Misc.UltraGroupBox gbxStudySeries;
        private Infragistics.Win.Misc.UltraGroupBox gbxSeriesMembers;
        private Infragistics.Win.Misc.UltraGroupBox gbxAllStudies;
        private System.Windows.Forms.GroupBox gbxSeriesMembersAndStudies;
        private System.Windows.Forms.Panel panelSeriesMembersAndStudies;

        private Infragistics.Win.UltraWinGrid.UltraGrid ugridStudies;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugridSeries;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugridSeriesMembers;

        #region Context Menu

        private ContextMenuStrip cntxtMenu_ugridSeries;
        private ContextMenuStrip cntxtMenu_ugridSeriesMembers;
        private ContextMenuStrip cntxtMenu_ugridStudies;

        #endregion

        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem cntxtMenuItem_NewSeries;
        private ToolStripMenuItem cntxtMenuItem_DeleteSeries;
        private ToolStripMenuItem cntxtMenuItem_RemoveSeriesMember;
        private ToolStripMenuItem cntxtMenuItem_AddStudyToSeries;
        private System.Windows.Forms.Button btnAddStudy;
        private System.Windows.Forms.Button btnRemoveStudy;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private Button btnDeleteSeries;
        private Button btnNewSeries;
        private System.Windows.Forms.SplitContainer SeriesSplitter;
        private System.Windows.Forms.SplitContainer StudySplitter;
        private CheckBox chkDisplayinActive;
        private ToolStripMenuItem cloneToolStripMenuItem;
        private Button button1;

        #endregion

        #region RIS Studio framework design time constructor

        #region RIS Studio framework design time constructor helper methods

        #endregion

        #endregion

        #region ContentAreaBase interface

        #region ContentAreaBase interface helper methods

        /// <summary>
        /// Builds the designer controls and hides the screen from the solution explorer. Data is
        /// loaded later, in StudySeriesScreen_Load.
        /// </summary>
        public StudySeriesScreen()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Does not show in the Studio solution explorer.
            //
            ShowInSolutionExplorer = false;

            // All three grids route MouseDown here so that a right click selects the row under the
            // cursor before its context menu acts on the selection. The series grid also keeps the
            // designer's ugridSeries_MouseDown handler, and both run.
            ugridSeries.MouseDown += ugridSeries_MouseClick;
            ugridSeriesMembers.MouseDown += ugridSeries_MouseClick;
            ugridStudies.MouseDown += ugridSeries_MouseClick;
        }

        /// <summary>
        /// Shared by all three grids despite the name; sender identifies the grid. Only the right
        /// button is handled: the grid gets focus, the click point is hit-tested to a UI element
        /// and its row, and that row becomes both the active row and the only selected one. Any
        /// exception from the hit test is caught and ignored, leaving the selection as it was.
        /// </summary>
        private void ugridSeries_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    //get the grid the mouse click
                    UltraGrid rGrid = (UltraGrid) sender;
                    //first lets highlight the grid that the click was in
                    rGrid.Focus();
                    // Get the element at the point where the user right clicked.
                    // 
                    Infragistics.Win.UIElement uiElement = rGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));

                    // Get the row.
                    //
                    UltraGridRow ugRow = (UltraGridRow) uiElement.GetContext(typeof(UltraGridRow));

                    // A click on a header or on empty space yields no row, and the selection is
                    // left unchanged.
                    if (ugRow != null)
                    {
                        // The selection is cleared before activating and adding the row, so the
                        // clicked row ends up the single selected row.
                        rGrid.Selected.Rows.Clear();
                        ugRow.Activate();
                        rGrid.Selected.Rows.Add(ugRow);
                    }
                }

                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Loads Series and SPSCodes.
        /// </summary>
        private void connectToDatabaseAndSetupMetadata()
        {
            // Sets up STUDY_SERIES data (from database, to data set)
            //
            dsSeries = new StudySeries();

            if (null != dsSeries)
            {
                // Fills both series tables from the data store in one call.
                RISDataStore.getInstance().loadLookupTable(dsSeries);

                // Constraints stay enforced, so rows that break keys or relations throw as soon as
                // they are added or edited rather than at save time.
                dtSeries = dsSeries.STUDY_SERIES;

                ((DataTable) dtSeries).DataSet.EnforceConstraints = true;

                // Has to run right after loading and before the grid is bound, so that only the
                // newest version of each series name ever reaches the grid.
                RemovePreviousVersions();

                // STUDY_SERIES naming conventions.
                //
                dsSeries_KeyColumn_Name = dsSeries.STUDY_SERIES.STUDY_SERIES_KEYColumn.ColumnName;
                // Column names come from the typed dataset so that later filters and grid lookups
                // do not repeat literal names.
                dsSeries_NameColumn_Name = dsSeries.STUDY_SERIES.NAMEColumn.ColumnName;
                dsSeries_DescrColumn_Name = dsSeries.STUDY_SERIES.DESCRIPTIONColumn.ColumnName;
                dsSeries_ActiveColumn_Name = dsSeries.STUDY_SERIES.ACTIVEColumn.ColumnName;
                dsSeries_ReportTogetherColumn_Name = dsSeries.STUDY_SERIES.REPORT_TOGETHERColumn.ColumnName;
                dsSeries_LastUpdatedColumn_Name = dsSeries.STUDY_SERIES.LAST_UPDATEDColumn.ColumnName;

                // The members table lives in the same dataset as the series table, so one update
                // call saves both.
                dtSeriesMembers = dsSeries.STUDY_SERIES_ITEM;

                // STUDY_SERIES_ITEM naming conventions.
                //
                dsSeriesMembers_KeyColumn_Name = dsSeries.STUDY_SERIES_ITEM.STUDY_SERIES_ITEM_KEYColumn.ColumnName;
                dsSeriesMembers_SequenceNumberColumn_Name = dsSeries.STUDY_SERIES_ITEM.SEQUENCE_IDColumn.ColumnName;
                dsSeriesMembers_RPCodeColumn_Name = dsSeries.STUDY_SERIES_ITEM.RP_CODE_KEYColumn.ColumnName;
                dsSeriesMembers_StudyCodeColumn_Name = dsSeries.STUDY_SERIES_ITEM.SPS_CODE_KEYColumn.ColumnName;
                dsSeriesMembers_MinPauseColumn_Name = dsSeries.STUDY_SERIES_ITEM.MINIMUM_MINUTES_BEFOREColumn.ColumnName;
                dsSeriesMembers_MaxPauseColumn_Name = dsSeries.STUDY_SERIES_ITEM.MAXIMUM_MINUTES_AFTERColumn.ColumnName;
                dsSeriesMembers_WeekdaysOnlyColumn_Name =
                    dsSeries.STUDY_SERIES_ITEM.ONLY_ON_NORMAL_WORK_DAYColumn.ColumnName;
                dsSeriesMembers_LastUpdatedColumn_Name = dsSeries.STUDY_SERIES_ITEM.LAST_UPDATEDColumn.ColumnName;
            }

            // Sets up SPS_CODE data (from database, to data set)
            //
            dsStudies = new SPSCodes();

            if (null != dsStudies)
            {
                // The study catalogue is loaded the same way but never written back here.
                RISDataStore.getInstance().loadLookupTable(dsStudies);

                // Used by the studies grid and by the description lookup in
                // loadGridlWithSeriesMembers.
                dtStudies = dsStudies.SPS_CODE;

                // SPS_CODE naming conventions.
                //
                dsStudy_KeyColumn_Name = dsStudies.SPS_CODE.SPS_CODE_KEYColumn.ColumnName;
                dsStudy_CodeColumn_Name = dsStudies.SPS_CODE.CODEColumn.ColumnName;
                dsStudy_DescriptionColumn_Name = dsStudies.SPS_CODE.DESCRIPTIONColumn.ColumnName;
                dsStudy_DurationColumn_Name = dsStudies.SPS_CODE.DURATIONColumn.ColumnName;
                dsStudy_ContraIndicationColumn_Name = dsStudies.SPS_CODE.CONTRA_INDICATION_WARNING_TEXTColumn.ColumnName;
                dsStudy_ActiveColumn_Name = dsStudies.SPS_CODE.ACTIVEColumn.ColumnName;
                dsStudy_BodyPartColumn_Name = dsStudies.SPS_CODE.BODY_PART_KEYColumn.ColumnName;
                dsStudy_LateralityColumn_Name = dsStudies.SPS_CODE.LATERALITY_KEYColumn.ColumnName;
                dsStudy_CodingSchemeKeyColumn_Name = dsStudies.SPS_CODE.CODING_SCHEME_KEYColumn.ColumnName;
                dsStudy_CodingSchemeDescrColumn_Name = dsStudies.SPS_CODE.CODING_SCHEME_DESCRIPTIONColumn.ColumnName;
                dsStudy_DocTogGroupKeyColumn_Name = dsStudies.SPS_CODE.DOCUMENT_TOGETHER_GROUP_KEYColumn.ColumnName;
                dsStudy_LastUpdatedColumn_Name = dsStudies.SPS_CODE.LAST_UPDATEDColumn.ColumnName;
            }
        }

        /// <summary>
        /// Keeps one row per series name, the one with the highest VERSION. Sorting the DefaultView
        /// by NAME then VERSION descending puts each name's newest row first, and the first loop
        /// records the key of the first row for each name. Example: A v1, A v2 and B v1 sort to A
        /// v2, A v1, B v1, so the keys of A v2 and B v1 are kept and A v1 is removed. The sort
        /// stays on DefaultView afterwards, and the series grid, bound to the table, shows rows in
        /// that order.
        /// </summary>
        private void RemovePreviousVersions()
        {
            dsSeries.STUDY_SERIES.DefaultView.Sort = "NAME, VERSION desc";
            string oldName = null;
            List<decimal> rows = new List<decimal>();
            foreach (DataRowView row in dsSeries.STUDY_SERIES.DefaultView)
            {
                if (oldName != Convert.ToString(row.Row["NAME"]))
                {
                    rows.Add(Convert.ToDecimal(row.Row["STUDY_SERIES_KEY"]));
                }
                oldName = Convert.ToString(row.Row["NAME"]);
            }

            // Walks backwards because removing a row shifts the indices of the rows after it.
            for (int i = dsSeries.STUDY_SERIES.Count - 1; i >= 0; i--)
            {
                if (!rows.Contains(dsSeries.STUDY_SERIES[i].STUDY_SERIES_KEY))
                {
                    // Rows.Remove takes the row out of the table instead of marking it deleted, so
                    // the older versions are not sent back as deletions on Save.
                    dsSeries.STUDY_SERIES.Rows.Remove(dsSeries.STUDY_SERIES[i]);
                }
            }
        }

        /// <summary>
        /// When studies are selected, the member grid's selection is cleared so that only one side
        /// has a selection, and the add arrow is enabled; with no selected study the arrow is
        /// disabled.
        /// </summary>
        private void ugridStudies_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (ugridStudies.Selected.Rows.Count > 0)
            {
                if (ugridSeriesMembers.ActiveRow != null)
                {
                    ugridSeriesMembers.ActiveRow = null;
                    ugridSeriesMembers.Selected.Rows.Clear();
                }
                if (!btnAddStudy.Enabled)
                {
                    btnAddStudy.Enabled = true;
                }
            }
            else
            {
                if (btnAddStudy.Enabled)
                {
                    btnAddStudy.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Mirror of ugridStudies_AfterSelectChange: selecting members clears the studies selection
        /// and enables remove, move up and move down; an empty selection disables all three.
        /// </summary>
        private void ugridSeriesMembers_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (ugridSeriesMembers.Selected.Rows.Count > 0)
            {
                if (ugridStudies.ActiveRow != null)
                {
                    ugridStudies.ActiveRow = null;
                    ugridStudies.Selected.Rows.Clear();
                }
                if (!btnRemoveStudy.Enabled)
                {
                    btnRemoveStudy.Enabled = true;
                }
                if (!btnMoveUp.Enabled)
                {
                    btnMoveUp.Enabled = true;
                }
                if (!btnMoveDown.Enabled)
                {
                    btnMoveDown.Enabled = true;
                }
            }
            else
            {
                if (btnRemoveStudy.Enabled)
                {
                    btnRemoveStudy.Enabled = false;
                }
                if (btnMoveUp.Enabled)
                {
                    btnMoveUp.Enabled = false;
                }
                if (btnMoveDown.Enabled)
                {
                    btnMoveDown.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Hooks RowChanged on every table in dsSeries so that any committed row change marks the
        /// screen as changed through FireDataChange.
        /// </summary>
        private void registerDataTableRowChangedEventHandler()
        {
            foreach (DataTable dataTable in dsSeries.Tables)
            {
                dataTable.RowChanged += delegateForSeriesDataSetChanges;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delegateForSeriesDataSetChanges(object sender, DataRowChangeEventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Returns a new, unloaded instance; the file name is not used.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            //
            // Create a new instance of this type.
            //
            return new StudySeriesScreen();
        }

        /// <summary>
        /// A new DataView, not the table's DefaultView, is bound so that the studies grid's filter
        /// row works on its own view.
        /// </summary>
        private void connectStudiesModelToView()
        {
            dvuStudiesGrid = new DataView(dtStudies);
            ugridStudies.DataSource = dvuStudiesGrid;
        }

        private void dtStudies_RowChanging(object sender, DataRowChangeEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the member grid for the series now active or selected, shows its rows again and
        /// updates the group box title. When the active series row has a negative index and nothing
        /// is selected, only the title is refreshed. The move buttons are then recomputed from the
        /// member count.
        /// </summary>
        private void updateSeriesViewDependentControlStates()
        {
            if ((null != ugridSeries) &&
                (null != ugridSeries.ActiveRow) &&
                (ugridSeries.ActiveRow.Index < s_INDEX__FIRST_ROW) &&
                (ugridSeries.Selected.Rows.Count == 0))
            {
                setSeriesMembersAndStudiesGroupboxTitle();
            }
            else
            {
                loadSeriesMembersGrid();
                hideSeriesMembersGridRows(false);
                // false => unhide

                setSeriesMembersAndStudiesGroupboxTitle();
            }

            if (null != ugridSeries.ActiveRow)
            {
                UpdateSequenceState();
            }
        }

        /// <summary>
        /// Enables Remove in the member context menu when the member grid has an active row with a
        /// non-negative index or any selected row; otherwise disables it.
        /// </summary>
        private void updateContextMenuState()
        {
            if (!((null != ugridSeriesMembers) && (null != ugridSeriesMembers.ActiveRow) &&
                  (ugridSeriesMembers.ActiveRow.Index >= s_INDEX__FIRST_ROW ||
                   ugridSeriesMembers.Selected.Rows.Count > 0)))
            {
                cntxtMenuItem_RemoveSeriesMember.Enabled = false;
            }
            else
            {
                if (!cntxtMenuItem_RemoveSeriesMember.Enabled)
                {
                    cntxtMenuItem_RemoveSeriesMember.Enabled = true;
                }
            }
        }

        /// <summary>
        /// With an active cell, that cell's row is selected first so getSelectedSeriesGridKey and
        /// the selection agree. Both branches keep the Delete button on; the context-menu item is
        /// enabled only for keys below zero, which is the key range deleteSeriesSelectedInGrid
        /// removes outright instead of deactivating.
        /// </summary>
        private void UpdateDeleteSerieState()
        {
            if (ugridSeries.ActiveCell != null)
            {
                ugridSeries.Rows[ugridSeries.ActiveCell.Row.Index].Selected = true;
                decimal serieID = Convert.ToDecimal(getSelectedSeriesGridKey());
                if (serieID < 0)
                {
                    btnDeleteSeries.Enabled = true;
                    cntxtMenuItem_DeleteSeries.Enabled = true;
                }
                else
                {
                    btnDeleteSeries.Enabled = true;
                    cntxtMenuItem_DeleteSeries.Enabled = false;
                }
            }
            else if (ugridSeries.Selected.Rows.Count == 1)
            {
                decimal serieID = Convert.ToDecimal(getSelectedSeriesGridKey());
                if (serieID < 0)
                {
                    btnDeleteSeries.Enabled = true;
                    cntxtMenuItem_DeleteSeries.Enabled = true;
                }
                else
                {
                    btnDeleteSeries.Enabled = true;
                    cntxtMenuItem_DeleteSeries.Enabled = false;
                }
            }
        }

        private void ugridSeriesMembers_AfterRowActivate(object sender, EventArgs e)
        {
            UpdateSequenceState();
        }

        /// <summary>
        /// Reordering needs at least two members, so with zero or one row both move buttons are
        /// disabled.
        /// </summary>
        private void UpdateSequenceState()
        {
            if (ugridSeriesMembers.Rows.Count > 1)
            {
                btnMoveUp.Enabled = true;
                btnMoveDown.Enabled = true;
            }
            else
            {
                btnMoveUp.Enabled = false;
                btnMoveDown.Enabled = false;
            }
        }

        /// <summary>
        /// Title is the translated "Editing series: " prefix plus the second cell (by position) of
        /// the selected series row, or of the active row when nothing is selected, e.g. "Editing
        /// series: Knee MR". With neither, the title is empty.
        /// </summary>
        private void setSeriesMembersAndStudiesGroupboxTitle()
        {
            string title = null;

            if (ugridSeries.Selected.Rows.Count > 0)
            {
                title = s_TITLE_PREFIX__SERIES_MEMBERS_GROUPBOX + ugridSeries.Selected.Rows[0].Cells[1].Value.ToString();
            }
            else if (null == title &&
                     null != ugridSeries.ActiveRow)
            {
                title = s_TITLE_PREFIX__SERIES_MEMBERS_GROUPBOX + ugridSeries.ActiveRow.Cells[1].Value.ToString();
            }

            gbxSeriesMembersAndStudies.Text = ((null == title) ? string.Empty : title);
        }

        /// <summary>
        /// Checks whether a study is already a member of the first selected series by filtering the
        /// members table on both keys. It builds the SPS key part with the SPS_CODE table's key
        /// column name, so it relies on that name matching the members table's column. Returns
        /// false when no series is selected.
        /// </summary>
        private bool studyIsInTheSelectedSeries(decimal aStudyKey)
        {
            if (ugridSeries.Selected.Rows.Count > 0)
            {
                DataView kDataView = new DataView(dtSeriesMembers);
                string seriesKey = ugridSeries.Selected.Rows[0].Cells[dsSeries_KeyColumn_Name].Value.ToString();

                // Example: series 7 and study 42 give a filter such as "STUDY_SERIES_KEY = 7 AND
                // SPS_CODE_KEY = 42"; any remaining current row means the study is present.
                kDataView.RowFilter = dsSeries_KeyColumn_Name + s_EQUALS + seriesKey +
                                      s_AND + dsStudy_KeyColumn_Name + s_EQUALS + Convert.ToString(aStudyKey);

                if (kDataView.Count > 0)
                {
                    bool bFound = false;
                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="doHide"></param>
        private void hideSeriesMembersGridRows(bool doHide)
        {
            // Sets Hidden on every member row; passing false shows them all again.
            for (int iRow = ugridSeriesMembers.Rows.Count, i = 0; i < iRow; i++)
            {
                ugridSeriesMembers.Rows[i].Hidden = doHide;
            }
        }

        /// <summary>
        /// Returns false, with nothing written, when a duplicate-name error is pending; otherwise
        /// writes and reloads the series data and returns true. Exceptions from the write pass out
        /// after the finally block has run.
        /// </summary>
        public override bool Save()
        {
            // Stops grid values that are still in edit mode from being picked up
            // after the grid has been re-bound by the save.
            //
            ugridSeries.SuspendLayout();

            try
            {
                // This constructor yields decimal.MinValue, used in this file as a "no series key"
                // marker that real keys are compared against.
                decimal selectedSeriesKey = new decimal(-1, -1, -1, true, 0);
                if (null != ugridSeries.ActiveRow)
                {
                    object obj = ugridSeries.ActiveRow.ListObject;
                    DataRow dr = ((DataRowView) obj).Row;
                    // A table without a primary key leaves the marker in place, and no reselection
                    // happens after the save.
                    if (dr.Table.PrimaryKey.Length > 0)
                    {
                        selectedSeriesKey = (decimal) dr[dr.Table.PrimaryKey[0].ColumnName];
                    }
                }

                // duplicateSeriesNameExists also shows the message and moves to the offending row,
                // so returning here leaves the user on the cell to fix.
                if (duplicateSeriesNameExists())
                    return false;

                // Writes, reloads and resets the data; after this every grid row wraps a new
                // DataRow.
                saveSeriesDataSetToDatabase();

                //
                // Refreshes the views that depend on the reloaded series data.
                //
                updateSeriesViewDependentControlStates();

                //
                // Ensure that the selected row remains selected after the grid is saved.
                //
                if (selectedSeriesKey != new decimal(-1, -1, -1, true, 0))
                {
                    // select the relevent series.
                    //
                    foreach (UltraGridRow ugRow in ugridSeries.Rows)
                    {
                        object obj = ugRow.ListObject;
                        DataRow dr = ((DataRowView) obj).Row;
                        // Matched by key value because the rows seen before the save no longer
                        // exist after the reload.
                        if (selectedSeriesKey == (decimal) dr[dr.Table.PrimaryKey[0].ColumnName])
                        {
                            ugRow.Activate();
                            ugRow.Selected = true;

                            // After selecting the row, edit mode is entered and, when that
                            // succeeded, left again at once.
                            if (ugridSeries.PerformAction(UltraGridAction.EnterEditMode))
                            {
                                ugridSeries.PerformAction(UltraGridAction.ExitEditMode);
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                // The finally block resumes layout even when the save throws.
                ugridSeries.ResumeLayout();
                // Re-applies the inactive-series hiding to the grid rows produced by the reload.
                changeDeActiveSeriesState();
            }
            return true;
        }

        /// <summary>
        /// Restores the series selection from indices captured earlier by
        /// getIndexOfSeriesSelectedInGrid and getIndexOfSeriesActivatedInGrid. When the grid has no
        /// selection, or the captured index is -1, the first series row is selected and activated
        /// instead, if the grid has rows.
        /// </summary>
        private void reSelectAndActivateRowsInSeriesAndSeriesMembersGrids(
            int indexOfSeriesSelectedInView,
            int indexOfSeriesActivatedInView,
            int[] indicesOfSeriesMembersSelectedInView
            )
        {
            if ((0 < ugridSeries.Selected.Rows.Count) && (indexOfSeriesSelectedInView >= 0))
            {
                ugridSeries.Rows[indexOfSeriesSelectedInView].Selected = true;
                ugridSeries.Rows[indexOfSeriesSelectedInView].Activate();

                if (0 < ugridSeriesMembers.Selected.Rows.Count)
                    ugridSeriesMembers.Rows[0].Selected = false;
                foreach (int i in indicesOfSeriesMembersSelectedInView)
                {
                    ugridSeries.Rows[i].Selected = true;
                }

                if (0 < indexOfSeriesActivatedInView)
                    ugridSeries.Rows[indexOfSeriesActivatedInView].Activate();
                else
                {
                    if (0 < ugridSeriesMembers.Rows.Count)
                    {
                        ugridSeriesMembers.Rows[0].Selected = true;
                        ugridSeriesMembers.Rows[0].Activate();
                    }
                }
            }
            else if (0 < ugridSeries.Rows.Count)
            {
                ugridSeries.Rows[0].Selected = true;
                ugridSeries.Rows[0].Activate();
            }
        }

        /// <summary>
        /// Sends all pending changes in both series tables to the data store, then clears the
        /// dataset and loads it again so it reflects what the store holds.
        /// </summary>
        private void saveSeriesDataSetToDatabase()
        {
            RISDataStore.getInstance().updateLookupTable(dsSeries);

            // Entire dataset is reloaded after the update.
            //
            dsSeries.Clear();
            RISDataStore.getInstance().loadLookupTable(dsSeries);
            // The reload brings back every stored version, so the older ones are removed again
            // exactly as at load time.
            RemovePreviousVersions();
            // ClearChanges from ContentAreaBase is called last, once the in-memory data matches
            // the store.
            ClearChanges();
        }

        /// <summary>
        /// Grid row indices of the selected members, in the order of the selection collection; an
        /// empty array when nothing is selected.
        /// </summary>
        private int[] getIndicesOfSeriesMembersSelectedInGrid()
        {
            int indicesSize = ugridSeriesMembers.Selected.Rows.Count;
            int[] indices = new int[indicesSize];

            if (0 < indicesSize)
            {
                for (int i = 0; i < indicesSize; i++)
                {
                    indices[i] = Convert.ToInt32(ugridSeriesMembers.Selected.Rows[i].Index.ToString());
                }
            }

            return indices;
        }

        /// <summary>
        /// Selected study rows as 1-based positions, e.g. grid rows 0 and 2 give { 1, 3 }.
        /// </summary>
        private int[] getSequenceNumbersOfStudiesSelectedInGrid()
        {
            int[] retval = new int[ugridStudies.Selected.Rows.Count];

            if (0 < ugridStudies.Selected.Rows.Count)
            {
                for (int i = 0; i < ugridStudies.Selected.Rows.Count; i++)
                {
                    retval[i] = 1 + Convert.ToInt32(ugridStudies.Selected.Rows[i].Index.ToString());
                }
            }

            return retval;
        }

        /// <summary>
        /// Index of the active series row, or -1 when the series grid has no selected row.
        /// </summary>
        private int getIndexOfSeriesActivatedInGrid()
        {
            int retval = -1;

            if (ugridSeries.Selected.Rows.Count != 0)
            {
                retval = Convert.ToInt32(ugridSeries.ActiveRow.Index.ToString());
            }

            return retval;
        }

        /// <summary>
        /// Index of the first selected series row, or -1 when none is selected.
        /// </summary>
        private int getIndexOfSeriesSelectedInGrid()
        {
            int retval = -1;

            if (0 < ugridSeries.Selected.Rows.Count)
            {
                retval = Convert.ToInt32(ugridSeries.Selected.Rows[0].Index.ToString());
            }

            return retval;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtSeriesMembers_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Runs before the new value is stored; e.ProposedValue holds the value the user typed.
            validatePauseColumnValuesInSeriesMembersDataSet(e);
        }

        /// <summary>
        /// The members of the selected series as the screen holds them (unsaved changes included),
        /// in a table of their own that leaves the bound dataset and grids untouched. It returns
        /// null when no series row applies.
        /// </summary>
        private DataTable getMemberStudiesForTheSeriesCurrentlySelectedInTheGrid()
        {
            //
            // Finds the series pkey.
            //
            decimal selectedSeriesKey = -1;

            // The first selected series row has priority; otherwise the active row is used when
            // its index is not negative.
            if (ugridSeries.Selected.Rows.Count > 0)
            {
                selectedSeriesKey = Convert.ToDecimal(ugridSeries.Selected.Rows[0].Cells[dsSeries_KeyColumn_Name].Value.ToString());
            }
            else if (ugridSeries.ActiveRow.Index >= s_INDEX__FIRST_ROW)
            {
                selectedSeriesKey =
                    Convert.ToDecimal(
                        ugridSeries.Rows[ugridSeries.ActiveRow.Index].Cells[dsSeries_KeyColumn_Name].Value.ToString());
            }
            else
            {
                return null;
            }

            // CurrentRows leaves deleted members out, and ToTable returns a detached copy, so
            // reading it changes neither dtSeriesMembers nor the grid.
            return new DataView(dtSeriesMembers, dsSeries_KeyColumn_Name + s_EQUALS + selectedSeriesKey, string.Empty,
                                DataViewRowState.CurrentRows).ToTable();
        }

        /// <summary>
        /// Shows the members of the selected or active series. The view is filtered by the series
        /// key, the SPS key of each shown member is collected, the study description for each is
        /// looked up in dtStudies, and a copy of the filtered rows gets the "key - description"
        /// text. Merging the copy back writes that text into the bound rows, because Merge matches
        /// rows on the primary key. Afterwards the display column is formatted and the first member
        /// is selected and activated.
        /// </summary>
        private void loadGridlWithSeriesMembers()
        {
            ugridSeriesMembers.DisplayLayout.Bands[0].SortedColumns.Clear();

            // Starts at the decimal.MinValue marker; if no series row is found, mustLoadChildren
            // stays false and the previous filter remains.
            decimal selectedSeriesKey = new decimal(-1, -1, -1, true, 0);
            bool mustLoadChildren = false;

            if (ugridSeries.Selected.Rows.Count > 0)
            {
                selectedSeriesKey = Convert.ToDecimal(ugridSeries.Selected.Rows[0].Cells[dsSeries_KeyColumn_Name].Value.ToString());

                // A key equal to the marker counts as no series.
                mustLoadChildren = !(new decimal(-1, -1, -1, true, 0) == selectedSeriesKey);
            }
            else if (ugridSeries.ActiveRow.Index >= s_INDEX__FIRST_ROW)
            {
                selectedSeriesKey =
                    Convert.ToDecimal(
                        ugridSeries.Rows[ugridSeries.ActiveRow.Index].Cells[dsSeries_KeyColumn_Name].Value.ToString());

                mustLoadChildren = !(new decimal(-1, -1, -1, true, 0) == selectedSeriesKey);
            }

            if (mustLoadChildren)
            {
                // Example: key 7 gives "STUDY_SERIES_KEY = '7'"; the quoted literal is converted
                // to the column's numeric type when the filter is evaluated.
                dvuSeriesMembersGrid.RowFilter = dsSeries_KeyColumn_Name + s_EQUALS + "'" + selectedSeriesKey + "'";
            }

            ArrayList aSeriesMembersStudyIdList = new ArrayList();

            foreach (DataRow drv in dvuSeriesMembersGrid.ToTable().Rows)
            {
                aSeriesMembersStudyIdList.Add(drv[s_NAME_OF_SPS_CODE_KEY_COLUMN]);
            }

            Hashtable codeAndDescriptions = new Hashtable();

            // Finds Study descriptions.
            //
            foreach (Object aStudyIdInSeries in aSeriesMembersStudyIdList)
            {
                // Keyed by the SPS key, so a study that belongs to the series several times is
                // looked up once and the first description found is kept.
                foreach (DataRow drStudies in dtStudies.Select(s_NAME_OF_SPS_CODE_KEY_COLUMN + s_EQUALS + s_SINGLE_QUOTE +
                                                               aStudyIdInSeries + s_SINGLE_QUOTE))
                {
                    if (!codeAndDescriptions.ContainsKey(aStudyIdInSeries))
                    {
                        codeAndDescriptions.Add(aStudyIdInSeries, drStudies[s_DESCR]);
                    }
                }
            }

            // connectSeriesMembersViewToModel adds this column at load time, so normally nothing
            // happens here; the check guards against the column being missing.
            if (!dvuSeriesMembersGrid.Table.Columns.Contains(s_SERIES_MEMBER_CONCAT_COLUMN_NAME))
            {
                DataColumn kConcatColumn = new DataColumn(s_SERIES_MEMBER_CONCAT_COLUMN_NAME, typeof(string));
                dvuSeriesMembersGrid.Table.Columns.Add(kConcatColumn);
            }

            DataTable kDataTable = dvuSeriesMembersGrid.ToTable();
            foreach (DataRow kDataRow in kDataTable.Rows)
            {
                object spsCodeKeyInThatSeries = kDataRow[s_NAME_OF_SPS_CODE_KEY_COLUMN];
                // Members whose study is missing from dtStudies keep an empty display text.
                if (codeAndDescriptions.ContainsKey(spsCodeKeyInThatSeries))
                {
                    // Example: key 42 with description "Chest PA" becomes "42 - Chest PA".
                    kDataRow[s_SERIES_MEMBER_CONCAT_COLUMN_NAME] = spsCodeKeyInThatSeries + s_DASH_WITH_WHITESPACE +
                                                                   codeAndDescriptions[spsCodeKeyInThatSeries];
                }
            }

            // Writes the display text into the matching rows of dtSeriesMembers, which the grid is
            // bound to.
            dtSeriesMembers.Merge(kDataTable);

            initSeriesMembersGridConcatenatedColumn();

            // Selecting and activating the first member enables the remove and move buttons
            // through the member-grid events.
            if (ugridSeriesMembers.Rows.Count > 0)
            {
                ugridSeriesMembers.Rows[0].Selected = true;
                ugridSeriesMembers.Rows[0].Activate();
            }
        }

        /// <summary>
        /// The concatenated cell displays the concatenated string SpsCodeKey - Description.
        /// </summary>
        private void initSeriesMembersGridConcatenatedColumn()
        {
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[s_SERIES_MEMBER_CONCAT_COLUMN_NAME].Header.Caption =
                s_HEADER__SERIES_MEMBER_CONCAT_COLUMN;

            // Position 2 places the display column next to the sequence column, which
            // initSeriesMemberGrid puts at position 1.
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[s_SERIES_MEMBER_CONCAT_COLUMN_NAME].Header.VisiblePosition =
                s_GRID_COLUMN_POSITION__SERIES_MEMBER_CONCAT_COLUMN;

            // A click selects the whole row instead of editing the display text.
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[s_SERIES_MEMBER_CONCAT_COLUMN_NAME].CellClickAction = CellClickAction.RowSelect;

            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[s_SERIES_MEMBER_CONCAT_COLUMN_NAME].Width =
                s_HEADER_WIDTH__SERIES_MEMBER_CONCAT_COLUMN;

            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_SequenceNumberColumn_Name].Width = 30;
        }

        /// <summary>
        /// Does nothing when the series grid has neither a selection nor an activated row; in that
        /// case the member view keeps whatever filter it had.
        /// </summary>
        private void loadSeriesMembersGrid()
        {
            if ((ugridSeries.Selected.Rows.Count == 0) && 
                ((ugridSeries.ActiveRow == null) || (!ugridSeries.ActiveRow.Activated)))
            {
                // Do not attempt to set a filter and display the active series members.
                // There are no items to highlight in this view.
                //
            }
            else
            {
                loadGridlWithSeriesMembers();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void connectSeriesGridAndDataSet()
        {
            // Binding the table, not a separate view, means the grid follows the table's
            // DefaultView, which RemovePreviousVersions left sorted by NAME and then VERSION
            // descending.
            ugridSeries.DataSource = dsSeries.STUDY_SERIES;
            ugridSeries.DataMember = String.Empty;

            EventHelper.UnRegisterEvent("ColumnChanged", this);

            // Any committed change to a series column refreshes the group box title, so renaming
            // the active series updates the "Editing series:" caption.
            EventHelper.RegisterEvent(dsSeries.STUDY_SERIES, "ColumnChanged", new DataColumnChangeEventHandler(STUDY_SERIES_ColumnChanged));
        }

        void STUDY_SERIES_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            setSeriesMembersAndStudiesGroupboxTitle();
        }

        /// <summary>
        /// Tags each grid row with the table row at the same position, then selects and activates
        /// the first series. Activating raises ugridSeries_AfterRowActivate, which loads the member
        /// grid for that series.
        /// </summary>
        private void activateAndSelectFirstSeriesInGrid()
        {
            for (int i = 0; i < ugridSeries.Rows.Count; i++)
            {
                ugridSeries.Rows[i].Tag = ((DataTable) ugridSeries.DataSource).Rows[i];
            }

            if (ugridSeries.Rows.Count > 0)
            {
                ugridSeries.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
                ugridSeries.Rows[0].Selected = true;
                ugridSeries.Rows[0].Activate();
            }
        }

        private void cntxtMenuItem_NewSeries_Click(object sender, EventArgs e)
        {
            // AddNew on the band creates the row through the grid's binding, so it enters the
            // bound STUDY_SERIES table.
            UltraGridRow row = ugridSeries.DisplayLayout.Bands[0].AddNew();

            //
            // New _Procedure_Study_Series_ row filled with defaults.
            //
            StudySeries.STUDY_SERIESRow _newSeriesRow = (StudySeries.STUDY_SERIESRow)((DataRowView)row.ListObject).Row;
            // Empty name and description, active, not reported together, version 1. Because the
            // name is empty, ugridSeries_AfterRowActivate disables New until the row gets a name.
            _newSeriesRow.DESCRIPTION = "";
            _newSeriesRow.NAME = "";
            _newSeriesRow.ACTIVE = "Y";
            _newSeriesRow.REPORT_TOGETHER = "N";
            _newSeriesRow.VERSION = 1;

            // Puts the new row's name cell into edit mode so typing starts at once.
            EditNameCell(row);

            resetSeriesButtons();

            //
            // Modifies data.
            //
            FireDataChange();

            // Called for its side effects: if any row carries the duplicate-name error, the
            // message is shown and that row is brought into focus. The returned value is not used.
            if (duplicateSeriesNameExists())
            {
            }
        }

        /// <summary>
        /// Does not compare names itself: it looks for a series row whose NAME column error equals
        /// the uniqueness message set by validateNameColumnValueInSeriesDataSet. The first such row
        /// shows the message, is selected and activated through its key (its name cell is edited
        /// only if the row is new), and true is returned. The new DataView leaves deleted rows out.
        /// </summary>
        private bool duplicateSeriesNameExists()
        {
            DataView dv = new DataView(dtSeries);
            for (int i = 0; i < dv.Count; i++)
            {
                DataRow row = dv[i].Row;

                string error = row.GetColumnError(dsSeries_NameColumn_Name);

                if ((error != null) && (String.Empty != error))
                {
                    if (s_MSG__SERIES_NAME_UNIQUENESS_CONSTRAINT_VIOLATION.Equals(error))
                    {
                        MessageBoxCS.Show(s_MSG__SERIES_NAME_UNIQUENESS_CONSTRAINT_VIOLATION_USER, s_DEFAULT__MSGBOX_TITLE);

                        enterEditMode_InSeriesGridRow_NameCell_ByDataSetRowKey(Convert.ToDecimal(row[dsSeries_KeyColumn_Name]));

                        return true;
                    }
                }
            }
            return false;
        }

        private void cntxtMenuItem_DeleteSeries_Click(object sender, EventArgs e)
        {
            // After the delete flow, inactive rows are hidden or shown again according to the
            // check box.
            deleteSeriesSelectedInGrid();
            changeDeActiveSeriesState();
        }

        /// <summary>
        /// Deletes or deactivates the selected series after a Yes/No prompt, then selects the
        /// nearest visible row. Keys below zero are removed from the table; other series are
        /// deactivated by setting ACTIVE to "N", which keeps the row and saves it as an update. The
        /// method needs an active series row before it starts.
        /// </summary>
        private void deleteSeriesSelectedInGrid()
        {
            if (ugridSeries.ActiveCell != null)
            {
                ugridSeries.Rows[ugridSeries.ActiveCell.Row.Index].Selected = true;
            }

            // Remembers the row above the active one (or row 0) as the place to move the selection
            // to after the delete, e.g. active row 3 gives 2.
            int lastRow = ugridSeries.ActiveRow.Index;
            if (lastRow > 0)
            {
                lastRow--;
            }

            // The template keeps a "{0}" placeholder while it is translated, so the series name is
            // inserted only afterwards.
            string seriesName =
                GUIIntercept.ApplyTranslation(s_MSG__SERIES_DELETION_CONFIRMATION + "{0}" +
                                              s_MSG__SERIES_DELETION_CONFIRMATION_PART_DEUX);

            // Uses the second cell by position; an empty one, as on a series not yet named, falls
            // back to the third.
            string selectedSeriesInGrid = ugridSeries.Selected.Rows[0].Cells[1].Value.ToString();
            if (selectedSeriesInGrid.Length == 0)
                selectedSeriesInGrid = ugridSeries.Selected.Rows[0].Cells[2].Value.ToString();


            switch (MessageBoxCS.Show(String.Format(seriesName, selectedSeriesInGrid),
                                      GUIIntercept.ApplyTranslation(s_MSG__SERIES_DELETION_CONFIRMATION_TITLE, true),
                                      MessageBoxButtons.YesNo, false))
            {
                case DialogResult.Yes:
                    // The key comes from the active row, not from the selection.
                    decimal seriesID = Convert.ToDecimal(getSelectedSeriesGridKey());

                    if (seriesID < 0)
                    {
                        // The count is fixed before the loop and each pass takes Selected.Rows[0];
                        // the designer sets the series grid to single-row selection, so the loop
                        // runs once.
                        for (int i = ugridSeries.Selected.Rows.Count, j = 0; j < i; j++)
                        {
                            StudySeries.STUDY_SERIESRow row =
                                getSeriesDataSetRowFromSeriesGridRow(ugridSeries.Selected.Rows[0]);
                            decimal keyValue = row.STUDY_SERIES_KEY;

                            // Removes a row with this key from dtSeries when it was just added,
                            // and marks it deleted otherwise; the state the row has afterwards
                            // picks the follow-up below.
                            deleteDataSetRowsByKey(dtSeries, keyValue,
                                                   dsSeries_KeyColumn_Name);

                            FireDataChange();

                            if (row.RowState == DataRowState.Added)
                            {
                                row.Table.Rows.Remove(row);
                            }
                            else if(row.RowState == DataRowState.Detached)
                            {
                                row.Delete();
                                if (ugridSeries.Rows.Count > 0)
                                {
                                    ugridSeries.Rows[0].Selected = true;
                                    ugridSeries.Rows[0].Activate();
                                }
                                if (row.RowState == DataRowState.Added)
                                {
                                    row.Table.Rows.Remove(row);
                                }
                                ugridSeries.Selected.Rows.Clear();
                                ugridSeries.ActiveRow = null;
                            }
                            else
                            {
                                row.Delete();
                            }

                        }

                        if (ugridSeries.Rows.Count > 0)
                        {
                            ugridSeries.Rows[0].Selected = true;
                            ugridSeries.Rows[0].Activate();
                        }
                    }
                    else
                    {
                        // The row is kept and flagged inactive instead of being deleted.
                        StudySeries.STUDY_SERIESRow row =
                            getSeriesDataSetRowFromSeriesGridRow(ugridSeries.Selected.Rows[0]);
                        row.ACTIVE = "N";

                        FireDataChange();

                        // When inactive series are hidden, the deactivated row is hidden at once
                        // and the selection moves to the first visible row.
                        if (!chkDisplayinActive.Checked)
                        {
                            ugridSeries.Selected.Rows[0].Hidden = true;
                            if (ugridSeries.Selected.Rows.Count > 0)
                            {
                                if (ugridSeries.Selected.Rows[0].Hidden)
                                {
                                    foreach (UltraGridRow ugRow in ugridSeries.Rows)
                                    {
                                        if (!ugRow.Hidden)
                                        {
                                            ugridSeries.Selected.Rows[0].Selected = false;
                                            ugridSeries.Selected.Rows.Clear();
                                            ugRow.Selected = true;
                                            ugRow.Activate();
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    break;
                case DialogResult.No:
                    // No leaves the grid as it was, skipping the button reset and reselection
                    // below.
                    return;
            }

            // Re-evaluates whether Delete is possible now that the row count may have changed.
            resetSeriesButtons();

            bool rowFound = false;
            // Walks upwards from the remembered row to the nearest visible one, e.g. from 2 to 1
            // when row 2 is hidden.
            while (lastRow >= 0)
            {
                if (!ugridSeries.Rows[lastRow].Hidden)
                {
                    ugridSeries.Rows[lastRow].Activate();
                    ugridSeries.Rows[lastRow].Selected = true;
                    rowFound = true;
                    break;
                }
                lastRow--;
            }

            // When nothing visible lies at or above that row, the first visible row from the top
            // is used instead.
            if (!rowFound)
            {
                for (int i = 0; i < ugridSeries.Rows.Count; i++)
                {
                    if (!ugridSeries.Rows[i].Hidden)
                    {
                        ugridSeries.Rows[i].Activate();
                        ugridSeries.Rows[i].Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same rule to every row with the given key: rows in Added state are removed,
        /// since the store has nothing to delete, and others are marked Deleted so the next update
        /// removes them. Example filter: "STUDY_SERIES_KEY = 7".
        /// </summary>
        private void deleteDataSetRowsByKey(DataTable dt, decimal keyValue,
                                            string keyColumnName)
        {
            List<DataRow> kDataRowList = new List<DataRow>();

            foreach (DataRow dr in dt.Select(keyColumnName + s_EQUALS + keyValue))
            {
                kDataRowList.Add(dr);
            }

            foreach (DataRow kDataRow in kDataRowList)
            {
                if (kDataRow.RowState == DataRowState.Added)
                {
                    kDataRow.Table.Rows.Remove(kDataRow);
                }
                else
                {
                    kDataRow.Delete();
                }
            }
        }

        /// <summary>
        /// A typed series row already is a DataRow, so it is returned as it is; null gives null.
        /// </summary>
        private DataRow getDataRowFromSeriesDataSetRow(StudySeries.STUDY_SERIESRow dsRow)
        {
            if (null != dsRow)
            {
                return dsRow;
            }

            return null;
        }

        /// <summary>
        /// Grid row to DataRow through getSeriesDataSetRowFromSeriesGridRow; null gives null.
        /// </summary>
        private DataRow getDataRowFromSeriesGridRow(UltraGridRow ugridRow)
        {
            if (null != ugridRow)
            {
                return getSeriesDataSetRowFromSeriesGridRow(ugridRow);
            }

            return null;
        }

        /// <summary>
        /// The series grid is bound to a DataTable, so each ListObject is a DataRowView whose Row
        /// is the typed series row; null gives null.
        /// </summary>
        private StudySeries.STUDY_SERIESRow getSeriesDataSetRowFromSeriesGridRow(UltraGridRow ugridRow)
        {
            if (null != ugridRow)
            {
                return (StudySeries.STUDY_SERIESRow)((DataRowView)ugridRow.ListObject).Row;
            }

            return null;
        }

        /// <summary>
        /// Locates the series grid row for a dataset row through its key and selects it.
        /// </summary>
        private void enterEditModeInSeriesGridRowNameCellByDataSetRow(StudySeries.STUDY_SERIESRow aSeriesDataSetRow)
        {
            enterEditMode_InSeriesGridRow_NameCell_ByDataSetRowKey(Convert.ToDecimal(aSeriesDataSetRow[dsSeries_KeyColumn_Name]));
        }

        private void enterEditMode_InSeriesGridRow_NameCell_ByDataSetRowKey(decimal dataSetRowPK)
        {
            // Targets the name column of the row with this key.
            enterEditModeInSeriesGridRowCellByDataSetRowPKAndGridColumnName(
                dataSetRowPK, dsSeries_NameColumn_Name);
        }

        /// <summary>
        /// Scans the grid for the row whose key cell, parsed as a decimal, equals dataSetRowPK,
        /// then selects and activates it and calls EditNameCell. That call enters edit mode only
        /// for new rows, so a saved row is just selected. The gridColumnName argument is not used
        /// for the lookup.
        /// </summary>
        private void enterEditModeInSeriesGridRowCellByDataSetRowPKAndGridColumnName(decimal dataSetRowPK, string gridColumnName)
        {
            for (int iRow = 0; iRow < ugridSeries.Rows.Count; iRow++)
            {
                decimal keyValue = Convert.ToDecimal(ugridSeries.Rows[iRow].Cells[dsSeries_KeyColumn_Name].Value.ToString());

                if (keyValue == dataSetRowPK)
                {
                    ugridSeries.Rows[iRow].Selected = true;
                    ugridSeries.Rows[iRow].Activate();
                    EditNameCell(ugridSeries.Rows[iRow]);
                    return;
                }
            }
        }

        /// <summary>
        /// Creates a detached series row with the default values; the caller must add it to the
        /// table. The typed dataset assigns the key when the row is created.
        /// </summary>
        private StudySeries.STUDY_SERIESRow getNewSeriesModelRow()
        {
            StudySeries.STUDY_SERIESRow _drNewSeries = dsSeries.STUDY_SERIES.NewSTUDY_SERIESRow();

            _drNewSeries.NAME = s_DEFAULT__NEW_SERIES_NAME;
            _drNewSeries.DESCRIPTION = s_DEFAULT__NEW_SERIES_DESCR;
            _drNewSeries.ACTIVE = s_YES;
            _drNewSeries.REPORT_TOGETHER = "N";
            _drNewSeries.VERSION = 1;

            return _drNewSeries;
        }

        private void btnAddStudy_Click(object sender, EventArgs e)
        {
            // Resets a selection left on a pause cell before the member list changes.
            clearMinMaxSelection();

            // Adds every study selected in the catalogue; also reached by a double click on a
            // study row, with null event data.
            SelectedRowsCollection droppedStudyRows = ugridStudies.Selected.Rows;

            if (droppedStudyRows.Count == 0)
            {
            }
            else
            {
                addStudiesToSeries(droppedStudyRows);
            }
        }

        private void btnRemoveStudy_Click(object sender, EventArgs e)
        {
            // Removes every selected member; also reached by a double click on a member row.
            clearMinMaxSelection();

            SelectedRowsCollection rowsToBeRemoved = ugridSeriesMembers.Selected.Rows;

            if (rowsToBeRemoved.Count == 0)
            {
            }
            else
            {
                removeStudiesFromSeries(rowsToBeRemoved);
            }
        }

        /// <summary>
        /// Before moving, both permission checks are consulted: one for the series as a whole, one
        /// for the members directly above the selection that the move would push down.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (AllowSeriesStudyModification() && AllowSeriesStudyModification(getKeysOfSeriesMembersToBeMovedDown()))
            {
                clearMinMaxSelection();
                moveSelectedSeriesMembersUpOneRow();
            }
            else
            {
                MessageBoxCS.Show(s_ERROR_MODIFY_SAVED_INUSE_STUDIES, "Vue RIS");
            }
        }

        /// <summary>
        /// Moving down checks only the series-wide permission before moving.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (AllowSeriesStudyModification())
            {
                clearMinMaxSelection();
                moveSelectedSeriesMembersDownOneRow();
            }
            else
            {
                MessageBoxCS.Show(s_ERROR_MODIFY_SAVED_INUSE_STUDIES, "Vue RIS");
            }
        }

        /// <summary>
        /// When the active member cell is a minimum or maximum pause cell, the active row is
        /// deselected and then selected again.
        /// </summary>
        private void clearMinMaxSelection()
        {
            if (ugridSeriesMembers.ActiveCell != null)
            {
                if (ugridSeriesMembers.ActiveCell.Column.ToString() == dsSeries.STUDY_SERIES_ITEM.MINIMUM_MINUTES_BEFOREColumn.ColumnName
                    || ugridSeriesMembers.ActiveCell.Column.ToString() == dsSeries.STUDY_SERIES_ITEM.MAXIMUM_MINUTES_AFTERColumn.ColumnName)
                {
                    int activeRow = ugridSeriesMembers.ActiveRow.Index;
                    //clear the selection
                    ugridSeriesMembers.Rows[activeRow].Selected = false;
                    //We need to reselect the row for proper display
                    ugridSeriesMembers.Rows[activeRow].Selected = true;
                }
            }
        }

        /// <summary>
        /// Starts a copy drag carrying the selected member rows; ugridStudies_DragDrop treats a
        /// drop of these on the studies grid as a removal. Refused with a message when modification
        /// is not allowed.
        /// </summary>
        private void ugridSeriesMembers_SelectionDrag(object sender, CancelEventArgs e)
        {
            if (AllowSeriesStudyModification())
            {
                ugridSeriesMembers.DoDragDrop(ugridSeriesMembers.Selected.Rows, DragDropEffects.Copy);
            }
            else
            {
                MessageBoxCS.Show(s_ERROR_MODIFY_SAVED_INUSE_STUDIES, "Vue RIS");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Rows dragged from within the member grid are ignored, so a drag inside this grid does
        /// not reorder members. Rows whose band key differs from this grid's band, such as
        /// catalogue rows, are added to the active series.
        /// </summary>
        private void ugridSeriesMembers_DragDrop(object sender, DragEventArgs e)
        {
            if (!rowIsDroppedFromSeriesMembersView(e))
            {
                SelectedRowsCollection droppedRows =
                    (SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));

                if (droppedRows != null && droppedRows.Count > 0)
                {
                    if (droppedRows[0].Band.Key != ugridSeriesMembers.Rows.Band.Key)
                    {
                        addStudiesToSeries(droppedRows);
                    }
                }
            }
        }

        private void ugridSeriesMembers_DragOver(Object sender, DragEventArgs e)
        {
            // Any drag over the member grid shows the copy effect; what is accepted is decided in
            // ugridSeriesMembers_DragDrop.
            e.Effect = DragDropEffects.Copy;
        }

        private void ugridSeriesMembers_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Raised when the grid binds its data source in connectSeriesMembersViewToModel; by
            // then the column names it uses are already cached.
            initSeriesMemberGrid();
        }

        private void ugridSeriesMembers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete removes members only when there is an active row and the first row is
                // visible, since hideSeriesMembersGridRows can hide every row.
                if (ugridSeriesMembers.ActiveRow != null && !ugridSeriesMembers.Rows[0].Hidden)
                {
                    cntxtMenuItem_RemoveSeriesMember_Click(sender, e);
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                // Return opens the active cell for editing, dropping down its list or calculator.
                ugridSeriesMembers.PerformAction(UltraGridAction.EnterEditModeAndDropdown, false, false);
            }
        }

        /// <summary>
        /// Added to stop user from (de)sequencing the Studies.
        /// </summary>
        private void ugridSeriesMembers_AfterSortChange(object sender, BandEventArgs e)
        {
            // The member grid must stay sorted by ascending sequence number. If the sequence
            // column is not among the sorted columns, or is sorted descending, every sort is
            // removed and an ascending sort on it is put back; for example, clicking the
            // description header leaves the order by sequence.
            if (
                (
                    !(
                        ugridSeriesMembers.DisplayLayout.Bands[0].SortedColumns.Contains(
                            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_SequenceNumberColumn_Name]
                            )
                        )
                )
                ||
                ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_SequenceNumberColumn_Name].SortIndicator !=
                 SortIndicator.Ascending
                )
            {
                ugridSeriesMembers.DisplayLayout.Bands[0].SortedColumns.Clear();
                ugridSeriesMembers.DisplayLayout.Bands[0].SortedColumns.Add(
                    dsSeriesMembers_SequenceNumberColumn_Name, false
                    );
            }
        }

        private bool AllowSeriesStudyModification()
        {
            // Consulted by the move, drag and remove-menu handlers; a false result makes them show
            // the in-use message instead of changing members.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        private bool AllowSeriesStudyModification(decimal[] keys)
        {
            return true;
        }

        /// <summary>
        /// Adds each dropped or selected study as a new member of the active series, numbering them
        /// after the current highest sequence: with members 1 to 3, two studies become 4 and 5. The
        /// same study can be added again as another member, since no membership check happens here.
        /// Needs an active row in both the studies grid and the series grid; any exception, such as
        /// a missing active row, is reported with the drag-drop message.
        /// </summary>
        private void addStudiesToSeries(SelectedRowsCollection droppedRows)
        {
            try
            {
                // Sized from the studies grid's selection, which is also the collection passed in
                // by the add button, the menu and a drag from that grid.
                decimal[] newlyAddedStudyItemKeys = new decimal[ugridStudies.Selected.Rows.Count];
                decimal newlyAddedStudyItemKey_temp;
                int indexOfNewArrayElementToAdd = 0;

                decimal activedStudyKey_temp;

                // The study active in the catalogue is remembered so its new member row can be
                // activated afterwards.
                activedStudyKey_temp = Convert.ToDecimal(ugridStudies.ActiveRow.Cells[dsStudy_KeyColumn_Name].Value.ToString());

                //
                // Prepares new rows for insertion into the series model.
                //
                int dataTableSequenceNumber = getNextSequenceNumberForSeriesSelectedInView();
                string seriesKey = getSelectedSeriesGridKey();

                foreach (UltraGridRow studyRow in droppedRows)
                {
                    // The cast requires the cell to hold a boxed decimal; any other type throws
                    // and ends up in the catch below.
                    decimal studyKey = (decimal)(studyRow.Cells[dsStudy_KeyColumn_Name].Value);

                    // The post-increment hands each study the next number in turn.
                    addNewStudyRowToSeriesModel(
                        dataTableSequenceNumber++, seriesKey, studyKey,
                        out newlyAddedStudyItemKey_temp);

                    newlyAddedStudyItemKeys[indexOfNewArrayElementToAdd] = newlyAddedStudyItemKey_temp;
                    indexOfNewArrayElementToAdd = (indexOfNewArrayElementToAdd + 1);
                }

                // Must refresh view before new data is available.
                //
                // Need to select all studies that we have just dropped.
                //
                loadSeriesMembersGrid();

                // The grid must be reloaded first, so that the new rows exist in it before
                // selectNewRowsInSeriesMembersView searches for them.
                FireDataChange();

                selectNewRowsInSeriesMembersView(newlyAddedStudyItemKeys, activedStudyKey_temp);
            }
            catch (Exception ex)
            {
                String error_message = GUIIntercept.ApplyTranslation(
                    s_MSG__STUDY_DRAG_DROP_EXCEPTION +
                    ":\r\n\r\n{0}");

                MessageBoxCS.Show(String.Format(
                                                  error_message,
                                                  ex.Message),
                                              s_DEFAULT__MSGBOX_TITLE,
                                              false);

                Debug.Assert(ex != null, s_ASSERTION_EXPRESSION, s_MSG__ASSERTION);
            }
        }

        /// <summary>
        /// Removes the selected members: their study keys and member keys are collected first, then
        /// each member row is deleted, the remaining members are renumbered, the grid is reloaded,
        /// and the removed studies are selected in the catalogue so the user sees where they went.
        /// Needs an active member row; a failure is reported with the drag-drop message.
        /// </summary>
        private void removeStudiesFromSeries(SelectedRowsCollection droppedRows)
        {
            try
            {
                // Sized from the member grid's selection, which is the collection passed in by the
                // buttons, the menu and a drag from the member grid.
                int dropped = ugridSeriesMembers.Selected.Rows.Count;
                decimal[] studyKeysForDataSetDeletion = new decimal[dropped];
                decimal[] studyItemKeysForDataSetDeletion = new decimal[dropped];

                int indexOfStudyArrayElementToRemove = 0;

                //
                // Find the key for the study selected in the active window.
                //
                decimal studyKeyInActiveSeriesMemberView =
                    Convert.ToDecimal(ugridSeriesMembers.ActiveRow.Cells[dsStudy_KeyColumn_Name].Value.ToString());

                foreach (UltraGridRow droppedRow in droppedRows)
                {
                    //
                    // Find the key for the study selected in the dragged selection.
                    //
                    studyKeysForDataSetDeletion[indexOfStudyArrayElementToRemove] =
                        (decimal)(droppedRow.Cells[dsStudy_KeyColumn_Name].Value);

                    //
                    // Find the key for the series member selected in the dragged selection.
                    //
                    studyItemKeysForDataSetDeletion[indexOfStudyArrayElementToRemove] =
                        (decimal)(droppedRow.Cells[dsSeriesMembers_KeyColumn_Name].Value);

                    indexOfStudyArrayElementToRemove++;
                }

                for (int i = 0; i < indexOfStudyArrayElementToRemove; i++)
                {
                    // Deletes by member key, so removing one copy of a study leaves any other copy
                    // in the series untouched.
                    removeSeriesMembersRowFromSeriesModel(studyItemKeysForDataSetDeletion[i]);
                }

                // Renumbering comes right after the deletes so the remaining members get
                // consecutive numbers: removing member 2 of 1, 2, 3, 4 gives 1, 2, 3.
                reSequenceSeriesMembers();

                loadSeriesMembersGrid();

                FireDataChange();

                selectNewRowsInStudiesView(studyKeysForDataSetDeletion, studyKeyInActiveSeriesMemberView);
            }
            catch (Exception ex)
            {
                String error_message = GUIIntercept.ApplyTranslation(
                    s_MSG__STUDY_DRAG_DROP_EXCEPTION +
                    ":\r\n\r\n{0}");

                MessageBoxCS.Show(String.Format(
									  error_message, 
									  ex.Message),        
                                              s_DEFAULT__MSGBOX_TITLE, 
                                              false );

                Debug.Assert(ex != null, s_ASSERTION_EXPRESSION, s_MSG__ASSERTION);
            }
        }

        /// <summary>
        /// Gives the current members of the active series consecutive sequence numbers starting at
        /// 1 while keeping their order. The view is sorted by sequence and filtered to the series,
        /// so view row i is the i-th member by order and receives i + 1: members numbered 1, 3, 4
        /// become 1, 2, 3. Deleted members are left out of both the copy and the view.
        /// </summary>
        private void reSequenceSeriesMembers()
        {
            int sequenceNumber = 1;
            DataView kDataView = new DataView();
            kDataView.Table = dtSeriesMembers;
            // Renumbering in sequence order keeps the members' order.
            kDataView.Sort = dsSeriesMembers_SequenceNumberColumn_Name;

            DataTable kDataTable = getMemberStudiesForTheSeriesCurrentlySelectedInTheGrid();
            for (int i = 0; i < kDataTable.Rows.Count; i++)
            {
                DataRow kDataRow = kDataTable.Rows[i];

                if (kDataRow.RowState != DataRowState.Deleted)
                {
                    // View must be refiltered for each row.
                    //
                    kDataView.RowFilter = dsSeries_KeyColumn_Name + s_EQUALS + kDataRow[dsSeries_KeyColumn_Name];
                    kDataView[i][dsSeriesMembers_SequenceNumberColumn_Name] = sequenceNumber;
                }
                sequenceNumber++;
            }
        }

        /// <summary>
        /// Selects each catalogue row whose key is in the list and deselects the others; the row
        /// for activeStudyKey is also activated. Each row is compared with every key, so the cost
        /// grows with rows times keys.
        /// </summary>
        private void selectNewRowsInStudiesView(decimal[] studyKeyArray, decimal activeStudyKey)
        {
            for (int i = 0; i < ugridStudies.Rows.Count; i++)
            {
                foreach (decimal studyKey in studyKeyArray)
                {
                    decimal keyValue = Convert.ToDecimal(ugridStudies.Rows[i].Cells[dsStudy_KeyColumn_Name].Value.
                                                             ToString());

                    if (keyValue == studyKey)
                    {
                        ugridStudies.Rows[i].Selected = true;

                        if (studyKey == activeStudyKey)
                            ugridStudies.Rows[i].Activate();
                        break;
                    }
                    ugridStudies.Rows[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// Delete marks a saved member for removal on the next update and discards an Added one. A
        /// key that is not found gives null, and the resulting exception is caught by
        /// removeStudiesFromSeries.
        /// </summary>
        private void removeSeriesMembersRowFromSeriesModel(decimal seriesMemberKey)
        {
            // Mark for deletion data model rows through seriesMemberRows (the drag-drop 'draggees')
            (dtSeriesMembers.FindBySTUDY_SERIES_ITEM_KEY(seriesMemberKey)).Delete();
        }

        /// <summary>
        /// Clears the member selection, then selects the rows whose member key is in the list; the
        /// new row for the study that was active in the catalogue is also activated.
        /// </summary>
        private void selectNewRowsInSeriesMembersView(decimal[] studyItemKeyArray, decimal activeStudyKey)
        {
            if (ugridSeriesMembers.Rows.Count != 0)
                ugridSeriesMembers.Rows[0].Selected = false;

            ugridSeriesMembers.ActiveRow = null;
            ugridSeriesMembers.Selected.Rows.Clear();

            for (int i = 0; i < ugridSeriesMembers.Rows.Count; i++)
            {
                foreach (decimal studyItemKey in studyItemKeyArray)
                {
                    if (Convert.ToDecimal(ugridSeriesMembers.Rows[i].Cells[dsSeriesMembers_KeyColumn_Name].Value.ToString()) ==
                        studyItemKey)
                    {
                        ugridSeriesMembers.Rows[i].Selected = true;
                        if (Convert.ToDecimal(ugridSeriesMembers.Rows[i].Cells[dsSeriesMembers_StudyCodeColumn_Name].Value.ToString()) ==
                            activeStudyKey)
                            ugridSeriesMembers.Rows[i].Activate();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The key is read only after the row has been added, since the caller uses it to find the
        /// new grid row.
        /// </summary>
        private void addNewStudyRowToSeriesModel(int nextSequenceNumber, string seriesKey, decimal studyKey, out decimal study_series_item_Key)
        {
            // ONLY SPECIFY SAME DEFAULTS AS THE RIS PRESENTATION.
            //
            StudySeries.STUDY_SERIES_ITEMRow _studySeriesRow =
                getNewSeriesModelMembersRow(nextSequenceNumber, seriesKey, studyKey);

            // Inserts new row into the series item model.
            //
            dsSeries.STUDY_SERIES_ITEM.AddSTUDY_SERIES_ITEMRow(_studySeriesRow);

            study_series_item_Key = _studySeriesRow.STUDY_SERIES_ITEM_KEY;
        }

        /// <summary>
        /// Builds a detached member row: series and study keys, the given sequence number, a study
        /// group chosen by StudyRPKey, both pauses at their defaults of 0, and the work-day flag
        /// set to Y.
        /// </summary>
        private StudySeries.STUDY_SERIES_ITEMRow getNewSeriesModelMembersRow(int nextSequenceNumber, string seriesKey,
                                                                             decimal studyKey)
        {
            StudySeries.STUDY_SERIES_ITEMRow _drNewSeriesMember = dsSeries.STUDY_SERIES_ITEM.NewSTUDY_SERIES_ITEMRow();

            _drNewSeriesMember.STUDY_SERIES_KEY = Convert.ToDecimal(seriesKey);
            _drNewSeriesMember.SPS_CODE_KEY = Convert.ToDecimal(studyKey);
            _drNewSeriesMember.SEQUENCE_ID = nextSequenceNumber;
            _drNewSeriesMember.RP_CODE_KEY = StudyRPKey(studyKey);
            _drNewSeriesMember.MAXIMUM_MINUTES_AFTER = s_DEFAULT__START_PAUSE_MAX;
            _drNewSeriesMember.MINIMUM_MINUTES_BEFORE = s_DEFAULT__START_PAUSE_MIN;
            _drNewSeriesMember.ONLY_ON_NORMAL_WORK_DAY = s_YES;

            return _drNewSeriesMember;
        }

        /// <summary>
        /// Picks the study group (RP code) for a study from the procedure plan. Plan rows for the
        /// study are sorted by USE_AS_DEFAULT descending, so a "Y" row comes first when there is
        /// one. When the first row's flag is empty, the RP code of any plan row flagged "Y", from
        /// any study, is used if one exists; otherwise, and for a flag such as "N", the first row's
        /// own code is taken. A study with no plan rows gets the first RP code in the lookup table.
        /// </summary>
        private decimal StudyRPKey(decimal studyKey)
        {
            decimal myReturn;
            DataRow[] _dataRow = _PPlanDS.RP_PLAN.Select(_PPlanDS.RP_PLAN.SPS_CODE_KEYColumn.ColumnName + " = " +
                                                         studyKey, _PPlanDS.RP_PLAN.USE_AS_DEFAULTColumn.ColumnName + " DESC");

            if (_dataRow.Length > 0)
            {
                if (_dataRow[0][_PPlanDS.RP_PLAN.USE_AS_DEFAULTColumn.ColumnName].ToString() == "")
                {
                    DataRow[] _defaultRPKey =
                        _PPlanDS.RP_PLAN.Select(_PPlanDS.RP_PLAN.USE_AS_DEFAULTColumn.ColumnName + " = 'Y'");

                    if (_defaultRPKey.Length > 0)
                        return decimal.Parse(_defaultRPKey[0][_PPlanDS.RP_PLAN.RP_CODE_KEYColumn.ColumnName].ToString());
                }
                myReturn = decimal.Parse(_dataRow[0][_PPlanDS.RP_PLAN.RP_CODE_KEYColumn.ColumnName].ToString());
            }
            else
                myReturn = _RPCodesDS.RP_CODE[0].RP_CODE_KEY;

            return myReturn;
        }

        /// <summary>
        /// Returns the highest sequence number among the active series' current members plus one:
        /// members 1, 2 and 5 give 6, and a series with no members gives 1. The view carries no
        /// sort, which does not matter for finding a maximum.
        /// </summary>
        private int getNextSequenceNumberForSeriesSelectedInView()
        {
            string seriesKey = getSelectedSeriesGridKey();
            int intNextSequenceNumber = 0;
            DataView kDataView = new DataView();
            kDataView.Table = dtSeriesMembers;

            DataTable kDataTable = getMemberStudiesForTheSeriesCurrentlySelectedInTheGrid();
            for (int i = 0; i < kDataTable.Rows.Count; i++)
            {
                DataRow kDataRow = kDataTable.Rows[i];

                if (kDataRow.RowState != DataRowState.Deleted)
                {
                    // View must be refiltered for each row.
                    //
                    kDataView.RowFilter = dsSeries_KeyColumn_Name + s_EQUALS + kDataRow[dsSeries_KeyColumn_Name];
                    int localSequenceNumber = Convert.ToInt32(kDataView[i][dsSeriesMembers_SequenceNumberColumn_Name].ToString());
                    if (localSequenceNumber > intNextSequenceNumber)
                    {
                        intNextSequenceNumber = localSequenceNumber;
                    }
                }
            }
            return intNextSequenceNumber = intNextSequenceNumber + 1;
        }

        /// <summary>
        /// Linear scan of the series table that returns the table index of the row with the given
        /// key, or Int32.MinValue when there is none. Rows whose key cannot be read, such as
        /// deleted rows, throw on access and are skipped.
        /// </summary>
        private int getDataSetIndexOfSeriesBySeriesKey(decimal pkOfSelectedSeriesInGrid)
        {
            int resultOfErrorCondition = Int32.MinValue;

            for (int i = 0; i < dtSeries.Count; i++)
            {
                decimal aSeriesPK = new Decimal(-1, -1, -1, true, 0);

                try
                {
                    aSeriesPK = Decimal.Parse(dsSeries.STUDY_SERIES[i].STUDY_SERIES_KEY.ToString());
                    Console.WriteLine(String.Concat(i, ":", dtSeries[i].STUDY_SERIES_KEY));
                }

                catch (Exception)
                {
                    continue;
                }

                if (aSeriesPK == pkOfSelectedSeriesInGrid)
                    return i;
            }

            return resultOfErrorCondition;
        }

        /// <summary>
        /// 
        /// </summary>
        private void initSeriesMemberGrid()
        {
            // Column sizing rules are applied first so the widths set below are honoured by the
            // final auto resize.
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugridSeriesMembers);
            BindableValueList ddlRPCodes = new BindableValueList();

            // Study groups are offered in description order and shown by their description.
            DataView kDataView = new DataView(_RPCodesDS.RP_CODE, "",
                                              _RPCodesDS.RP_CODE.DESCRIPTIONColumn.ColumnName,
                                              DataViewRowState.CurrentRows);
            
            ddlRPCodes.DataSource = kDataView;
            ddlRPCodes.DisplayMember = _RPCodesDS.RP_CODE.DESCRIPTIONColumn.ColumnName;
            // Shares the screen's BindingContext so the value list binds to the view.
            ddlRPCodes.BindingContext = BindingContext;
            ugridSeriesMembers.DisplayLayout.GroupByBox.Hidden = true;

            ugridSeriesMembers.DisplayLayout.Bands[0].Override.AllowRowFiltering = DefaultableBoolean.False;
            ugridSeriesMembers.DisplayLayout.Bands[0].Override.AllowUpdate = DefaultableBoolean.True;
            ugridSeriesMembers.DisplayLayout.Bands[0].Override.CellAppearance.TextTrimming =
                TextTrimming.EllipsisCharacter;
            ugridSeriesMembers.DisplayLayout.Bands[0].ColHeaderLines = s_HEADER_LINES__SERIES_MEMBERS_GRID;
            ugridSeriesMembers.DisplayLayout.Bands[0].Override.HeaderClickAction = HeaderClickAction.Default;
            ugridSeriesMembers.DisplayLayout.Bands[0].Override.SelectTypeCol = SelectType.None;
            // Sorted ascending by sequence number from the start;
            // ugridSeriesMembers_AfterSortChange keeps it that way.
            ugridSeriesMembers.DisplayLayout.Bands[0].SortedColumns.Add(
                dsSeriesMembers_SequenceNumberColumn_Name, 
                false);

            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_SequenceNumberColumn_Name].Header.VisiblePosition = 1;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_SequenceNumberColumn_Name].Width = 30;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_SequenceNumberColumn_Name].Header.Caption =
                string.Empty;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_SequenceNumberColumn_Name].CellClickAction = 
                CellClickAction.RowSelect;


            // Member key, series key, study key and last-updated columns stay hidden; the study is
            // shown through the "key - description" column instead.
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_KeyColumn_Name].Hidden = true;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeries_KeyColumn_Name].Hidden = true;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_RPCodeColumn_Name].Header.Caption =
                s_HEADER__RP_CODE;
            // DropDownValidate accepts only study groups present in the list.
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_RPCodeColumn_Name].Style = ColumnStyle.DropDownValidate;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_RPCodeColumn_Name].Hidden = false;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_RPCodeColumn_Name].ValueList =
                ddlRPCodes;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_RPCodeColumn_Name].Width = 30;

            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_StudyCodeColumn_Name].Hidden = true;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_MinPauseColumn_Name].Header.Caption =
                s_HEADER__START_PAUSE_MIN;
            // Both pause columns share this calculator editor and its spin button.
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_MinPauseColumn_Name].EditorControl = calcEd_SeriesMembersGrid_PauseColumn;

            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_MinPauseColumn_Name].Width =
                s_HEADER_WIDTH__START_PAUSE_MIN;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_MaxPauseColumn_Name].Header.Caption =
                s_HEADER__START_PAUSE_MAX;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_MaxPauseColumn_Name].EditorControl =
                calcEd_SeriesMembersGrid_PauseColumn;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_MaxPauseColumn_Name].Width =
                s_HEADER_WIDTH__START_PAUSE_MAX;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_WeekdaysOnlyColumn_Name].Header.
                Caption = s_HEADER__EXCLUDE_WEEKENDS;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_WeekdaysOnlyColumn_Name].Width =
                s_HEADER_WIDTH__EXCLUDE_WEEKENDS;
            // The column stores text flags such as Y, so a CheckEditorDataFilter sits between
            // those values and the check box.
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_WeekdaysOnlyColumn_Name].Style = ColumnStyle.CheckBox;
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_WeekdaysOnlyColumn_Name].Editor.
                DataFilter = new CheckEditorDataFilter();
            ugridSeriesMembers.DisplayLayout.Bands[0].Columns[dsSeriesMembers_LastUpdatedColumn_Name].Hidden = true;

            StandardUltraGridLayout.PerformColumnAutoResize(ugridSeriesMembers);
        }

        /// <summary>
        /// 
        /// </summary>
        private void cntxtMenuItem_AddStudyToSeries_Click(object sender, EventArgs e)
        {
            // Unlike the arrow button, the menu item tells the user when nothing is selected.
            if (ugridStudies.Selected.Rows.Count == 0)
            {
                // There are no studies selected for addition.
                //
                MessageBoxCS.Show("There are no Studies selected for addition. Please select a Study and retry.",
                                            "Addition failure");
            }
            else
            {
                // Wraps a call to the series addition with error handling.
                //
                addStudiesToSeries(ugridStudies.Selected.Rows);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void cntxtMenuItem_RemoveSeriesMember_Click(object sender, EventArgs e)
        {
            if (ugridSeriesMembers.Selected.Rows.Count == 0)
            {
                // There are no studies selected for removal.
                //
                MessageBoxCS.Show("There are no Studies selected for removal. Please select a Study and retry.",
                                            "Removal failure");
            }
            else
            {
                // Permission is checked before the pause-cell selection is reset and the members
                // are removed.
                if (AllowSeriesStudyModification())
                {
                    clearMinMaxSelection();

                    SelectedRowsCollection rowsToBeRemoved = ugridSeriesMembers.Selected.Rows;
                    if (rowsToBeRemoved.Count == 0)
                    {
                        return;
                    }

                    // Wraps a call to the series removal with error handling.
                    //
                    removeStudiesFromSeries(rowsToBeRemoved);
                }
                else
                {
                    MessageBoxCS.Show(s_ERROR_MODIFY_SAVED_INUSE_STUDIES,
                                                "Vue RIS");
                }
            }
        }

        private void ugridStudies_DragDrop(object sender, DragEventArgs e)
        {
            // Only member rows dropped on the catalogue are acted on; the drop removes them from
            // the series.
            if (rowIsDroppedFromSeriesMembersView(e))
            {
                SelectedRowsCollection droppedRows = (SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));
                removeStudiesFromSeries(droppedRows);
            }
        }

        /// <summary>
        /// Tells where a drag came from by reading the sequence column from the first dropped row.
        /// Rows from the studies grid have no such column and throw, which yields false, as does
        /// data that holds no grid rows, such as text dragged from another program.
        /// </summary>
        private bool rowIsDroppedFromSeriesMembersView(DragEventArgs e)
        {
            try
            {
                // Only the first data format is read. Data that is not a row collection fails the
                // cast, and rows without the sequence column throw on the cell lookup; both end in
                // the catch and give false.
                string[] formatArray = e.Data.GetFormats();
                SelectedRowsCollection selectedRows = (SelectedRowsCollection)e.Data.GetData(formatArray[0]);

                string seriesMemberSequenceIdOfDroppedRow =
                    selectedRows[0].Cells[dsSeriesMembers_SequenceNumberColumn_Name].Value.ToString();
                return true;
            }

            catch (Exception ex)
            {
                Debug.Assert(ex != null, s_ASSERTION_EXPRESSION, s_MSG__ASSERTION);
                return false;
            }
        }

        private void ugridStudies_DragOver(Object sender, DragEventArgs e)
        {
            // Only drags of member rows get the copy effect; others keep the effect the event
            // arrived with.
            if (rowIsDroppedFromSeriesMembersView(e))
                e.Effect = DragDropEffects.Copy;
        }

        private void ugridStudies_SelectionDrag(object sender, CancelEventArgs e)
        {
            // The catalogue's selected rows travel as the drag data; ugridSeriesMembers_DragDrop
            // adds them to the series.
            ugridStudies.DoDragDrop(ugridStudies.Selected.Rows,
                                    DragDropEffects.Copy);
        }

        /// <summary>
        /// 
        /// </summary>
        private void StudySeriesScreen_Load(object sender, EventArgs e)
        {
            // The lookups are fetched first because the study group drop-down and StudyRPKey read
            // them.
            _RPCodesDS = (RPCodes) RISDataStore.getInstance().getLookupTable(_RPCodesDS.DataSetName);
            _PPlanDS = (ProcedurePlan) RISDataStore.getInstance().getLookupTable(_PPlanDS.DataSetName);

            // Loads data and caches column names, which everything below relies on.
            connectToDatabaseAndSetupMetadata();

            // The calculator editor gets its spin button before the member grid is bound and
            // assigns that editor to the pause columns.
            initGridEditors();

            connectStudiesModelToView();
            initStudiesGrid();

            connectSeriesGridAndDataSet();
            initSeriesGrid();

            // Binding raises InitializeLayout, which runs initSeriesMemberGrid.
            connectSeriesMembersViewToModel();

            // Selecting the first series fills the member grid through the activation event.
            activateAndSelectFirstSeriesInGrid();
            // Validators are attached only after the initial load and binding have finished.
            subscribeToDataSetErrorHandlers();
            resetSeriesButtons();
            changeDeActiveSeriesState();
            // The catalogue starts with nothing selected, so the add arrow starts disabled.
            ugridStudies.ActiveRow = null;
            ugridStudies.Selected.Rows.Clear();

            btnAddStudy.Enabled = false;
        }

        private void connectSeriesMembersViewToModel()
        {
            // The view covers every member of every series until loadGridlWithSeriesMembers sets a
            // filter.
            dvuSeriesMembersGrid = new DataView(dsSeries.STUDY_SERIES_ITEM);
            // The code-and-description column is added before binding, so the grid has it from the start.
            if (!dsSeries.STUDY_SERIES_ITEM.Columns.Contains(s_SERIES_MEMBER_CONCAT_COLUMN_NAME))
            {
                dsSeries.STUDY_SERIES_ITEM.Columns.Add(s_SERIES_MEMBER_CONCAT_COLUMN_NAME, typeof(string));
            }
            ugridSeriesMembers.DataSource = dvuSeriesMembersGrid;
        }

        private void resetSeriesButtons()
        {
            // A DataView counts only current rows, so deleted series do not count, while hidden
            // inactive ones do.
            DataView dv = new DataView(dtSeries);

            if (dv.Count > 0)
            {
                btnDeleteSeries.Enabled = true;
                cntxtMenuItem_DeleteSeries.Enabled = true;
            }
            else
            {
                btnDeleteSeries.Enabled = false;
                cntxtMenuItem_DeleteSeries.Enabled = false;
            }
        }

        /// <summary>
        /// Removing each handler before adding it leaves one subscription even if this method is
        /// called again.
        /// </summary>
        private void subscribeToDataSetErrorHandlers()
        {
            dtSeries.ColumnChanging -= dtSeries_ColumnChanging;
            dtSeries.ColumnChanging += dtSeries_ColumnChanging;
            dtSeriesMembers.ColumnChanging -= dtSeriesMembers_ColumnChanging;
            dtSeriesMembers.ColumnChanging += dtSeriesMembers_ColumnChanging;
        }

        /// <summary>
        /// Validates the uniqueness of the series name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtSeries_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Name uniqueness is checked before the value is stored, using the proposed value.
            validateNameColumnValueInSeriesDataSet(e.Row, e.Column, e.ProposedValue);
        }

        /// <summary>
        /// For a proposed maximum (isNewMaxValue), true when it is below the row's current minimum,
        /// e.g. minimum 30 and proposed maximum 20. For a proposed minimum, true when it is above
        /// the current maximum. An empty stored maximum or a null row gives false.
        /// </summary>
        private bool maxPausePrecedesMinPause(DataRow row, string value, bool isNewMaxValue)
        {
            if (row == null || string.Empty.Equals(row[dsSeriesMembers_MaxPauseColumn_Name].ToString()))
            {
                return false;
            }
            else if (isNewMaxValue)
            {
                return Convert.ToInt32(value) < Convert.ToInt32(row[dsSeriesMembers_MinPauseColumn_Name].ToString());
            }
            else
            {
                return Convert.ToInt32(value) > Convert.ToInt32(row[dsSeriesMembers_MaxPauseColumn_Name].ToString());
            }
        }

        /// <summary>
        /// Mirror check: for a proposed minimum, true when it exceeds the current maximum, e.g.
        /// maximum 30 and proposed minimum 40; for a proposed maximum, true when it is below the
        /// current minimum. An empty stored minimum or a null row gives false.
        /// </summary>
        private bool minPauseExceedsMaxPause(DataRow row, string value, bool isNewMinValue)
        {
            if (row == null || string.Empty.Equals(row[dsSeriesMembers_MinPauseColumn_Name].ToString()))
            {
                return false;
            }
            else if (isNewMinValue)
            {
                return Convert.ToInt32(value) > Convert.ToInt32(row[dsSeriesMembers_MaxPauseColumn_Name].ToString());
            }
            else
            {
                return Convert.ToInt32(value) < Convert.ToInt32(row[dsSeriesMembers_MinPauseColumn_Name].ToString());
            }
        }

        /// <summary>
        /// Checks only the pause columns. A conflict puts an error on the changed column and calls
        /// ClearChanges; nothing cancels the change, so the value is still stored. A change with no
        /// conflict clears the pause errors on every member row in the view. Example: minimum 10
        /// and maximum 30; a proposed minimum of 40 is flagged with the minimum message.
        /// </summary>
        private void validatePauseColumnValuesInSeriesMembersDataSet(DataColumnChangeEventArgs e)
        {
            DataRow thisRow = e.Row;
            DataColumn thisColumn = e.Column;
            Object thisValue = e.ProposedValue;

            if (dsSeriesMembers_MinPauseColumn_Name == thisColumn.ColumnName ||
                dsSeriesMembers_MaxPauseColumn_Name == thisColumn.ColumnName)
            {
                if (minPauseExceedsMaxPause(thisRow, thisValue.ToString(),
                                            dsSeriesMembers_MinPauseColumn_Name == thisColumn.ColumnName))
                {
                    thisRow.SetColumnError(thisColumn,
                                           s_MSG__SERIES_MEMBERS_PAUSE_MIN_CONSTRAINT_VIOLATION);
                    ClearChanges();
                }
                else if (maxPausePrecedesMinPause(thisRow, thisValue.ToString(),
                                                  dsSeriesMembers_MaxPauseColumn_Name == thisColumn.ColumnName))
                {
                    thisRow.SetColumnError(thisColumn,
                                           s_MSG__SERIES_MEMBERS_PAUSE_MAX_CONSTRAINT_VIOLATION);

                    ClearChanges();
                }
                else
                {
                    for (int idxView = 0; idxView < dvuSeriesMembersGrid.Count; idxView++)
                    {
                        DataRow row = dvuSeriesMembersGrid[idxView].Row;
                        clearPauseColumnErrors(dsSeriesMembers_MinPauseColumn_Name, row);
                        clearPauseColumnErrors(dsSeriesMembers_MaxPauseColumn_Name, row);
                    }
                }
            }
        }

        private void ugridSeriesMembers_BeforeCellUpdate(object sender,
                                                    Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
        }

        /// <summary>
        /// Clears an error only when its text is one of the two pause messages, leaving any other
        /// error on the column in place.
        /// </summary>
        private static void clearPauseColumnErrors(string columnName, DataRow thisRow)
        {
            if (thisRow != null)
            {
                if ((thisRow.GetColumnError(columnName) != null) &&
                    (string.Empty != thisRow.GetColumnError(columnName)) &&
                    ((s_MSG__SERIES_MEMBERS_PAUSE_MAX_CONSTRAINT_VIOLATION.Equals(thisRow.GetColumnError(columnName)) ||
                      s_MSG__SERIES_MEMBERS_PAUSE_MIN_CONSTRAINT_VIOLATION.Equals(thisRow.GetColumnError(columnName)))))
                {
                    thisRow.SetColumnError(columnName, string.Empty);
                }
            }
        }

        /// <summary>
        /// True when any current series row already has this name. The value is escaped with
        /// UtilsLib.EscapeChars before it goes into the quoted filter. During ColumnChanging the
        /// edited row still holds its old name, so re-entering a row's own name counts as a match.
        /// Matching follows the table's CaseSensitive setting.
        /// </summary>
        private bool thisColumnValueAlreadyExistsInSeriesDataSet(DataColumn column, Object value)
        {
            DataView dv2 = new DataView(column.Table);
            String uniqueFilter2 = dsSeries_NameColumn_Name + s_EQUALS + s_SINGLE_QUOTE +
                                   UtilsLib.EscapeChars(value.ToString()) + s_SINGLE_QUOTE;

            dv2.RowFilter = uniqueFilter2;

            return (dv2.Count > 0);
        }

        /// <summary>
        /// Acts only on the NAME column. A duplicate gets the uniqueness error and ClearChanges is
        /// called; any other name clears the uniqueness error on every series row, including rows
        /// that still share a name with another.
        /// </summary>
        private void validateNameColumnValueInSeriesDataSet(DataRow row, DataColumn column, Object value)
        {
            if (dsSeries_NameColumn_Name == column.ColumnName)
            {
                if (thisColumnValueAlreadyExistsInSeriesDataSet(column, value))
                {
                    row.SetColumnError(column, s_MSG__SERIES_NAME_UNIQUENESS_CONSTRAINT_VIOLATION);
                    ClearChanges();
                }
                else
                {
                    DataView dv = new DataView(dtSeries);

                    for (int i = 0; i < dv.Count; i++)
                    {
                        DataRow _row = dv[i].Row;

                        string error = _row.GetColumnError(dsSeries_NameColumn_Name);

                        if ((error != null) && (String.Empty != error))
                        {
                            if (s_MSG__SERIES_NAME_UNIQUENESS_CONSTRAINT_VIOLATION.Equals(error))
                            {
                                _row.SetColumnError(column, String.Empty);
                            }
                        }
                    }
                }
            }
        }

        private void initGridEditors()
        {
            // Adds one spin button to the shared calculator editor and routes its clicks to the
            // step handler.
            spinEdBtn_SeriesMembersGrid_PauseColumnCalculatorEditor = new SpinEditorButton();

            calcEd_SeriesMembersGrid_PauseColumn.ButtonsRight.Add(spinEdBtn_SeriesMembersGrid_PauseColumnCalculatorEditor);

            calcEd_SeriesMembersGrid_PauseColumn.EditorSpinButtonClick += calcEd_SeriesMembersGrid_PauseColumn_EditorSpinButtonClick;
        }

        /// <summary>
        /// Keeps the minimum at or below the maximum once a value is committed: a higher minimum
        /// raises the maximum to it, and a lower maximum lowers the minimum to it. Example: minimum
        /// 10, maximum 30, user enters minimum 40: ColumnChanging flags the minimum, then this
        /// handler sets the maximum to 40, whose own ColumnChanging finds no conflict and clears
        /// the pause errors. The values are read from cell text and parsed as integers.
        /// </summary>
        private void ugridSeriesMembers_AfterCellUpdate(object sender, CellEventArgs e)
        {
            int indexOfCurrentCell = e.Cell.Column.Index;

            if (m_COLUMN_INDEX__START_PAUSE_MIN == indexOfCurrentCell)
            {
                // Raises the max column to the min value when the min exceeds it.
                //
                if (Convert.ToInt32(e.Cell.Row.Cells[indexOfCurrentCell].Text) > Convert.ToInt32(e.Cell.Row.Cells[m_COLUMN_INDEX__START_PAUSE_MAX].Text))
                {
                    e.Cell.Row.Cells[m_COLUMN_INDEX__START_PAUSE_MAX].Value = e.Cell.Row.Cells[m_COLUMN_INDEX__START_PAUSE_MIN].Value;
                }
            }
            else if (m_COLUMN_INDEX__START_PAUSE_MAX == indexOfCurrentCell)
            {
                // Lowers the min column to the max value when the max precedes it.
                //
                if (Convert.ToInt32(e.Cell.Row.Cells[indexOfCurrentCell].Text) < Convert.ToInt32(e.Cell.Row.Cells[m_COLUMN_INDEX__START_PAUSE_MIN].Text))
                {
                    e.Cell.Row.Cells[m_COLUMN_INDEX__START_PAUSE_MIN].Value = e.Cell.Row.Cells[m_COLUMN_INDEX__START_PAUSE_MAX].Value;
                }
            }

            FireDataChange();
        }

        private void ugridSeries_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Any committed series cell change marks the screen as changed.
            FireDataChange();
        }

        private void ugridSeriesMembers_CellChange(object sender, CellEventArgs e)
        {
            bool isEditMode = e.Cell.IsInEditMode;



            // Runs while the user types; only the two pause columns are corrected.
            switch (e.Cell.Column.Index)
            {
                case m_COLUMN_INDEX__START_PAUSE_MAX:
                    handlePauseColumnCellValueChange(e, false);
                    break;

                case m_COLUMN_INDEX__START_PAUSE_MIN:
                    handlePauseColumnCellValueChange(e, true);
                    break;
            }
        }

        //
        // We need to remove the trailing underscore
        //

        private String getValueMinusFormattingChars(String value)
        {
            // Returns the text before the first underscore, e.g. "45_" gives "45" and "45" gives
            // "45"; null gives an empty string.
            if (value != null)
            {
                return value.Split(s_UNDERSCORE)[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="firstColumn"></param>
        private static void handlePauseColumnCellValueChange(CellEventArgs e, bool firstColumn)
        {
            // 4 for the minimum column and 5 for the maximum, matching the grid column constants.
            int index = 4 + (firstColumn ? 0 : 1);

            if (e.Cell.Column.Index == index)
            {
                //
                // Uses default minimum.
                //
                decimal minute_number = s_DEFAULT__START_PAUSE_MIN;

                try
                {
                    // A value that parses and is not negative is left as typed.
                    minute_number = Convert.ToInt32(e.Cell.Text);

                    // Creates error condition for setting a negative pause time.
                    //
                    if (minute_number < s_DEFAULT__START_PAUSE_MIN)
                        throw new Exception();
                }


                catch
                {
                    //
                    // if we cannot even parse it then set to the default start pause minimum...
                    //
                    if (e.Cell.Text.Length > 0)
                    {
                        try
                        {
                            // Retries without the last character, so "45x" becomes 45. If that
                            // also fails or is negative, the cell is reset to 0: "-5" fails as
                            // negative, then "-" fails to parse, so 0 is written.
                            minute_number = Convert.ToInt32(e.Cell.Text.Substring(0, e.Cell.Text.Length - 1));

                            // Creates error condition for setting a negative pause time.
                            //
                            if (minute_number < s_DEFAULT__START_PAUSE_MIN)
                                throw new Exception();
                        }

                        catch
                        {
                            e.Cell.Row.Cells[index].Value = s_DEFAULT__START_PAUSE_MIN;
                            return;
                        }
                    }
                    // Empty text skips the retry and writes the default of 0.
                    e.Cell.Value = minute_number;
                }
            }
        }

        /// <summary>
        /// Steps the pause value up or down by the spinner increment.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calcEd_SeriesMembersGrid_PauseColumn_EditorSpinButtonClick(object sender, SpinButtonClickEventArgs e)
        {
            // Get the editor.
            CalcDropDownEditor calcEd = e.Button.Editor as CalcDropDownEditor;

            // Validate against the editor.
            if ((null != calcEd) && calcEd.IsValid)
            {
                int iCurrentValue = 0;

                try
                {
                    // Content that cannot be converted to an integer resets the editor to 0 and
                    // skips the step.
                    iCurrentValue = Convert.ToInt32(calcEd.Value);
                }
                catch
                {
                    calcEd.Value = s_DEFAULT__PAUSE_SPINNER_VALUE;
                    return;
                }

                // Find the type of spin button.
                switch (e.ButtonType)
                {
                        // If it is a prev button.
                    case SpinButtonItem.PreviousItem:
                        // Previous at 0 or below holds at 0, otherwise subtracts 10, e.g. 30
                        // becomes 20; Next adds 10.
                        if (iCurrentValue <= s_DEFAULT__PAUSE_SPINNER_VALUE)
                        {
                            iCurrentValue = s_DEFAULT__PAUSE_SPINNER_VALUE;
                        }
                        else
                        {
                            iCurrentValue -= s_DEFAULT__PAUSE_SPINNER_INCREMENT;
                        }
                        break;
                        // If it is a next button.
                    case SpinButtonItem.NextItem:
                        iCurrentValue += s_DEFAULT__PAUSE_SPINNER_INCREMENT;
                        break;
                }

                calcEd.Value = iCurrentValue;

                // Selecting the text lets the next key typed replace the stepped value.
                if (null != calcEd.TextBox)
                    calcEd.TextBox.SelectAll();
            }
        }

        /// <summary>
        /// Sets up the series grid columns.
        /// </summary>
        private void initSeriesGrid()
        {
            // Hides the key, last-updated and version columns, captions name and description, and
            // shows ACTIVE and REPORT_TOGETHER as check boxes over their text flags. The name
            // column selects the row on click; ugridSeries_MouseDown handles editing names of new
            // rows.
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugridSeries);


            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries.STUDY_SERIES.STUDY_SERIES_KEYColumn.ColumnName].Hidden = true;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_NameColumn_Name].Header.Caption = s_NAME;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_NameColumn_Name].Width = 100;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_NameColumn_Name].CellClickAction = CellClickAction.RowSelect;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_DescrColumn_Name].Header.Caption = s_DESCR;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_DescrColumn_Name].Width = 100;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ActiveColumn_Name].Header.Caption = s_ACTIVE;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ActiveColumn_Name].Style = ColumnStyle.CheckBox;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ActiveColumn_Name].Editor.DataFilter = new CheckEditorDataFilter();
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ActiveColumn_Name].Width = 50;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ReportTogetherColumn_Name].Header.Caption = s_REPORT_TOGETHER;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ReportTogetherColumn_Name].Style = ColumnStyle.CheckBox;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ReportTogetherColumn_Name].Editor.DataFilter = new CheckEditorDataFilter();
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_ReportTogetherColumn_Name].Width = 50;
            ugridSeries.DisplayLayout.Bands[0].Columns[dsSeries_LastUpdatedColumn_Name].Hidden = true;
            ugridSeries.DisplayLayout.Bands[0].Columns[Velneto.RISr2.Datastore.DSDetails.StudySeries.STUDY_SERIES.VERSIONColumn.ColumnName].Hidden = true;

            StandardUltraGridLayout.PerformColumnAutoResize(ugridSeries);
        }

        private void ugridSeries_BeforeRowsDeleted(object sender,
                                              Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            // The grid's own delete is cancelled without its prompt, and the screen's flow runs
            // instead, with its own confirmation and its deactivation of saved series.
            if (e.Rows.Length != 0)
            {
                deleteSeriesSelectedInGrid();

                //
                // Otherwise the row will get removed.
                //
                e.DisplayPromptMsg = false;
                e.Cancel = true;
            }
        }

        private void initStudiesGrid()
        {
            // Whole-row selection; apart from key and description, the catalogue columns listed
            // here are hidden, and the key is captioned as the procedure code.
            StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugridStudies);
            ugridStudies.DisplayLayout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            ugridStudies.DisplayLayout.Bands[0].ColHeaderLines = 4;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_CodeColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_KeyColumn_Name].Header.Caption = s_HEADER__SPS_KEY;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_DescriptionColumn_Name].Header.Caption = s_DESCR;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_DurationColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_ContraIndicationColumn_Name].
                Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_ActiveColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_BodyPartColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_LateralityColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_CodingSchemeKeyColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_CodingSchemeDescrColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_DocTogGroupKeyColumn_Name].Hidden = true;
            ugridStudies.DisplayLayout.Bands[0].Columns[dsStudy_LastUpdatedColumn_Name].Hidden = true;

            StandardUltraGridLayout.PerformColumnAutoResize(ugridStudies);
        }

        /// <summary>
        /// Moves the selected members up one place by rewriting sequence numbers. Nothing happens
        /// when any selected row is already first. Selected rows go up by one, and each unselected
        /// row directly above a block of selected rows drops below that block. Example with members
        /// 1 to 5 and 3 and 4 selected: 3 becomes 2, 4 becomes 3, and 2 becomes 2 + 2 = 4, giving
        /// the order 1, old 3, old 4, old 2, 5.
        /// </summary>
        private void moveSelectedSeriesMembersUpOneRow()
        {
            int[] indicesOfSeriesMembersSelectedInView = getIndicesOfSeriesMembersSelectedInGrid();
            for (int i = 0; i < indicesOfSeriesMembersSelectedInView.Length; i++)
            {
                if (indicesOfSeriesMembersSelectedInView[i] == 0)
                {
                    return;
                }
            }

            //
            // Sets a first position constraint by refusing to move the item.
            //
            int sizeOfArrayOfSeriesMembers = indicesOfSeriesMembersSelectedInView.Length;
            // Keys are saved before the move because grid indices change once the rows are
            // re-sorted.
            decimal[] callerKeyArray = getKeysOfSeriesMembersSelectedInGrid();

            try
            {
                decimal activeSeriesMemberKey =
                    Convert.ToDecimal(ugridSeriesMembers.ActiveRow.Cells[dsSeriesMembers_KeyColumn_Name].Value.ToString());

                string seriesKey = getSelectedSeriesGridKey();

                // Sequence numbers of the selection, in ascending order, which the block-counting
                // helpers require.
                decimal[] selectedSeriesMembersSequenceNumbers = getArrayOfSelectedSeriesMembersGridSequenceNumbers();

                DataView kDataView = new DataView(dtSeriesMembers);
                kDataView.RowFilter = dsSeries_KeyColumn_Name + s_EQUALS + seriesKey;

                for (int rowIndex = 0; rowIndex < kDataView.Count; rowIndex++)
                {
                    DataRowView dr = kDataView[rowIndex];
                    decimal currentRowSequenceNumberInView = Convert.ToDecimal(dr[dsSeriesMembers_SequenceNumberColumn_Name].ToString());

                    // True as the last argument means moving up: the row moves up when it is
                    // itself selected, and moves down when the row below it is selected.
                    if (thisRowIsBeingMovedUpAsPartOfSelectedGridRowMovement(selectedSeriesMembersSequenceNumbers, currentRowSequenceNumberInView, true))
                    {
                        dr[dsSeriesMembers_SequenceNumberColumn_Name] = (currentRowSequenceNumberInView - 1);
                    }
                    else if (thisRowIsBeingMovedDownAsPartOfSelectedGridRowMovement(selectedSeriesMembersSequenceNumbers, currentRowSequenceNumberInView, true))
                    {
                        dr[dsSeriesMembers_SequenceNumberColumn_Name] = currentRowSequenceNumberInView + getCountOfConsecutiveSelectedSeriesMembersDirectlyBelowThisOne(selectedSeriesMembersSequenceNumbers, currentRowSequenceNumberInView);
                    }

                }

                // Reload, then reselect by key, then mark the screen changed.
                loadSeriesMembersGrid();

                reSelectSelectedRowsInSeriesMembersGrid(callerKeyArray, activeSeriesMemberKey);

                FireDataChange();
            }


            catch (Exception ex)
            {
                String error_message = GUIIntercept.ApplyTranslation(
                    s_MSG__STUDY_DRAG_DROP_EXCEPTION +
                    ":\r\n\r\n{0}");

                MessageBoxCS.Show(String.Format(
                                                  error_message,
                                                  ex.Message),
                                              s_DEFAULT__MSGBOX_TITLE,
                                              false);

                Debug.Assert(ex != null, s_ASSERTION_EXPRESSION, s_MSG__ASSERTION);
            }
        }

        /// <summary>
        /// Member keys of the selected rows, parsed from the key cells; an empty array when nothing
        /// is selected.
        /// </summary>
        private decimal[] getKeysOfSeriesMembersSelectedInGrid()
        {
            int sizeOfArrayOfSeriesMembers = ugridSeriesMembers.Selected.Rows.Count;
            decimal[] arrayOfSeriesMembers = new decimal[sizeOfArrayOfSeriesMembers];

            if (0 < sizeOfArrayOfSeriesMembers)
            {
                for (int i = 0; i < sizeOfArrayOfSeriesMembers; i++)
                {
                    arrayOfSeriesMembers[i] =
                        Convert.ToDecimal(ugridSeriesMembers.Selected.Rows[i].Cells[dsSeriesMembers_KeyColumn_Name].Value.ToString());
                }
            }
            return arrayOfSeriesMembers;
        }

        /// <summary>
        /// Keys of the rows directly above each selected row, skipping a selected first row.
        /// Example: selected grid rows 2 and 3 give the keys at rows 1 and 2. Used only for the
        /// move-up permission check.
        /// </summary>
        private decimal[] getKeysOfSeriesMembersToBeMovedDown()
        {
            int sizeOfArrayOfSeriesMembers = ugridSeriesMembers.Selected.Rows.Count;
            List<decimal> arrayOfSeriesMemberKeysToBeMovedDown = new List<decimal>();

            //
            // Accounts for the checking down of indices.
            //
            foreach (UltraGridRow _row in ugridSeriesMembers.Selected.Rows)
            {
                if (_row.Index > 0)
                {
                    arrayOfSeriesMemberKeysToBeMovedDown.Add(Convert.ToDecimal(ugridSeriesMembers.Rows[_row.Index - 1].Cells[dsSeriesMembers_KeyColumn_Name].Value.ToString()));
                }
            }

            decimal[] returnCorrectLengthList = new decimal[arrayOfSeriesMemberKeysToBeMovedDown.Count];

            if (0 < arrayOfSeriesMemberKeysToBeMovedDown.Count)
            {
                for (int i = 0; i < arrayOfSeriesMemberKeysToBeMovedDown.Count; i++)
                {
                    returnCorrectLengthList[i] = arrayOfSeriesMemberKeysToBeMovedDown[i];
                }
            }

            return returnCorrectLengthList;
        }

        /// <summary>
        /// Selects the member rows whose key is in the list and deselects the rest; the row for
        /// activeSeriesMemberKey is also activated.
        /// </summary>
        private void reSelectSelectedRowsInSeriesMembersGrid(decimal[] seriesMembersKeyArray, decimal activeSeriesMemberKey)
        {
            for (int j = 0; j < ugridSeriesMembers.Rows.Count; j++)
            {
                foreach (decimal seriesMemberKey in seriesMembersKeyArray)
                {
                    decimal keyValue = Convert.ToDecimal(ugridSeriesMembers.Rows[j].Cells[dsSeriesMembers_KeyColumn_Name].Value.ToString());

                    if (keyValue == seriesMemberKey)
                    {
                        ugridSeriesMembers.Rows[j].Selected = true;

                        if (seriesMemberKey == activeSeriesMemberKey)
                            ugridSeriesMembers.Rows[j].Activate();
                        break;
                    }
                    ugridSeriesMembers.Rows[j].Selected = false;
                }
            }
        }

        /// <summary>
        /// When moving up, true for the row directly above a selected row (its number + 1 is
        /// selected); when moving down, true for a selected row.
        /// </summary>
        private bool thisRowIsBeingMovedDownAsPartOfSelectedGridRowMovement(decimal[] sequenceArray, decimal aSequenceNumber, bool movingSelectedRowsUp)
        {
            if (movingSelectedRowsUp == false)
            {
                return (sequenceNumberIsInListOfSelectedMembersSequenceNumbers(sequenceArray, aSequenceNumber));
            }
            else
            {
                return (sequenceNumberIsInListOfSelectedMembersSequenceNumbers(sequenceArray, aSequenceNumber + 1));
            }
        }

        /// <summary>
        /// Counts the selected numbers that follow aSequenceNumber without a gap, scanning an
        /// ascending array. Example: { 3, 4 } and 2 give 2, since 3 = 2 + 1 and 4 = 2 + 2; { 3, 5 }
        /// and 2 give 1.
        /// </summary>
        private decimal getCountOfConsecutiveSelectedSeriesMembersDirectlyBelowThisOne(decimal[] sequenceArray, decimal aSequenceNumber)
        {
            decimal relative = 0;

            for (int i = 0; i < sequenceArray.Length; i++)
            {
                if (aSequenceNumber < sequenceArray[i] &&
                    sequenceArray[i] == aSequenceNumber + 1 + relative)
                {
                    relative++;
                }
            }

            return relative;
        }

        /// <summary>
        /// When moving up, true for a selected row; when moving down, true for every unselected
        /// row, which then shifts by the number of selected rows directly above it, usually zero.
        /// </summary>
        private bool thisRowIsBeingMovedUpAsPartOfSelectedGridRowMovement(decimal[] sequenceArray, decimal aSequenceNumber, bool movingSelectedRowsUp)
        {
            if (movingSelectedRowsUp == true)
            {
                return (sequenceNumberIsInListOfSelectedMembersSequenceNumbers(sequenceArray, aSequenceNumber));
            }
            else
            {
                return (!sequenceNumberIsInListOfSelectedMembersSequenceNumbers(sequenceArray, aSequenceNumber));
            }

        }

        /// <summary>
        /// Linear membership test on the sequence numbers.
        /// </summary>
        private bool sequenceNumberIsInListOfSelectedMembersSequenceNumbers(decimal[] sequenceArray, decimal aSequenceNumber)
        {
            for (int i = 0; i < sequenceArray.Length; i++)
            {
                if (aSequenceNumber == (sequenceArray[i]))
                {
                    return true;
                }
            }

            return false;
        }

        private decimal[] getArrayOfSelectedSeriesMembersGridSequenceNumbers()
        {
            SelectedRowsCollection ugSelectedRows = ugridSeriesMembers.Selected.Rows;

            // Sorting orders the selection by row position, so the numbers come out ascending for
            // the block counts.
            ugSelectedRows.Sort();
            int sizeOfArrayOfSeriesMembers = ugSelectedRows.Count;
            decimal[] arrayOfSeriesMembers = new decimal[sizeOfArrayOfSeriesMembers];
            int count = 0;

            foreach (UltraGridRow item in ugSelectedRows)
            {
                // The cast requires the sequence cell to hold a boxed decimal.
                arrayOfSeriesMembers[count] = (decimal)item.Cells[dsSeriesMembers_SequenceNumberColumn_Name].Value;
                count++;
            }

            return arrayOfSeriesMembers;
        }

        /// <summary>
        /// Key of the active series row, not of the selection, normalised through Decimal.Parse,
        /// e.g. "7". Throws when there is no active row.
        /// </summary>
        private String getSelectedSeriesGridKey()
        {
            return Decimal.Parse(ugridSeries.ActiveRow.Cells[dsSeries_KeyColumn_Name].Value.ToString()).ToString();
        }


        /// <summary>
        /// Moves the selected members down one place. Nothing happens when a selected row is the
        /// last member of the series. Selected rows go down by one, and the unselected row directly
        /// below a block moves above it. Example with members 1 to 5 and 2 and 3 selected: 2
        /// becomes 3, 3 becomes 4, and 4 becomes 4 - 2 = 2, giving 1, old 4, old 2, old 3, 5.
        /// </summary>
        private void moveSelectedSeriesMembersDownOneRow()
        {
            String seriesKey = getSelectedSeriesGridKey();

            DataView kDataView = new DataView(dtSeriesMembers);
            kDataView.RowFilter = dsSeries_KeyColumn_Name + s_EQUALS + seriesKey;
            int _numberOfSeriesMemberRowsInSeriesView = kDataView.Count;

            int[] indicesOfSeriesMembersSelectedInView = getIndicesOfSeriesMembersSelectedInGrid();
            for (int j = 0; j < indicesOfSeriesMembersSelectedInView.Length; j++)
            {
                // The last index is the count of this series' current members minus one.
                if (indicesOfSeriesMembersSelectedInView[j] == _numberOfSeriesMemberRowsInSeriesView - 1)
                {
                    return;
                }
            }

            int sizeOfArrayOfSeriesMembers = indicesOfSeriesMembersSelectedInView.Length;
            decimal[] callerKeyArray = getKeysOfSeriesMembersSelectedInGrid();

            try
            {
                decimal activeSeriesMemberKey =
                    Decimal.Parse(ugridSeriesMembers.ActiveRow.Cells[dsSeriesMembers_KeyColumn_Name].Value.ToString());

                decimal[] selectedSeriesMembersSequenceNumbers = getArrayOfSelectedSeriesMembersGridSequenceNumbers();

                for (int rowIndex = 0; rowIndex < _numberOfSeriesMemberRowsInSeriesView; rowIndex++)
                {
                    DataRowView dr = kDataView[rowIndex];

                    decimal currentRowSequenceNumberInView = Decimal.Parse(dr[dsSeriesMembers_SequenceNumberColumn_Name].ToString());

                    // False as the last argument means moving down: unselected rows take the first
                    // branch and move up only when selected rows lie directly above them.
                    if (thisRowIsBeingMovedUpAsPartOfSelectedGridRowMovement(selectedSeriesMembersSequenceNumbers, currentRowSequenceNumberInView, false))
                    {
                        dr[dsSeriesMembers_SequenceNumberColumn_Name] = currentRowSequenceNumberInView - getCountOfConsecutiveSelectedSeriesMembersDirectlyAboveThisOne(selectedSeriesMembersSequenceNumbers, currentRowSequenceNumberInView);
                    }
                    else if (thisRowIsBeingMovedDownAsPartOfSelectedGridRowMovement(selectedSeriesMembersSequenceNumbers, currentRowSequenceNumberInView, false))
                    {
                        dr[dsSeriesMembers_SequenceNumberColumn_Name] = currentRowSequenceNumberInView + 1;
                    }

                }

                loadSeriesMembersGrid();

                reSelectSelectedRowsInSeriesMembersGrid(callerKeyArray, activeSeriesMemberKey);

                FireDataChange();
            }

            catch (Exception ex)
            {
                String error_message = GUIIntercept.ApplyTranslation(
                    s_MSG__STUDY_DRAG_DROP_EXCEPTION +
                    ":\r\n\r\n{0}");

                MessageBoxCS.Show(String.Format(
                                                  error_message,
                                                  ex.Message),
                                              s_DEFAULT__MSGBOX_TITLE,
                                              false);

                Debug.Assert(ex != null, s_ASSERTION_EXPRESSION, s_MSG__ASSERTION);
            }
        }

        /// <summary>
        /// Counts the selected numbers directly preceding aSequenceNumber without a gap, scanning
        /// the ascending array from its end. Example: { 2, 3 } and 4 give 2; for 5 the count is 0,
        /// because 4 is not selected.
        /// </summary>
        private decimal getCountOfConsecutiveSelectedSeriesMembersDirectlyAboveThisOne(decimal[] sequenceArray, decimal aSequenceNumber)
        {
            decimal relative = 0;

            for (int i = sequenceArray.Length - 1; i >= 0; i--)
            {
                if (aSequenceNumber > sequenceArray[i] &&
                    sequenceArray[i] == aSequenceNumber - 1 - relative)
                {
                    relative++;
                }
            }

            return relative;
        }

        private void ugridSeries_AfterRowActivate(object sender, EventArgs e)
        {
            // The first refresh runs before the row is marked selected and the second after it, so
            // the member grid and title follow the selected row.
            updateSeriesViewDependentControlStates();
            ugridSeries.ActiveRow.Selected=true;
            updateSeriesViewDependentControlStates();
            // New stays disabled while any series still has the default empty name, e.g. right
            // after New or Clone until the row is named.
            System.Data.DataRow[] rows =
                this.dsSeries.STUDY_SERIES.Select(
                    this.dsSeries.STUDY_SERIES.NAMEColumn.ColumnName + " = '" + UtilsLib.EscapeChars(s_DEFAULT__NEW_SERIES_NAME) + "'");
            if (rows.Length != 0)
            {
                btnNewSeries.Enabled = false;
                cntxtMenuItem_NewSeries.Enabled = false;
            }
            else
            {
                btnNewSeries.Enabled = true;
                cntxtMenuItem_NewSeries.Enabled = true;
            }
        }

        private void ugridSeriesMembers_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A double click on a member removes the selected members, as the remove arrow does.
            btnRemoveStudy_Click(this, null);
        }

        private void ugridStudies_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A double click on a study adds the selected studies, then the catalogue rows reload
            // their data.
            btnAddStudy_Click(this, null);
            ugridStudies.Rows.Refresh( RefreshRow.ReloadData );
        }

        private void chkDisplayinActive_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or clearing the box shows or hides inactive series at once.
            changeDeActiveSeriesState();
        }

        private void changeDeActiveSeriesState()
        {
            // True when inactive series are to be hidden, i.e. while the box is cleared.
            bool displayInActiveSeries = !chkDisplayinActive.Checked;

            foreach (UltraGridRow ugRow in ugridSeries.Rows)
            {
                StudySeries.STUDY_SERIESRow row =
                    getSeriesDataSetRowFromSeriesGridRow(ugRow);

                // Only rows whose ACTIVE flag is "N" are hidden or shown; other rows keep their
                // visibility.
                if (row.ACTIVE.ToString() == "N")
                {
                    ugRow.Hidden = displayInActiveSeries;
                }
            }

            if (ugridSeries.ActiveCell != null)
            {
                ugridSeries.Rows[ugridSeries.ActiveCell.Row.Index].Selected = true;
                ugridSeries.Rows[ugridSeries.ActiveCell.Row.Index].Activate();
            }

            if (ugridSeries.Selected.Rows.Count > 0)
            {
                // If the selected row has just been hidden, the selection moves to the first
                // visible row.
                if (ugridSeries.Selected.Rows[0].Hidden)
                {
                    foreach (UltraGridRow ugRow in ugridSeries.Rows)
                    {
                        if (!ugRow.Hidden)
                        {
                            ugridSeries.Selected.Rows[0].Selected = false;
                            ugridSeries.Selected.Rows.Clear();
                            ugRow.Selected = true;
                            ugRow.Activate();
                            break;
                        }
                    }
                }
            }
            // After the visibility change, edit mode is entered and, if that succeeded, left again
            // at once.
            if (ugridSeries.PerformAction(UltraGridAction.EnterEditMode))
            {
                ugridSeries.PerformAction(UltraGridAction.ExitEditMode);
            }
        }

        private void StudySeriesScreen_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every Layout event and passes each caption through
            // GUIIntercept.ApplyTranslation.
            btnDeleteSeries.Text = GUIIntercept.ApplyTranslation(btnDeleteSeries.Text, true);
            btnNewSeries.Text = GUIIntercept.ApplyTranslation(btnNewSeries.Text, true);
            chkDisplayinActive.Text = GUIIntercept.ApplyTranslation(chkDisplayinActive.Text, true);
            cntxtMenuItem_AddStudyToSeries.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_AddStudyToSeries.Text, true);
            cntxtMenuItem_DeleteSeries.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_DeleteSeries.Text, true);
            cntxtMenuItem_NewSeries.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_NewSeries.Text, true);
            cntxtMenuItem_RemoveSeriesMember.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_RemoveSeriesMember.Text, true);
            gbxAllStudies.Text = GUIIntercept.ApplyTranslation(gbxAllStudies.Text, true);
            gbxSeriesMembers.Text = GUIIntercept.ApplyTranslation(gbxSeriesMembers.Text, true);
            gbxStudySeries.Text = GUIIntercept.ApplyTranslation(gbxStudySeries.Text, true);
        }

        /// <summary>
        /// Copies the active series into a new row with an empty name and description, the source's
        /// ACTIVE and REPORT_TOGETHER flags, version 1 and the current time, then copies each
        /// member with its sequence, study group, study, pauses and work-day flag onto the new
        /// parent. The name cell is opened for editing, and because the name is empty, New stays
        /// disabled until it is filled in. Needs an active series row.
        /// </summary>
        private void cloneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //
            // New _Procedure_Study_Series_ row filled with defaults.
            //
            StudySeries.STUDY_SERIESRow _newSeriesRow = getSeriesDataSetRowFromSeriesGridRow(ugridSeries.ActiveRow);
            UltraGridRow row = ugridSeries.DisplayLayout.Bands[0].AddNew();
            StudySeries.STUDY_SERIESRow _newCloneRow = (StudySeries.STUDY_SERIESRow)((DataRowView)row.ListObject).Row;
            //
            //Cloning rows
            //
            _newCloneRow.DESCRIPTION = "";
            _newCloneRow.ACTIVE = _newSeriesRow.ACTIVE;
            _newCloneRow.NAME = "";
            _newCloneRow.REPORT_TOGETHER = _newSeriesRow.REPORT_TOGETHER;
            _newCloneRow.LAST_UPDATED = DateTime.Now;
            _newCloneRow.VERSION = 1;
            dtSeries.AddSTUDY_SERIESRow(_newCloneRow);

            //
            // Clone Study Series items
            //
            StudySeries.STUDY_SERIES_ITEMRow[] objItems = _newSeriesRow.GetSTUDY_SERIES_ITEMRows();
            // Members are copied as new rows whose parent is the clone, so the source series keeps
            // its own members.
            foreach (StudySeries.STUDY_SERIES_ITEMRow objRow in objItems)
            {
                dsSeries.STUDY_SERIES_ITEM.AddSTUDY_SERIES_ITEMRow(
                    objRow.SEQUENCE_ID,
                    objRow.RP_CODE_KEY,
                    objRow.SPS_CODE_KEY,
                    objRow.MINIMUM_MINUTES_BEFORE,
                    objRow.MAXIMUM_MINUTES_AFTER,
                    objRow.ONLY_ON_NORMAL_WORK_DAY,
                    _newCloneRow,
                    _newCloneRow.LAST_UPDATED
                );
            }

            EditNameCell(row);

            resetSeriesButtons();

            //
            // Modifies data.
            //
            FireDataChange();

            // Called for its side effects only, as in cntxtMenuItem_NewSeries_Click.
            if (duplicateSeriesNameExists())
            {
            }
        }

        /// <summary>
        /// A click on a NAME cell goes to EditNameCell, which enters edit mode only on new rows;
        /// since the name column selects the row on click, saved names are not edited this way.
        /// </summary>
        private void ugridSeries_MouseDown(object sender, MouseEventArgs e)
        {
            UltraGrid u = sender as UltraGrid;
            Infragistics.Win.UIElement uiElement = u.DisplayLayout.UIElement.ElementFromPoint(e.Location);
            UltraGridRow uRow = uiElement.GetContext(typeof (UltraGridRow)) as UltraGridRow;
            UltraGridCell uCell = uiElement.GetContext(typeof (UltraGridCell)) as UltraGridCell;

            if (uRow != null && uCell != null)
            {
                // The column is compared with the cached NAME column name through its text form.
                if (uCell.Column.ToString() == dsSeries_NameColumn_Name)
                {
                    EditNameCell(uRow);
                }
            }
        }

        /// <summary>
        /// For the add row or a row in Added state: makes it the only selected row, sets the active
        /// cell to its name cell and enters edit mode. Saved rows and null are left untouched.
        /// </summary>
        private void EditNameCell(UltraGridRow wRow)
        {
            if (wRow != null)
            {
                StudySeries.STUDY_SERIESRow rRow = (StudySeries.STUDY_SERIESRow) ((DataRowView) wRow.ListObject).Row;
                UltraGridCell wCell = wRow.Cells[dsSeries_NameColumn_Name];

                if (wRow.IsAddRow || rRow.RowState == DataRowState.Added)
                {
                    ugridSeries.Selected.Rows.Clear();
                    ugridSeries.Selected.Rows.Add(wRow);
                    ugridSeries.ActiveCell = wCell;
                    ugridSeries.ActiveRow = wRow;
                    ugridSeries.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
            }
        }

        #endregion

        #endregion

        #region RIS Studio framework design time constructor state member data

        /// <summary>
        /// 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, before the base class
            // releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StudySeriesScreen));
            this.calcEd_SeriesMembersGrid_PauseColumn = new Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown();
            this.gbxStudySeries = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkDisplayinActive = new System.Windows.Forms.CheckBox();
            this.btnDeleteSeries = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnNewSeries = new System.Windows.Forms.Button();
            this.ugridSeries = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugridSeries = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_NewSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cntxtMenuItem_DeleteSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.cloneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxSeriesMembers = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugridSeriesMembers = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugridSeriesMembers = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_RemoveSeriesMember = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.gbxAllStudies = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugridStudies = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugridStudies = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_AddStudyToSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddStudy = new System.Windows.Forms.Button();
            this.btnRemoveStudy = new System.Windows.Forms.Button();
            this.panelSeriesMembersAndStudies = new System.Windows.Forms.Panel();
            this.StudySplitter = new System.Windows.Forms.SplitContainer();
            this.gbxSeriesMembersAndStudies = new System.Windows.Forms.GroupBox();
            this.SeriesSplitter = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.calcEd_SeriesMembersGrid_PauseColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxStudySeries)).BeginInit();
            this.gbxStudySeries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridSeries)).BeginInit();
            this.cntxtMenu_ugridSeries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSeriesMembers)).BeginInit();
            this.gbxSeriesMembers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridSeriesMembers)).BeginInit();
            this.cntxtMenu_ugridSeriesMembers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllStudies)).BeginInit();
            this.gbxAllStudies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridStudies)).BeginInit();
            this.cntxtMenu_ugridStudies.SuspendLayout();
            this.panelSeriesMembersAndStudies.SuspendLayout();
            this.StudySplitter.Panel1.SuspendLayout();
            this.StudySplitter.Panel2.SuspendLayout();
            this.StudySplitter.SuspendLayout();
            this.gbxSeriesMembersAndStudies.SuspendLayout();
            this.SeriesSplitter.Panel1.SuspendLayout();
            this.SeriesSplitter.Panel2.SuspendLayout();
            this.SeriesSplitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // calcEd_SeriesMembersGrid_PauseColumn
            // 
            this.calcEd_SeriesMembersGrid_PauseColumn.Location = new System.Drawing.Point(500, 50);
            this.calcEd_SeriesMembersGrid_PauseColumn.Name = "calcEd_SeriesMembersGrid_PauseColumn";
            this.calcEd_SeriesMembersGrid_PauseColumn.Size = new System.Drawing.Size(144, 21);
            this.calcEd_SeriesMembersGrid_PauseColumn.TabIndex = 0;
            // 
            // gbxStudySeries
            // 
            this.gbxStudySeries.Controls.Add(this.chkDisplayinActive);
            this.gbxStudySeries.Controls.Add(this.btnDeleteSeries);
            this.gbxStudySeries.Controls.Add(this.button1);
            this.gbxStudySeries.Controls.Add(this.btnNewSeries);
            this.gbxStudySeries.Controls.Add(this.ugridSeries);
            this.gbxStudySeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxStudySeries.Location = new System.Drawing.Point(0, 0);
            this.gbxStudySeries.Name = "gbxStudySeries";
            this.gbxStudySeries.Size = new System.Drawing.Size(767, 221);
            this.gbxStudySeries.TabIndex = 2;
            this.gbxStudySeries.Text = "Series";
            // 
            // chkDisplayinActive
            // 
            this.chkDisplayinActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisplayinActive.AutoSize = true;
            this.chkDisplayinActive.Location = new System.Drawing.Point(6, 198);
            this.chkDisplayinActive.Name = "chkDisplayinActive";
            this.chkDisplayinActive.Size = new System.Drawing.Size(130, 17);
            this.chkDisplayinActive.TabIndex = 7;
            this.chkDisplayinActive.Text = "Display inactive series";
            this.chkDisplayinActive.UseVisualStyleBackColor = true;
            this.chkDisplayinActive.CheckedChanged += new System.EventHandler(this.chkDisplayinActive_CheckedChanged);
            // 
            // btnDeleteSeries
            // 
            this.btnDeleteSeries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSeries.Location = new System.Drawing.Point(676, 195);
            this.btnDeleteSeries.Name = "btnDeleteSeries";
            this.btnDeleteSeries.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSeries.TabIndex = 6;
            this.btnDeleteSeries.Text = "Delete";
            this.btnDeleteSeries.UseVisualStyleBackColor = true;
            this.btnDeleteSeries.Click += new System.EventHandler(this.cntxtMenuItem_DeleteSeries_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(595, 195);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Clone";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.cloneToolStripMenuItem_Click);
            // 
            // btnNewSeries
            // 
            this.btnNewSeries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewSeries.Location = new System.Drawing.Point(514, 195);
            this.btnNewSeries.Name = "btnNewSeries";
            this.btnNewSeries.Size = new System.Drawing.Size(75, 23);
            this.btnNewSeries.TabIndex = 5;
            this.btnNewSeries.Text = "New";
            this.btnNewSeries.UseVisualStyleBackColor = true;
            this.btnNewSeries.Click += new System.EventHandler(this.cntxtMenuItem_NewSeries_Click);
            // 
            // ugridSeries
            // 
            this.ugridSeries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugridSeries.ContextMenuStrip = this.cntxtMenu_ugridSeries;
            this.ugridSeries.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugridSeries.DisplayLayout.GroupByBox.Hidden = true;
            this.ugridSeries.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridSeries.DisplayLayout.MaxRowScrollRegions = 1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugridSeries.DisplayLayout.Override.ActiveCellAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Highlight;
            appearance2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugridSeries.DisplayLayout.Override.ActiveRowAppearance = appearance2;
            this.ugridSeries.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugridSeries.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugridSeries.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugridSeries.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            this.ugridSeries.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugridSeries.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugridSeries.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridSeries.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugridSeries.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ugridSeries.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugridSeries.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this.ugridSeries.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Both;
            this.ugridSeries.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugridSeries.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugridSeries.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugridSeries.Location = new System.Drawing.Point(6, 30);
            this.ugridSeries.Name = "ugridSeries";
            this.ugridSeries.Size = new System.Drawing.Size(746, 163);
            this.ugridSeries.TabIndex = 4;
            this.ugridSeries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugridSeries_MouseDown);
            this.ugridSeries.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ugridSeries_BeforeRowsDeleted);
            this.ugridSeries.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugridSeries_AfterCellUpdate);
            this.ugridSeries.AfterRowActivate += new System.EventHandler(this.ugridSeries_AfterRowActivate);
            // 
            // cntxtMenu_ugridSeries
            // 
            this.cntxtMenu_ugridSeries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_NewSeries,
            this.toolStripSeparator,
            this.cntxtMenuItem_DeleteSeries,
            this.cloneToolStripMenuItem});
            this.cntxtMenu_ugridSeries.Name = "cntxtMenu_ugridSeries";
            this.cntxtMenu_ugridSeries.Size = new System.Drawing.Size(117, 76);
            // 
            // cntxtMenuItem_NewSeries
            // 
            this.cntxtMenuItem_NewSeries.Name = "cntxtMenuItem_NewSeries";
            this.cntxtMenuItem_NewSeries.Size = new System.Drawing.Size(116, 22);
            this.cntxtMenuItem_NewSeries.Text = "New";
            this.cntxtMenuItem_NewSeries.Click += new System.EventHandler(this.cntxtMenuItem_NewSeries_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(113, 6);
            // 
            // cntxtMenuItem_DeleteSeries
            // 
            this.cntxtMenuItem_DeleteSeries.Name = "cntxtMenuItem_DeleteSeries";
            this.cntxtMenuItem_DeleteSeries.Size = new System.Drawing.Size(116, 22);
            this.cntxtMenuItem_DeleteSeries.Text = "Delete";
            this.cntxtMenuItem_DeleteSeries.Click += new System.EventHandler(this.cntxtMenuItem_DeleteSeries_Click);
            // 
            // cloneToolStripMenuItem
            // 
            this.cloneToolStripMenuItem.Name = "cloneToolStripMenuItem";
            this.cloneToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.cloneToolStripMenuItem.Text = "Clone";
            this.cloneToolStripMenuItem.Click += new System.EventHandler(this.cloneToolStripMenuItem_Click);
            // 
            // gbxSeriesMembers
            // 
            this.gbxSeriesMembers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSeriesMembers.Controls.Add(this.ugridSeriesMembers);
            this.gbxSeriesMembers.Controls.Add(this.btnMoveDown);
            this.gbxSeriesMembers.Controls.Add(this.btnMoveUp);
            this.gbxSeriesMembers.Location = new System.Drawing.Point(33, 3);
            this.gbxSeriesMembers.Name = "gbxSeriesMembers";
            this.gbxSeriesMembers.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbxSeriesMembers.Size = new System.Drawing.Size(414, 381);
            this.gbxSeriesMembers.TabIndex = 3;
            this.gbxSeriesMembers.Text = "Studies in series";
            // 
            // ugridSeriesMembers
            // 
            this.ugridSeriesMembers.AllowDrop = true;
            this.ugridSeriesMembers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugridSeriesMembers.ContextMenuStrip = this.cntxtMenu_ugridSeriesMembers;
            this.ugridSeriesMembers.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugridSeriesMembers.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridSeriesMembers.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugridSeriesMembers.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugridSeriesMembers.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugridSeriesMembers.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugridSeriesMembers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugridSeriesMembers.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugridSeriesMembers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugridSeriesMembers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugridSeriesMembers.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridSeriesMembers.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridSeriesMembers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugridSeriesMembers.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugridSeriesMembers.Location = new System.Drawing.Point(6, 28);
            this.ugridSeriesMembers.Name = "ugridSeriesMembers";
            this.ugridSeriesMembers.Size = new System.Drawing.Size(374, 347);
            this.ugridSeriesMembers.TabIndex = 1;
            this.ugridSeriesMembers.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugridSeriesMembers_SelectionDrag);
            this.ugridSeriesMembers.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ugridSeriesMembers_BeforeCellUpdate);
            this.ugridSeriesMembers.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugridSeriesMembers_InitializeLayout);
            this.ugridSeriesMembers.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugridSeriesMembers_AfterSelectChange);
            this.ugridSeriesMembers.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugridSeriesMembers_AfterCellUpdate);
            this.ugridSeriesMembers.AfterRowActivate += new System.EventHandler(this.ugridSeriesMembers_AfterRowActivate);
            this.ugridSeriesMembers.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugridSeriesMembers_CellChange);
            this.ugridSeriesMembers.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugridSeriesMembers_DragDrop);
            this.ugridSeriesMembers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugridSeriesMembers_KeyDown);
            this.ugridSeriesMembers.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.ugridSeriesMembers_AfterSortChange);
            this.ugridSeriesMembers.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugridSeriesMembers_DoubleClickRow);
            this.ugridSeriesMembers.DragOver += new System.Windows.Forms.DragEventHandler(this.ugridSeriesMembers_DragOver);
            // 
            // cntxtMenu_ugridSeriesMembers
            // 
            this.cntxtMenu_ugridSeriesMembers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_RemoveSeriesMember});
            this.cntxtMenu_ugridSeriesMembers.Name = "contextMenuStrip1";
            this.cntxtMenu_ugridSeriesMembers.Size = new System.Drawing.Size(125, 26);
            // 
            // cntxtMenuItem_RemoveSeriesMember
            // 
            this.cntxtMenuItem_RemoveSeriesMember.Name = "cntxtMenuItem_RemoveSeriesMember";
            this.cntxtMenuItem_RemoveSeriesMember.Size = new System.Drawing.Size(124, 22);
            this.cntxtMenuItem_RemoveSeriesMember.Text = "Remove";
            this.cntxtMenuItem_RemoveSeriesMember.Click += new System.EventHandler(this.cntxtMenuItem_RemoveSeriesMember_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveDown.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.down;
            this.btnMoveDown.Location = new System.Drawing.Point(380, 86);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(32, 23);
            this.btnMoveDown.TabIndex = 8;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveUp.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.up;
            this.btnMoveUp.Location = new System.Drawing.Point(380, 57);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(32, 23);
            this.btnMoveUp.TabIndex = 7;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // gbxAllStudies
            // 
            this.gbxAllStudies.Controls.Add(this.ugridStudies);
            this.gbxAllStudies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllStudies.Location = new System.Drawing.Point(0, 0);
            this.gbxAllStudies.Name = "gbxAllStudies";
            this.gbxAllStudies.Size = new System.Drawing.Size(301, 384);
            this.gbxAllStudies.TabIndex = 4;
            this.gbxAllStudies.Text = "All Studies";
            // 
            // ugridStudies
            // 
            this.ugridStudies.AllowDrop = true;
            this.ugridStudies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugridStudies.ContextMenuStrip = this.cntxtMenu_ugridStudies;
            this.ugridStudies.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugridStudies.DisplayLayout.GroupByBox.Hidden = true;
            this.ugridStudies.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridStudies.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugridStudies.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugridStudies.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugridStudies.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugridStudies.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugridStudies.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugridStudies.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugridStudies.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugridStudies.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridStudies.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugridStudies.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugridStudies.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugridStudies.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugridStudies.Location = new System.Drawing.Point(6, 28);
            this.ugridStudies.Name = "ugridStudies";
            this.ugridStudies.Size = new System.Drawing.Size(289, 347);
            this.ugridStudies.TabIndex = 0;
            this.ugridStudies.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugridStudies_SelectionDrag);
            this.ugridStudies.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugridStudies_AfterSelectChange);
            this.ugridStudies.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugridStudies_DragDrop);
            this.ugridStudies.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugridStudies_DoubleClickRow);
            this.ugridStudies.DragOver += new System.Windows.Forms.DragEventHandler(this.ugridStudies_DragOver);
            // 
            // cntxtMenu_ugridStudies
            // 
            this.cntxtMenu_ugridStudies.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_AddStudyToSeries});
            this.cntxtMenu_ugridStudies.Name = "contextMenuStrip3";
            this.cntxtMenu_ugridStudies.Size = new System.Drawing.Size(105, 26);
            // 
            // cntxtMenuItem_AddStudyToSeries
            // 
            this.cntxtMenuItem_AddStudyToSeries.Name = "cntxtMenuItem_AddStudyToSeries";
            this.cntxtMenuItem_AddStudyToSeries.Size = new System.Drawing.Size(104, 22);
            this.cntxtMenuItem_AddStudyToSeries.Text = "Add";
            this.cntxtMenuItem_AddStudyToSeries.Click += new System.EventHandler(this.cntxtMenuItem_AddStudyToSeries_Click);
            // 
            // btnAddStudy
            // 
            this.btnAddStudy.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAddStudy.Location = new System.Drawing.Point(0, 60);
            this.btnAddStudy.Name = "btnAddStudy";
            this.btnAddStudy.Size = new System.Drawing.Size(32, 23);
            this.btnAddStudy.TabIndex = 5;
            this.btnAddStudy.UseVisualStyleBackColor = true;
            this.btnAddStudy.Click += new System.EventHandler(this.btnAddStudy_Click);
            // 
            // btnRemoveStudy
            // 
            this.btnRemoveStudy.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemoveStudy.Location = new System.Drawing.Point(0, 89);
            this.btnRemoveStudy.Name = "btnRemoveStudy";
            this.btnRemoveStudy.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveStudy.TabIndex = 6;
            this.btnRemoveStudy.UseVisualStyleBackColor = true;
            this.btnRemoveStudy.Click += new System.EventHandler(this.btnRemoveStudy_Click);
            // 
            // panelSeriesMembersAndStudies
            // 
            this.panelSeriesMembersAndStudies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSeriesMembersAndStudies.Controls.Add(this.StudySplitter);
            this.panelSeriesMembersAndStudies.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelSeriesMembersAndStudies.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.panelSeriesMembersAndStudies.Location = new System.Drawing.Point(6, 19);
            this.panelSeriesMembersAndStudies.Name = "panelSeriesMembersAndStudies";
            this.panelSeriesMembersAndStudies.Size = new System.Drawing.Size(755, 384);
            this.panelSeriesMembersAndStudies.TabIndex = 9;
            // 
            // StudySplitter
            // 
            this.StudySplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StudySplitter.Location = new System.Drawing.Point(0, 0);
            this.StudySplitter.Name = "StudySplitter";
            // 
            // StudySplitter.Panel1
            // 
            this.StudySplitter.Panel1.Controls.Add(this.gbxAllStudies);
            // 
            // StudySplitter.Panel2
            // 
            this.StudySplitter.Panel2.Controls.Add(this.gbxSeriesMembers);
            this.StudySplitter.Panel2.Controls.Add(this.btnAddStudy);
            this.StudySplitter.Panel2.Controls.Add(this.btnRemoveStudy);
            this.StudySplitter.Panel2MinSize = 20;
            this.StudySplitter.Size = new System.Drawing.Size(755, 384);
            this.StudySplitter.SplitterDistance = 301;
            this.StudySplitter.TabIndex = 7;
            // 
            // gbxSeriesMembersAndStudies
            // 
            this.gbxSeriesMembersAndStudies.Controls.Add(this.panelSeriesMembersAndStudies);
            this.gbxSeriesMembersAndStudies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxSeriesMembersAndStudies.Location = new System.Drawing.Point(0, 0);
            this.gbxSeriesMembersAndStudies.Name = "gbxSeriesMembersAndStudies";
            this.gbxSeriesMembersAndStudies.Size = new System.Drawing.Size(767, 409);
            this.gbxSeriesMembersAndStudies.TabIndex = 10;
            this.gbxSeriesMembersAndStudies.TabStop = false;
            // 
            // SeriesSplitter
            // 
            this.SeriesSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SeriesSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SeriesSplitter.Location = new System.Drawing.Point(0, 0);
            this.SeriesSplitter.Name = "SeriesSplitter";
            this.SeriesSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SeriesSplitter.Panel1
            // 
            this.SeriesSplitter.Panel1.Controls.Add(this.gbxStudySeries);
            this.SeriesSplitter.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SeriesSplitter.Panel1MinSize = 200;
            // 
            // SeriesSplitter.Panel2
            // 
            this.SeriesSplitter.Panel2.Controls.Add(this.gbxSeriesMembersAndStudies);
            this.SeriesSplitter.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SeriesSplitter.Panel2MinSize = 100;
            this.SeriesSplitter.Size = new System.Drawing.Size(771, 642);
            this.SeriesSplitter.SplitterDistance = 225;
            this.SeriesSplitter.TabIndex = 7;
            // 
            // StudySeriesScreen
            // 
            this.AccessibleName = "Studio.ProcedureStudyMap.SeriesEditor";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.SeriesSplitter);
            this.DisplayIndex = 380;
            this.DisplayName = "Series editor";
            this.DisplayNameSingular = "Series editor";
            this.GroupName = "Procedure/Study map";
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "StudySeriesScreen";
            this.Size = new System.Drawing.Size(771, 645);
            this.Load += new System.EventHandler(this.StudySeriesScreen_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.StudySeriesScreen_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.calcEd_SeriesMembersGrid_PauseColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxStudySeries)).EndInit();
            this.gbxStudySeries.ResumeLayout(false);
            this.gbxStudySeries.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridSeries)).EndInit();
            this.cntxtMenu_ugridSeries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxSeriesMembers)).EndInit();
            this.gbxSeriesMembers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugridSeriesMembers)).EndInit();
            this.cntxtMenu_ugridSeriesMembers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllStudies)).EndInit();
            this.gbxAllStudies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugridStudies)).EndInit();
            this.cntxtMenu_ugridStudies.ResumeLayout(false);
            this.panelSeriesMembersAndStudies.ResumeLayout(false);
            this.StudySplitter.Panel1.ResumeLayout(false);
            this.StudySplitter.Panel2.ResumeLayout(false);
            this.StudySplitter.ResumeLayout(false);
            this.gbxSeriesMembersAndStudies.ResumeLayout(false);
            this.SeriesSplitter.Panel1.ResumeLayout(false);
            this.SeriesSplitter.Panel2.ResumeLayout(false);
            this.SeriesSplitter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
