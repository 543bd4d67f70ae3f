namespace Velneto.RISr2.DataWindow.FormDesigner.MSWordTemplates
{
    /// <summary>
    /// The data set, table and (for a column) column a node of the dataset tree stands for.
    /// </summary>
    public class DataDefinitionNode
    {
        public string DataSetName { get; set; }

        public string TableName { get; set; }

        public string ColumnName { get; set; }
    }
}
