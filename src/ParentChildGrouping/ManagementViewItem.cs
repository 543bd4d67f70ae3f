/*
 * Holds the settings for one top-level entry of a management view: the typed DataSet type and
 * table it draws on, column filters, the columns to show, the tooltip and preview columns, and the
 * sub-items describing its child data. It only stores what the constructor or setters are given,
 * and ToString returns the name so list controls display it.
 */
using System;

namespace ParentChildGrouping
{
    public class ManagementViewItem
    {
        private string _Name;

        private Type _DatasetType;

        private string[] _VisibleColumns;

        private string _ToolTipColumn;

        /// <summary>
        /// Kept separate from _ColumnsToFilter; nothing here checks that the two arrays have the
        /// same length or pairs their entries.
        /// </summary>
        private string[] _ColumnsToFilterValues;

        private string[] _ColumnsToFilter;

        private string _TableName;

        private bool _ShowPreview;

        private string _PreviewColumn;

        private ManagementViewSubItem[] _ManagementViewSubItems;

        public ManagementViewSubItem[] ManagementViewSubItems
        {
            get { return _ManagementViewSubItems; }
            set { _ManagementViewSubItems = value; }
        }
          
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Type DatasetType
        {
            get { return _DatasetType; }
            set { _DatasetType = value; }
        }

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public string[] ColumnsToFilterValues
        {
            get { return _ColumnsToFilterValues; }
            set { _ColumnsToFilterValues = value;}
        }

        public string[] ColumnsToFilter
        {
            get {return _ColumnsToFilter;}
            set { _ColumnsToFilter = value;}
        }
        
        public string[] VisibleColumns
        {
            get { return _VisibleColumns; }
            set { _VisibleColumns = value; }
        }

        public string ToolTipColumn
        {
            get { return _ToolTipColumn; }
            set { _ToolTipColumn = value; }
        }
        
        public bool ShowPreview
        {
            get { return _ShowPreview; }
            set { _ShowPreview = value; }
        }

        
        public string PreviewColumn
        {
            get { return _PreviewColumn; }
            set { _PreviewColumn = value; }
        }
        
		/// <summary>
		/// Stores each argument as given. The arrays are kept by reference, so later changes to an
		/// array passed in show through the properties. Null arguments are accepted without checks.
		/// </summary>
		public ManagementViewItem(string aName, Type aDatasetType, string aTableName, string[] ColumnsToFilter, string[] ColumnsToFilterValues, String[] aVisibleColumns, string aToolTipColumn, bool aShowPreview, string aPreviewColumn, ManagementViewSubItem[] aManagementViewSubItems)
		{
			_Name= aName;
			_DatasetType = aDatasetType;
			_TableName = aTableName;
            _ColumnsToFilter = ColumnsToFilter;
            _ColumnsToFilterValues = ColumnsToFilterValues;
            _VisibleColumns = aVisibleColumns;
            _ToolTipColumn = aToolTipColumn;
            _ShowPreview = aShowPreview;
            _PreviewColumn = aPreviewColumn;
            _ManagementViewSubItems = aManagementViewSubItems;
		}

        /// <summary>
        /// Returns only the name, so an item with a null name yields null here.
        /// </summary>
        public override string ToString()
        {
            return _Name;
        }

	}
}
