using Velneto.RISr2.Datastore.WebReference;

// Each class holds one shared, empty instance of a typed DataSet of the web reference and exposes its
// tables, DataSetName and Namespace, so callers read table and column names without a DataSet of their own.
namespace Velneto.RISr2.Datastore.DSDetails
{
    /// <summary>Names of the ApplicationUser DataSet.</summary>
    public static class applicationUser
    {
        private static readonly ApplicationUser msDataSet = new ApplicationUser();

        /// <summary>The DataSetName of ApplicationUser.</summary>
        public static readonly string DataSetName = msDataSet.DataSetName;
    }

    /// <summary>Tables of the UserGroup DataSet.</summary>
    public static class UserGroup
    {
        private static readonly WebReference.UserGroup msDataSet = new WebReference.UserGroup();

        /// <summary>The DataSetName of UserGroup.</summary>
        public static readonly string DataSetName = msDataSet.DataSetName;

        /// <summary>The USER_GROUP table.</summary>
        public static readonly WebReference.UserGroup.USER_GROUPDataTable USER_GROUP = msDataSet.USER_GROUP;
    }

    /// <summary>Tables of the Modality DataSet.</summary>
    public static class Modality
    {
        /// <summary>The MODALITY table.</summary>
        public static readonly WebReference.Modality.MODALITYDataTable MODALITY = new WebReference.Modality().MODALITY;
    }

    /// <summary>Tables of the OrganizationStructure DataSet.</summary>
    public static class OrgStructure
    {
        /// <summary>The ORG_STRUCTURE table.</summary>
        public static readonly OrganizationStructure.ORG_STRUCTUREDataTable ORG_STRUCTURE = new OrganizationStructure().ORG_STRUCTURE;
    }

    /// <summary>Tables of the Document DataSet.</summary>
    public static class DocumentDS
    {
        private static readonly Document msDataSet = new Document();

        /// <summary>The DOCUMENT table.</summary>
        public static readonly Document.DOCUMENTDataTable DOCUMENT = msDataSet.DOCUMENT;

        /// <summary>The DOCUMENT_X_SPS_CODE table.</summary>
        public static readonly Document.DOCUMENT_X_SPS_CODEDataTable DOCUMENT_X_SPS_CODE = msDataSet.DOCUMENT_X_SPS_CODE;
    }

    /// <summary>Tables of the StudySeries DataSet.</summary>
    public static class StudySeries
    {
        /// <summary>The STUDY_SERIES table.</summary>
        public static readonly WebReference.StudySeries.STUDY_SERIESDataTable STUDY_SERIES = new WebReference.StudySeries().STUDY_SERIES;
    }

    /// <summary>Tables of the RPCodes DataSet.</summary>
    public static class RPCodes
    {
        /// <summary>The RP_CODE table.</summary>
        public static readonly WebReference.RPCodes.RP_CODEDataTable RP_CODE = new WebReference.RPCodes().RP_CODE;
    }

    /// <summary>Tables of the SPSCodes DataSet.</summary>
    public static class SPSCodes
    {
        /// <summary>The SPS_CODE table.</summary>
        public static readonly WebReference.SPSCodes.SPS_CODEDataTable SPS_CODE = new WebReference.SPSCodes().SPS_CODE;
    }

    /// <summary>Namespace and tables of the PatientDetail DataSet (the core columns of the patient tables).</summary>
    public static class PatientDetail
    {
        private static readonly WebReference.PatientDetail msDataSet = new WebReference.PatientDetail();

        /// <summary>The XML namespace of PatientDetail.</summary>
        public static readonly string Namespace = msDataSet.Namespace;

        /// <summary>The PERSON table.</summary>
        public static readonly WebReference.PatientDetail.PERSONDataTable PERSON = msDataSet.PERSON;

        /// <summary>The PATIENT table.</summary>
        public static readonly WebReference.PatientDetail.PATIENTDataTable PATIENT = msDataSet.PATIENT;
    }

    /// <summary>Namespace and tables of the VisitDetail DataSet.</summary>
    public static class VisitDetail
    {
        private static readonly WebReference.VisitDetail msDataSet = new WebReference.VisitDetail();

        /// <summary>The XML namespace of VisitDetail.</summary>
        public static readonly string Namespace = msDataSet.Namespace;

        /// <summary>The VISIT table.</summary>
        public static readonly WebReference.VisitDetail.VISITDataTable VISIT = msDataSet.VISIT;
    }

    /// <summary>Namespace and tables of the OrderDetail DataSet.</summary>
    public static class OrderDetail
    {
        private static readonly WebReference.OrderDetail msDataSet = new WebReference.OrderDetail();

        /// <summary>The XML namespace of OrderDetail.</summary>
        public static readonly string Namespace = msDataSet.Namespace;

        /// <summary>The ORDERS table.</summary>
        public static readonly WebReference.OrderDetail.ORDERSDataTable ORDERS = msDataSet.ORDERS;
    }

    /// <summary>Namespace and tables of the SPSDetail DataSet.</summary>
    public static class SPSDetail
    {
        private static readonly WebReference.SPSDetail msDataSet = new WebReference.SPSDetail();

        /// <summary>The XML namespace of SPSDetail.</summary>
        public static readonly string Namespace = msDataSet.Namespace;

        /// <summary>The REQUESTED_PROCEDURE table.</summary>
        public static readonly WebReference.SPSDetail.REQUESTED_PROCEDUREDataTable REQUESTED_PROCEDURE = msDataSet.REQUESTED_PROCEDURE;

        /// <summary>The SPS table.</summary>
        public static readonly WebReference.SPSDetail.SPSDataTable SPS = msDataSet.SPS;
    }

    /// <summary>Namespace and tables of the PPSDetail DataSet.</summary>
    public static class PPSDetail
    {
        private static readonly WebReference.PPSDetail msDataSet = new WebReference.PPSDetail();

        /// <summary>The XML namespace of PPSDetail.</summary>
        public static readonly string Namespace = msDataSet.Namespace;

        /// <summary>The PPS table.</summary>
        public static readonly WebReference.PPSDetail.PPSDataTable PPS = msDataSet.PPS;
    }

    /// <summary>Namespace and tables of the ReportDetail DataSet.</summary>
    public static class ReportDetail
    {
        private static readonly WebReference.ReportDetail msDataSet = new WebReference.ReportDetail();

        /// <summary>The XML namespace of ReportDetail.</summary>
        public static readonly string Namespace = msDataSet.Namespace;

        /// <summary>The REPORT table.</summary>
        public static readonly WebReference.ReportDetail.REPORTDataTable REPORT = msDataSet.REPORT;
    }

    /// <summary>Namespace of the DictationDetail DataSet.</summary>
    public static class DictationDetail
    {
        /// <summary>The XML namespace of DictationDetail.</summary>
        public static readonly string Namespace = new WebReference.DictationDetail().Namespace;
    }

    /// <summary>Namespace of the FindingDetail DataSet.</summary>
    public static class FindingDetail
    {
        /// <summary>The XML namespace of FindingDetail.</summary>
        public static readonly string Namespace = new WebReference.FindingDetail().Namespace;
    }

    /// <summary>Namespace of the PathologyDetail DataSet.</summary>
    public static class PathologyDetail
    {
        /// <summary>The XML namespace of PathologyDetail.</summary>
        public static readonly string Namespace = new WebReference.PathologyDetail().Namespace;
    }
}
