/*
 * Completes a performed procedure step: replaces the PPS section of the incoming container with
 * the one from PPSCompleted.xml, relinks it to the patient, requested procedure and SPS in the
 * container's spsDetail, and sends it to PPSCompleted.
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
    /// <summary> Test the Web Methods PPSCompleted(). </summary>
    public class TestPPSCompleted : BaseWebMethodTest
    {
        /// <summary> 
        /// Load the PPSDetail data from file and link it to the patient, requested procedure and SPS of the argument. 
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            r2WR.DataSetContainer dsc = r2WSHelper.DSC_Helper.load(mAppDirectory + "\\PPSCompleted.xml");

            // This is the Argument object itself, so the caller's container also gains the new
            // ppsDetail.
            mDSC = (r2WR.DataSetContainer)Argument;

            mDSC.ppsDetail = dsc.ppsDetail;

            // Writing to a read-only column of an existing row throws, so the three key columns
            // are opened only for the assignments below and then closed again.
            mDSC.ppsDetail.PPS.PATIENT_PERSON_KEYColumn.ReadOnly = false;
            mDSC.ppsDetail.RP_X_PPS.REQUESTED_PROCEDURE_IDColumn.ReadOnly = false;
            mDSC.ppsDetail.SPS_X_PPS.SPS_IDColumn.ReadOnly = false;
            
            // Row 0 is used throughout, so the file's PPS, RP_X_PPS and SPS_X_PPS tables and the
            // Argument's REQUESTED_PROCEDURE and SPS tables each need at least one row.
            mDSC.ppsDetail.PPS[0].PATIENT_PERSON_KEY = mDSC.spsDetail.REQUESTED_PROCEDURE[0].PATIENT_PERSON_KEY;
            mDSC.ppsDetail.RP_X_PPS[0].REQUESTED_PROCEDURE_ID = mDSC.spsDetail.REQUESTED_PROCEDURE[0].REQUESTED_PROCEDURE_ID;
            mDSC.ppsDetail.SPS_X_PPS[0].SPS_ID = mDSC.spsDetail.SPS[0].SPS_ID;
                

            mDSC.ppsDetail.PPS.PATIENT_PERSON_KEYColumn.ReadOnly = true;
            mDSC.ppsDetail.RP_X_PPS.REQUESTED_PROCEDURE_IDColumn.ReadOnly = true;
            mDSC.ppsDetail.SPS_X_PPS.SPS_IDColumn.ReadOnly = true;
            
        }
        
        /// <summary>  Run the Web Method PPSCompleted(). </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();

            mResult = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)mWS).PPSCompleted(mDSC);

            EndTest();
        }

        /// <summary> Test data. </summary>
        r2WR.DataSetContainer mDSC = null;
    }
}
