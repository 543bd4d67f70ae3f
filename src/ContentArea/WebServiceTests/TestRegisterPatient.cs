using System.IO;

using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2WSHelper = Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestDSC_Helper;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method registerPatient(). </summary>
    public class TestRegisterPatient : BaseWebMethodTest
    {
        /// <summary> Load the PatientDetail and VisitDetail data of a new patient from file. </summary>
        protected override void Initialize()
        {
            base.Initialize();
            mDSC = r2WSHelper.DSC_Helper.load(Path.Combine(mAppDirectory, "RegisterPatient.xml"));
        }

        /// <summary> Run the Web Method registerPatient(); the result is the new patient's person key. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            mResult = mWS.registerPatient(mDSC);
            EndTest();
        }

        /// <summary> Test data. </summary>
        r2WR.DataSetContainer mDSC = null;
    }
}
