using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;
using r2WSHelper = Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestDSC_Helper;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method reportDictated(). </summary>
    public class TestReportDictated : BaseWebMethodTest
    {
        /// <summary> Load the ReportDetail and DictationDetail data from file into the argument. </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The argument is edited in place, so the caller's container also gets the file's
            // report and dictation details.
            mDSC = ((r2WR.DataSetContainer)(Argument));
            r2WR.DataSetContainer dsc = r2WSHelper.DSC_Helper.load(mAppDirectory+"\\ReportDictated.xml");

            // Both details come from the file; any report or dictation detail already in the
            // argument is replaced.
            mDSC.reportDetail = dsc.reportDetail;
            mDSC.dictationDetail = dsc.dictationDetail;
        }

        /// <summary> Run the Web Method reportDictated(). </summary>
        protected override void Run(object stateInfo)
        {
                StartTest();

                mResult = mWS.reportDictated(mDSC);

                EndTest();
        }

        /// <summary> Test data. </summary>
        r2WR.DataSetContainer mDSC = null; // Saved from 'Argument'
    }
}
