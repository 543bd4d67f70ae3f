/*
 * Sends the Argument container to reportSigned1 after marking its first REPORT row as Modified.
 */
using System.Data;
using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the WebMethod reportSigned1. </summary>
    public class TestReportSigned1 : BaseWebMethodTest
    {
        /// <summary> Set ReportDetail.REPORT.DataRowState to Modified. </summary>
        protected override void Initialize()
        {
            base.Initialize();
            
            r2WR.DataSetContainer dsc = (r2WR.DataSetContainer)Argument;
            // The row state is changed in the Argument container itself, which is what Run sends;
            // REPORT must have a row 0, and DataRow.SetModified only accepts a row that is
            // Unchanged.
            dsc.reportDetail.REPORT[0].SetModified();
        }

        /// <summary> Run reportSigned1 WebMethod. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = mWS.reportSigned1((r2WR.DataSetContainer)Argument);
            EndTest();
        }
    }
}
