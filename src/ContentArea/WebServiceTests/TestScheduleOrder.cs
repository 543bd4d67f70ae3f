/*
 * Schedules an order: attaches the SPS section from ScheduleOrder.xml to the incoming container,
 * points its requested procedure at the container's first order, and sends the container to
 * studyScheduled.
 */
using System.Web.Services;
using System.ComponentModel;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;
using r2WSHelper = Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestDSC_Helper;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method studyScheduled(). </summary>
    public class TestScheduleOrder : BaseWebMethodTest
    {
        /// <summary> Load xml file containing SPSDetail data. </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // This is the same object as Argument, so the caller's container is changed in place.
            mDSC = (r2WR.DataSetContainer)Argument;
            r2WR.DataSetContainer dsc = r2WSHelper.DSC_Helper.load(mAppDirectory + "\\ScheduleOrder.xml");

            mDSC.spsDetail = dsc.spsDetail;

            // PATIENT_PERSON_KEY and ORDER_KEY are read-only, so they are unlocked for the two
            // writes below and locked again afterwards.
            mDSC.spsDetail.REQUESTED_PROCEDURE.PATIENT_PERSON_KEYColumn.ReadOnly = false;
            mDSC.spsDetail.REQUESTED_PROCEDURE.ORDER_KEYColumn.ReadOnly = false;

            // Both keys come from ORDERS row 0, and only REQUESTED_PROCEDURE row 0 is relinked; if
            // either table is empty, the indexer throws.
            mDSC.spsDetail.REQUESTED_PROCEDURE[0].PATIENT_PERSON_KEY = mDSC.orderDetail.ORDERS[0].PATIENT_PERSON_KEY;
            mDSC.spsDetail.REQUESTED_PROCEDURE[0].ORDER_KEY = mDSC.orderDetail.ORDERS[0].ORDER_KEY;
                
            mDSC.spsDetail.REQUESTED_PROCEDURE.PATIENT_PERSON_KEYColumn.ReadOnly = true;
            mDSC.spsDetail.REQUESTED_PROCEDURE.ORDER_KEYColumn.ReadOnly = true;
            

        }

        /// <summary> Run the Web Method studyScheduled(). </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = ((r2WR.ServiceWse)(mWS)).studyScheduled(mDSC);
            EndTest(this, mResult);
        }

        // Test data    
        r2WR.DataSetContainer mDSC = null;
    }
}
