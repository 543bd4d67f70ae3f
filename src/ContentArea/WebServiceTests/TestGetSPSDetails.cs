using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getRequestedProcedureDetails(). </summary>
    public class TestGetSPSDetails : BaseWebMethodTest
    {
        /// <summary> Run the Web Method getRequestedProcedureDetails(). </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            // The argument must be a boxed decimal; any other boxed type makes this unboxing cast
            // throw InvalidCastException.
            mResult = mWS.getRequestedProcedureDetails((decimal)Argument);
            EndTest(this, mResult);
        }

    }
}
