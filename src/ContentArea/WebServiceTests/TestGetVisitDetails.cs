namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getVisitDetails(). </summary>
    public class TestGetVisitDetails : BaseWebMethodTest
    {
        /// <summary> Run getVisitDetails() for the person key of the argument. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = mWS.getVisitDetails((decimal)Argument);
            EndTest();
        }
    }
}
