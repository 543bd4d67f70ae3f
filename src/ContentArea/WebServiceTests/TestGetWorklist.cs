using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getSiteWorklist(). </summary>
    public class TestGetOrderedWL : BaseWebMethodTest
    {
        /// <summary> Run getSiteWorklist() (Ordered). </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // The name selects which site worklist the service returns, so it must match a
            // worklist name the service knows.
            mResult = GetWorklistHelper.getWorklist(mWS, "Ordered WL");
            
            EndTest();
        }
    }
}


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getSiteWorklist(). </summary>
    public class TestGetScheduledWL : BaseWebMethodTest
    {
        /// <summary> Run getSiteWorklist(). Scheduled. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // This worklist name alone decides which list the service returns.
            mResult = GetWorklistHelper.getWorklist(mWS, "Date WL Scheduled");

            EndTest();
        }
    }
}


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getSiteWorklist(). </summary>
    public class TestGetArrivedWL : BaseWebMethodTest
    {
        /// <summary> Run getSiteWorklist(). (Arrived). </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // This worklist name alone decides which list the service returns.
            mResult = GetWorklistHelper.getWorklist(mWS, "Date WL Arrived");

            EndTest();
        }
    }
}


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getSiteWorklist(). </summary>
    public class TestGetExamDoneWL : BaseWebMethodTest
    {
        /// <summary> Run getSiteWorklist(). (Exam Done)</summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // This worklist name alone decides which list the service returns.
            mResult = GetWorklistHelper.getWorklist(mWS, "Exam Done WL");

            EndTest();
        }
    }
}

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getSiteWorklist(). </summary>
    public class TestGetDictatedWL : BaseWebMethodTest
    {
        /// <summary> Run getSiteWorklist(). (Dictated) </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // This worklist name alone decides which list the service returns.
            mResult = GetWorklistHelper.getWorklist(mWS, "Dictated WL");

            EndTest();
        }
    }
}


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getSiteWorklist(). </summary>
    public class TestGetTranscribedWL : BaseWebMethodTest
    {
        /// <summary> Run getSiteWorklist(). (Transcribed) </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // This worklist name alone decides which list the service returns.
            mResult = GetWorklistHelper.getWorklist(mWS, "Transcribed WL");

            EndTest();
        }
    }
}

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getSiteWorklist(). </summary>
    public class TestGetSigned1WL : BaseWebMethodTest
    {
        /// <summary> Run getSiteWorklist(). (Signed 1) </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // This worklist name alone decides which list the service returns.
            mResult = GetWorklistHelper.getWorklist(mWS, "Signed 1 WL");

            EndTest();
        }
    }
}


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getLookupTableControl(). </summary>
    public class TestGetLookupTableControl : BaseWebMethodTest
    {
        /// <summary> Run getLookupTableControl(). </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            // Takes no argument, so this test needs no Initialize override.
            mResult = mWS.getLookupTableControl();

            EndTest();

        }
    }
}
