/*
 * Sends the Argument container to reportSigned2 with its first REPORT row marked Modified.
 */
using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the WebMethod reportSigned2. </summary>
    public class TestReportSigned2 : BaseWebMethodTest
    {

        /// <summary>
        /// Marks REPORT row 0 of the Argument container as Modified in place; the row must exist
        /// and be Unchanged for SetModified to succeed.
        /// </summary>
        protected override void Initialize()
        {
            r2WR.DataSetContainer dsc = (r2WR.DataSetContainer)Argument;
            dsc.reportDetail.REPORT[0].SetModified();
        }

        /// <summary> Run web method reportSigned2. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = mWS.reportSigned2((r2WR.DataSetContainer)Argument);
            EndTest();
        }
    }
}
