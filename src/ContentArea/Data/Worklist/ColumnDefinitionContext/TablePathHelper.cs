using System;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist.ColumnDefinitionContext
{
    public class TablePathColumnProperties
    {

        //Alterative content is the content call provider that can change control type 
        public string AlterativeContent { get; set; }

        //The Coloumn name that is currently represented 
        public string CurrentColumnName { get; set; }
    }

    public class TablePathStepProperties
    {
        //filter is added for every step between tables this is a rule that will filter the rows that returned
        public string Filter { get; set; }

        //The attribute name used from the table to join (BEFore sign =) 
        public string DstColumn { get; set; }

        //The attribute name used from the base table to join  (AFTEr sign =)
        public string SrcColumn { get; set; }

        //The table name as it's used in the JOIN . 
        public string TableName { get; set; }

        //Indication whether this is a LEFT JOIN to the table to join (on = right is many)
        //for eample: "ord left join obr on OBR.ORD_KEY=ORD.ORD_KEY" can signify order to _many_ OBR
        public bool One2NRelation { get; set; }

        //indication whether there is a local database connection to this table, as opposed to a remote one (MULTIDB)
        public bool  IsLocalLookup{ get; set; }
        /// <summary>
        /// Two steps are equal when table name and both join columns match; Filter, One2NRelation
        /// and IsLocalLookup are not compared, so the same join with another filter counts as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TablePathStepProperties)
            {
                TablePathStepProperties Other = (TablePathStepProperties)obj;
                // String == is ordinal and case-sensitive, so "ORD" and "ord" differ; two nulls
                // match.
                if ((Other.TableName == this.TableName) && (Other.SrcColumn == this.SrcColumn) && (Other.DstColumn == this.DstColumn))
                    return true;
                else
                    return false;
            }
            // Any other type falls back to object reference equality, which is false here.
            return base.Equals(obj);
        }
    }
}
