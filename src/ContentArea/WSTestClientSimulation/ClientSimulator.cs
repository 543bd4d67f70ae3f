/*
 * Drives one scripted pass of a record through the web service tests, from patient registration to
 * the second report signature, and repeats the pass as often as asked. Each step is a test object
 * whose Result is handed to a later step as its Argument, so the order of steps decides which data
 * each call sees. Worklist queries between the steps take no Argument, and their results are not
 * passed on. Both constructors do all the work themselves, and GC.Collect runs at the end of each
 * pass.
 */
using System;
using System.EnterpriseServices;

using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2WS = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestClientSimulation
{
    public class ClientSimulator
    {
        /// <summary>
        /// Runs exactly one pass.
        /// </summary>
        public ClientSimulator()
        {
            RunWorkflow();
        }

        /// <summary>
        /// Runs RunWorkflow WorkflowRepetitions times in sequence; zero or a negative count runs no
        /// pass at all, and passes share no objects because each pass builds fresh test instances.
        /// </summary>
        public ClientSimulator(int WorkflowRepetitions)
        {
            for (int i=0 ; i < WorkflowRepetitions ; ++i)
            {
                RunWorkflow();
            }
        }

        private static void RunWorkflow()
        {
            // Only the registration result feeds the visit lookup, so this step must run first.
            WebServiceTests.TestRegisterPatient registerPatient = new WebServiceTests.TestRegisterPatient();
            registerPatient.Run();

            WebServiceTests.TestGetVisitDetails getVistsSelected = new WebServiceTests.TestGetVisitDetails();

            getVistsSelected.Argument = registerPatient.Result;
            getVistsSelected.Run();

            /////////////////////////////////////////////////////
            // Ordered
            WebServiceTests.TestGetOrderedWL testGetOrderWL = new WebServiceTests.TestGetOrderedWL();
            testGetOrderWL.Run();

            WebServiceTests.TestNewOrder newOrder = new WebServiceTests.TestNewOrder();
            // The order is built from the visit details, not from the registration result.
            newOrder.Argument = getVistsSelected.Result;
            newOrder.Run();

            WebServiceTests.TestGetOrderedWL testGetOrderWL2 = new WebServiceTests.TestGetOrderedWL();
            testGetOrderWL2.Run();

            WebServiceTests.TestGetOrderDetails getOrderDetails =new WebServiceTests.TestGetOrderDetails();
            getOrderDetails.Argument = newOrder.Result;
            getOrderDetails.Run();

            // The same second worklist object runs again here, so the ordered worklist is queried
            // three times in each pass.
            testGetOrderWL2.Run();

            /////////////////////////////////////////////////////
            // Scheduled
            WebServiceTests.TestScheduleOrder scheduleOrder = new WebServiceTests.TestScheduleOrder();
            // TestScheduleOrder reads orderDetail.ORDERS[0] from this container, so
            // getOrderDetails.Result must hold at least one order row.
            scheduleOrder.Argument = getOrderDetails.Result;
            scheduleOrder.Run();

            WebServiceTests.TestGetScheduledWL testGetScheduledWL = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetScheduledWL();
            testGetScheduledWL.Run();

            WebServiceTests.TestGetSPSDetails getSPSDetails = new DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetSPSDetails();
            // TestGetSPSDetails casts its Argument to decimal, so scheduleOrder.Result must be a
            // decimal key, not a container.
            getSPSDetails.Argument = scheduleOrder.Result;
            getSPSDetails.Run();

            /////////////////////////////////////////////////////
            // Arrived
            WebServiceTests.TestStudyArrived studyArrived = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestStudyArrived();
            // studyArrived is sent the SPS details exactly as they were fetched before arrival.
            studyArrived.Argument = getSPSDetails.Result;
            studyArrived.Run();

            WebServiceTests.TestGetArrivedWL testGetArrivedWL = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetArrivedWL();
            testGetArrivedWL.Run();

            WebServiceTests.TestGetSPSDetails getSPSDetails2 = new DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetSPSDetails();
            // The same scheduleOrder.Result key fetches the SPS details again after arrival, and
            // this fresh container, not getSPSDetails.Result, feeds ppsCompleted.
            getSPSDetails2.Argument = scheduleOrder.Result;
            getSPSDetails2.Run();

            /////////////////////////////////////////////////////
            // Exam Done
            WebServiceTests.TestPPSCompleted ppsCompleted = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestPPSCompleted();
            // TestPPSCompleted copies keys from spsDetail REQUESTED_PROCEDURE[0] and SPS[0] of
            // this container into the PPS data it loads from file.
            ppsCompleted.Argument = getSPSDetails2.Result;
            ppsCompleted.Run();

            WebServiceTests.TestGetExamDoneWL testGetExamDoneWL = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetExamDoneWL();
            testGetExamDoneWL.Run();

            WebServiceTests.TestGetDictationAndReport getDictationReport = new DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetDictationAndReport();
            // ppsCompleted.Result serves as the lookup for every later dictation and report fetch
            // in the pass.
            getDictationReport.Argument = ppsCompleted.Result;
            getDictationReport.Run();

            /////////////////////////////////////////////////////
            // Dictated
            WebServiceTests.TestReportDictated reportDictated = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestReportDictated();
            reportDictated.Argument = getDictationReport.Result;
            reportDictated.Run();
            
            WebServiceTests.TestGetDictationAndReport getDictationReport2 = new DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetDictationAndReport();
            // Fetched anew after reportDictated, so reportTranscribed works on the data as the
            // service now returns it, not on the container reportDictated was sent.
            getDictationReport2.Argument = ppsCompleted.Result;
            getDictationReport2.Run();

            /////////////////////////////////////////////////////
            // Transcribed
            WebServiceTests.TestReportTranscribed reportTranscribed = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestReportTranscribed();
            reportTranscribed.Argument = getDictationReport2.Result;
            reportTranscribed.Run();

            WebServiceTests.TestGetDictatedWL testGetDictatedWL = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetDictatedWL();
            testGetDictatedWL.Run();

            WebServiceTests.TestGetDictationAndReport getDictationReport3 = new DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetDictationAndReport();
            // Another fresh fetch, taken after transcription, becomes the input for the first
            // signature.
            getDictationReport3.Argument = ppsCompleted.Result;
            getDictationReport3.Run();

            /////////////////////////////////////////////////////
            // Signed 1
            WebServiceTests.TestGetSigned1WL testGetSigned1WL = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetSigned1WL();
            testGetSigned1WL.Run();

            WebServiceTests.TestReportSigned1 reportSigned1 = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestReportSigned1();
            reportSigned1.Argument = getDictationReport3.Result;
            reportSigned1.Run();
            
            WebServiceTests.TestGetDictationAndReport getDictationReport5 = new DataWindow.FormDesigner.ContentArea.WebServiceTests.TestGetDictationAndReport();
            // A further fetch after the first signature; TestReportSigned2 marks REPORT row 0 of
            // this container as Modified and sends it to reportSigned2.
            getDictationReport5.Argument = ppsCompleted.Result;
            getDictationReport5.Run();

            WebServiceTests.TestReportSigned2 reportSigned2 = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests.TestReportSigned2();
            reportSigned2.Argument = getDictationReport5.Result;
            reportSigned2.Run();

            // Trash no longer needed datasets to save memory
            GC.Collect();
        }
    }
}
