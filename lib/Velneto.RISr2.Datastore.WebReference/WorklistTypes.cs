using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>One page of a worklist with the filter that produced it.</summary>
    public class WorklistContainer
    {
        /// <summary>The filter values the rows were narrowed by.</summary>
        public WorklistFilter Filter;
        /// <summary>Number of the page (from 1).</summary>
        public int PageNum;
        /// <summary>The rows, in the DataSet's first table.</summary>
        public DataSet Worklist;

        /// <summary>Reads a container the server sent serialized.</summary>
        public static WorklistContainer getWorklistContainer(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                return (WorklistContainer)new XmlSerializer(typeof(WorklistContainer)).Deserialize(stream);
            }
        }
    }

    /// <summary>One page of a person search.</summary>
    public class PersonListContainer
    {
        /// <summary>The persons found on this page.</summary>
        public PersonList PersonList;
        /// <summary>Number of the page (from 1).</summary>
        public decimal PageNum;
        /// <summary>Rows on a full page.</summary>
        public int RowsPerPage;
        /// <summary>Persons found in all.</summary>
        public int TotalCount;
    }

    /// <summary>The clinical data a workflow call carries, one typed DataSet per kind.</summary>
    public class DataSetContainer
    {
        /// <summary>Patient and person.</summary>
        public PatientDetail patientDetail;
        /// <summary>Visit.</summary>
        public VisitDetail visitDetail;
        /// <summary>Order.</summary>
        public OrderDetail orderDetail;
        /// <summary>Requested procedures and their scheduled steps.</summary>
        public SPSDetail spsDetail;
        /// <summary>Performed procedure step.</summary>
        public PPSDetail ppsDetail;
        /// <summary>Report.</summary>
        public ReportDetail reportDetail;
        /// <summary>Dictation.</summary>
        public DictationDetail dictationDetail;
        /// <summary>Findings.</summary>
        public FindingDetail findingDetail;
        /// <summary>Pathology.</summary>
        public PathologyDetail pathologyDetail;
    }

    /// <summary>Asks for the number of rows of a worklist, optionally narrowed to one column value.</summary>
    public class WorklistCountRequest
    {
        /// <summary>Name of the worklist.</summary>
        public string WorkListName;
        /// <summary>Column the count is narrowed by; empty for all rows.</summary>
        public string FilterColumnName;
        /// <summary>Value of that column.</summary>
        public object FilterColumnValue;
        /// <summary>Part of the RIS shell the request comes from.</summary>
        public object section;
    }

    /// <summary>The number of rows of a worklist for one request.</summary>
    public class WorklistCountResponse
    {
        /// <summary>The request this answers.</summary>
        public WorklistCountRequest WorklistCountRequestForCurrentCount;
        /// <summary>Rows counted.</summary>
        public int WorklistCount;
    }
}
