/*
 * Reports a study as arrived by sending the Argument, cast to DataSetContainer, to studyArrived;
 * nothing is loaded or changed beforehand.
 */
using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test web method studyArrived(). </summary>
    public class TestStudyArrived : BaseWebMethodTest
    {

        /// <summary>
        /// Adds nothing to the base setup.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary> Run web method studyArrived(). </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            // The cast throws if Argument is not a DataSetContainer, and the call needs mWS to be
            // a ServiceWse at run time.
            mResult = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)mWS).studyArrived((Velneto.RISr2.Datastore.WebReference.DataSetContainer)Argument);
            EndTest(this, mResult);
        }

        public r2WR.DataSetContainer orderDSC = null;
    }
}
