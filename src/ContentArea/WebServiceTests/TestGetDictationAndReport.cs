namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getDictationAndReport(). </summary>
    public class TestGetDictationAndReport : BaseWebMethodTest
    {
        /// <summary> Run getDictationAndReport() for the performed procedure step key of the argument. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = mWS.getDictationAndReport((decimal)Argument);
            EndTest();
        }
    }
}
