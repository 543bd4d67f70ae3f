using System.IO;

using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2WSHelper = Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestDSC_Helper;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method newOrder(). </summary>
    public class TestNewOrder : BaseWebMethodTest
    {
        /// <summary> Load the OrderDetail data from file and link it to the patient and visit of the argument. </summary>
        protected override void Initialize()
        {
            base.Initialize();
            mDSC = (r2WR.DataSetContainer)Argument;
            mDSC.orderDetail = r2WSHelper.DSC_Helper.load(Path.Combine(mAppDirectory, "NewOrder.xml")).orderDetail;

            mDSC.orderDetail.ORDERS[0].PATIENT_PERSON_KEY = mDSC.visitDetail.VISIT[0].PATIENT_PERSON_KEY;
            mDSC.orderDetail.ORDERS[0].VISIT_KEY = mDSC.visitDetail.VISIT[0].VISIT_KEY;
        }

        /// <summary> Run the Web Method newOrder(); the result is the new order's key. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = mWS.newOrder(mDSC);
            EndTest();
        }

        /// <summary> Test data. </summary>
        r2WR.DataSetContainer mDSC = null;
    }
}
