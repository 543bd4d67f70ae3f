/*
 * Describes one child level beneath a management view item: the child table and column that
 * identify its relation, the typed DataSet type it uses, and the columns to show. The constructor
 * creates an instance of that DataSet type by reflection and exposes it read-only through Dataset.
 * Relation finds the matching DataRelation in a DataSet supplied by the caller.
 */
using System;
using System.Data;
using System.Reflection;


namespace ParentChildGrouping
{
    public class ManagementViewSubItem
    {

        private string _Name;

        private string _DataMember;

		private string _ChildTableName;

        private string _ChildColumnName;

		
		private System.Data.DataRelation _Relation;

        private Type _DatasetType;

        private DataSet _Dataset;

        private string _DatasetTypeColumnReference;

        private string[] _VisibleColumns;

        private bool _defaultChildOption = false;

        public string DataMember
        {
            get { return _DataMember; }
            set { _DataMember = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ChildTableName
        {
            get { return _ChildTableName; }
            set { _ChildTableName = value; }
        }
        
        public string ChildColumnName
        {
            get { return _ChildColumnName;}
            set { _ChildColumnName = value;}
        }

        /// <summary>
        /// Walks the relations of the given DataSet. It returns the first one whose child table
        /// name equals _ChildTableName and whose child columns include one named _ChildColumnName,
        /// with both names compared case-sensitively. For example, a relation with child table
        /// Orders and child column CustomerID matches when those are the two stored names. It
        /// returns null when the DataSet is null or no relation matches.
        /// </summary>
        public DataRelation Relation(DataSet aMainItemsDS)
        {
            if (aMainItemsDS == null)
            {
                return null;
            }

            foreach (DataRelation relation in aMainItemsDS.Relations)
            {
                if (relation.ChildTable.TableName.Equals(_ChildTableName))
                {
                    foreach (DataColumn column in relation.ChildColumns)
                        if (column.ColumnName == _ChildColumnName)
                            return relation;
                }
            } 
            
            return null;
        }
        
        public Type DatasetType
        {
            get { return _DatasetType; }
            set { _DatasetType = value;}
        }

        public DataSet Dataset
        {
            get { return _Dataset; }
        }

        public string DatasetTypeColumnReference
        {
            get { return _DatasetTypeColumnReference; }
            set { _DatasetTypeColumnReference = value; }
        }

        public string[] VisibleColumns
        {
            get { return _VisibleColumns; }
            set { _VisibleColumns = value; }
        }

        public bool DefaultChildOption
        {
            get { return _defaultChildOption; }
            set { _defaultChildOption = value; }
        }

		public ManagementViewSubItem(string aName, string aChildTableName, string aChildColumnName, Type aDatasetType, string aDataMember, string aDatasetTypeColumnReference, string[] aVisibleColumns, bool defaultChildOption )
		{
			_Name = aName;
			_DataMember = aDataMember;
			_ChildTableName = aChildTableName;
            _ChildColumnName = aChildColumnName;
            _DatasetType = aDatasetType;
            _DatasetTypeColumnReference = aDatasetTypeColumnReference;
            _VisibleColumns = aVisibleColumns;
            // The type is looked up by full name only in the assembly that defines RISDataStore,
            // so a type from another assembly gives a null Dataset. A null aDatasetType throws
            // here, and a found type that is not a DataSet makes the cast throw.
            _Dataset = (DataSet)Assembly.GetAssembly(typeof(Velneto.RISr2.Datastore.RISDataStore)).CreateInstance(aDatasetType.FullName);
			_defaultChildOption = defaultChildOption;
		}
    }
}
