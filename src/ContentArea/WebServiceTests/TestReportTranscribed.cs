using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method reportTranscribed(). </summary>
    public class TestReportTranscribed : BaseWebMethodTest
    {
        /// <summary> Save the argument as test data for Run. </summary>
        protected override void Initialize()
        {
            // There is no base.Initialize call, so whatever setup the base class does is skipped
            // for this test.
            mDSC = ((r2WR.DataSetContainer)(Argument));
        }

        /// <summary> Run the Web Method reportTranscribed(). </summary>
        protected override void Run(object stateInfo)
        {
                StartTest();
                // The container is sent just as the preceding detail query returned it.
                mResult = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)mWS).reportTranscribed(mDSC);
                EndTest();
        }

        /// <summary> Test data. </summary>
        r2WR.DataSetContainer mDSC = null; 
    }
}
