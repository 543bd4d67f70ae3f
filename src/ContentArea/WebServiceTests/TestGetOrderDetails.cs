using System;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getOrderDetail(). </summary>
    public class TestGetOrderDetails : BaseWebMethodTest
    {
        /// <summary> Run getOrderDetail() for the order key of the argument. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = mWS.getOrderDetail(Convert.ToInt32(Argument));
            EndTest();
        }
    }
}
