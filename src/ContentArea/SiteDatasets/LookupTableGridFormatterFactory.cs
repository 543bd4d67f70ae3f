/*
 * Lookup-table grid formatters adjust an Infragistics UltraGrid that shows a named lookup table,
 * and a singleton factory built on BaseFactory hands out the formatter for a table name. Each
 * subclass returns a table name from getFactoryIdentifier. Some formatters set grid-wide add,
 * update and delete flags. Others walk ug.DisplayLayout.Rows and set each cell's Activation from
 * the row's values, or set a column's default from the data store or the user's preferences. The
 * rows must already be loaded when FormatUltraGrid runs, because the row-based formatters look at
 * each row only once.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    /// <summary>
    /// Provides a shared management utility for lookup table grid formatters. This
    /// class manages the set of available formatters as a singleton. 
    /// </summary>
    internal class LookupTableGridFormatterFactory : BaseFactory
    {
        /// <summary>
        /// Constructs the singleton manager for available formatters.  
        /// </summary>
        protected LookupTableGridFormatterFactory() : base ( typeof (BaseLookupTableGridFormatter), BaseLookupTableGridFormatter.FactoryIdentifier ) { }

        /// <summary>
        /// Returns the formatter registered for the given table name.
        /// </summary>
        public static BaseLookupTableGridFormatter getFormatter( string sTableName )
        { return (BaseLookupTableGridFormatter) mInstance.getObject(sTableName);}
        /// <summary>
        /// The singleton instance of the LookupTableGridFormatterFactory.
        /// </summary>
        private static readonly LookupTableGridFormatterFactory mInstance = new LookupTableGridFormatterFactory();



    }

    class R2iConnectorInstanceAttributeLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid( Infragistics.Win.UltraWinGrid.UltraGrid ug )
        {
            // The R2iConfig lookup dataset gives both the key column name in the instance
            // attribute table and the attribute list table it points to. Each grid row's key cell
            // is converted to decimal and looked up there. A null cell value converts to 0. A key
            // with no match gives a null valueRow, which is passed on unchanged.
            R2iConfig ds = (R2iConfig)RISDataStore.getInstance().getLookupTable("R2iConfig");
            string fieldName = ds.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_ATTRIB_LIST_KEYColumn.ColumnName;
            foreach (UltraGridRow row in ug.DisplayLayout.Rows)
            {
                R2iConfig.R2I_CNTR_ATTRIB_LISTRow valueRow = ds.R2I_CNTR_ATTRIB_LIST.FindByR2I_CNTR_ATTRIB_LIST_KEY(Convert.ToDecimal(row.Cells[fieldName].Value));
                R2IChannel.HandlePasswordStyle (row, valueRow);
            }
        } 
        
        private void Ug_BeforeCellUpdate( object sender, BeforeCellUpdateEventArgs e ) { }
		
        private void Ug_AfterCellUpdate( object sender, CellEventArgs e ) { }
		
        /// <summary>
        /// The table name returned here is the one this formatter is meant for. The other
        /// formatters follow the same pattern.
        /// </summary>
        public override string getFactoryIdentifier( ){ return "R2I_CNTR_INSTANCE_ATTRIB"; }
    }

    class ScanDocLevelLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid( Infragistics.Win.UltraWinGrid.UltraGrid ug )
        {
            // Users can add and edit rows in this grid but cannot delete them.
            ug.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
            ug.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            ug.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
        }     
        public override string getFactoryIdentifier(){ return "SCAN_DOC_LEVEL"; }
    }

    class GuiActionLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid( Infragistics.Win.UltraWinGrid.UltraGrid ug )
        {
            bool bAllowAll;

            // Only an Admin level on this permission key lets system rows keep any editable cells.
            if (AuthorizationManager.GetAuthLevelCurrentUser("Studio.Editors.RISActionEditor.Override") == AuthLevelEnum.Admin)
                bAllowAll = true;
            else
                bAllowAll = false;

            foreach (UltraGridRow row in ug.DisplayLayout.Rows)
            {
                bool bAllowThis = false;

                // bAllowThis is true only for an admin whose row's SHELL_ACTION is exactly
                // "OpenWorkList" or "TabFocusOrCreate". Any other action, or a non-admin user,
                // leaves it false.
                if ((row.Cells["SHELL_ACTION"].Value.ToString() == "OpenWorkList" || row.Cells["SHELL_ACTION"].Value.ToString() == "TabFocusOrCreate") && bAllowAll)
                {
                    bAllowThis = true;
                }

                // The match is case-sensitive, so only "Y" marks a system row. Example: for an
                // admin and a system row with SHELL_ACTION "OpenWorkList", only the cells whose
                // column text contains "OVERRIDE" stay enabled. For a non-admin, every cell in
                // that row is disabled.
                if ( row.Cells["SYSTEM"].Value.ToString() == "Y" )
                {

                    foreach ( UltraGridCell cell in row.Cells)
                    {
                        // A system row that is not allowed is disabled completely
                        if (!bAllowThis)
                            cell.Activation = Activation.Disabled;
                        // An allowed system row keeps only the override columns editable
                        else if (!cell.Column.ToString().Contains("OVERRIDE"))
                            cell.Activation = Activation.Disabled;
                    }
                }
                else
                {
                    // Override columns are disabled on non-system rows
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.ToString().Contains("OVERRIDE"))
                            cell.Activation = Activation.Disabled;
                    }
                }
            }
        }
        public override string getFactoryIdentifier() { return "GUI_ACTION"; }
    }

    class ProtocolTableLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid( UltraGrid ug )
        {
            foreach ( UltraGridRow row in ug.DisplayLayout.Rows )
            {
                // The key is parsed from the cell's text, so a value that is empty or not numeric
                // throws a FormatException. Rows with a key of 0 or less keep the three name cells
                // editable.
                if ( Decimal.Parse( row.Cells[ "PROTOCOL_TABLE_KEY" ].Value.ToString() ) > 0 )
                {
                    row.Cells[ "MAIN_TABLE_NAME" ].Activation = Activation.Disabled;
                    row.Cells[ "TABLE_NAME" ].Activation = Activation.Disabled;
                    row.Cells[ "IS_VIEW" ].Activation = Activation.Disabled;
                }
            }
        }
        public override string getFactoryIdentifier( ) {	return "PROTOCOL_TABLE"; }
    }

    class LanguageTagLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid( UltraGrid ug )
        {
            var dt = (Language)RISDataStore.getInstance().getLookupTable( "Language" );
            // This sets only the default for new rows in band 0's language key column, using the
            // current user's localization language key. Existing rows keep their values.
            ug.DisplayLayout.Bands[ 0 ].Columns[ dt.LANGUAGE_TAG.LANGUAGE_KEYColumn.ColumnName ].DefaultCellValue = UserPreferenceContainer.getInstance().LocalizationLanguageKey;
        }

        public override string getFactoryIdentifier( ){ return "LANGUAGE_TAG"; }
    }

}
