/*
 * Integration tests run against a RIS server through the shared RISDataStore singleton. They check
 * that an order moves through each worklist in turn, that a step taken out of order is refused
 * without saving, and that orders and registrations are checked against their patient. Worklists
 * finds which worklists list an order, and Chain feeds each test helper's Result into the next
 * one's Argument. The simulator test records worklists from a static AfterWSCall handler, so it
 * must remove that handler before it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestClientSimulation;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters because they all share
    /// the singleton store and the static event.
    /// </summary>
    [Collection("RIS server")]
    public class WebServiceTests
    {
        /// <summary>
        /// Kept in step order, so Worklists joins matching names in the order the expected strings
        /// use.
        /// </summary>
        private static readonly string[] msWorklists = { "Ordered WL", "Date WL Scheduled", "Date WL Arrived", "Exam Done WL", "Dictated WL",
            "Transcribed WL", "Signed 1 WL" };

        public WebServiceTests()
        {
            // xUnit builds a new instance for every test, so the shared store gets its credentials
            // before each one.
            RISDataStore.getInstance().Credentials = new NetworkCredential("admin", "admin");
        }

        /// <summary>The worklists that list the order.</summary>
        private static string Worklists(decimal orderKey)
        {
            // A single filter value restricts each worklist query to rows whose ORDER_KEY equals
            // the given key.
            WorklistFilter filter = new WorklistFilter();
            WorklistFilter.FILTER_VALUERow value = filter.FILTER_VALUE.NewFILTER_VALUERow();
            value.COLUMN_NAME = "ORDER_KEY";
            value.DATATYPE = "Decimal";
            value.DECIMAL_VALUE = orderKey;
            filter.FILTER_VALUE.AddFILTER_VALUERow(value);
            // Joins the names of the worklists that return at least one row; this gives an empty
            // string when none do, as after the second signature.
            return string.Join(", ", msWorklists.Where(name =>
                RISDataStore.getInstance().getSiteWorklist(name, 10, filter, 1).Worklist.Tables[0].Rows.Count > 0));
        }

        /// <summary>Runs the tests in turn, each test's Result the next one's Argument; returns the last Result.</summary>
        private static object Chain(object argument, params BaseWebMethodTest[] tests)
        {
            foreach (BaseWebMethodTest test in tests)
            {
                test.Argument = argument;
                test.Run();
                // An empty test list returns the argument unchanged.
                argument = test.Result;
            }
            return argument;
        }

        [Fact]
        public void ClientSimulatorTakesAnOrderThroughEveryWorklistToTheSecondSignature()
        {
            // Captured by the handler: set at newOrder and read on every later step, so it is
            // still zero for any step logged before newOrder.
            decimal order = 0;
            decimal pps = 0;
            List<string> seen = new List<string>();
            string[] steps = { "newOrder", "studyScheduled", "studyArrived", "PPSCompleted", "reportDictated", "reportTranscribed", "reportSigned1", "reportSigned2" };
            // Runs after every web call; calls not named in steps, such as lookups, are ignored.
            ServiceWse.WSCall after = (name, args) =>
            {
                if (name == "newOrder")
                {
                    order = ((DataSetContainer)args[0]).orderDetail.ORDERS[0].ORDER_KEY;
                }
                if (name == "PPSCompleted")
                {
                    pps = ((DataSetContainer)args[0]).ppsDetail.PPS[0].PPS_KEY;
                }
                if (steps.Contains(name))
                {
                    seen.Add(name + ": " + Worklists(order));
                }
            };
            ServiceWse.AfterWSCall += after;
            try
            {
                // Only the constructor is called, so it must make the whole run of web calls that
                // the handler records.
                new ClientSimulator();
            }
            finally
            {
                // Removed in finally, so a failing run can't leave the static event calling into
                // this test.
                ServiceWse.AfterWSCall -= after;
            }

            // Each step should put the order on exactly one worklist, and after the second
            // signature on none.
            Assert.Equal(new[] { "newOrder: Ordered WL", "studyScheduled: Date WL Scheduled", "studyArrived: Date WL Arrived",
                "PPSCompleted: Exam Done WL", "reportDictated: Dictated WL", "reportTranscribed: Transcribed WL", "reportSigned1: Signed 1 WL",
                "reportSigned2: " }, seen);
            DataSetContainer report = RISDataStore.getInstance().getDictationAndReport(pps);
            Status statuses = new Status();
            RISDataStore.getInstance().loadLookupTable(statuses);
            // The report's status key is turned into a name through the status lookup table.
            Assert.Equal("SIGNED 2", statuses.STATUS.FindBySTATUS_KEY(report.reportDetail.REPORT[0].STATUS_KEY).NAME);
            Assert.Equal(1m, report.reportDetail.REPORT[0].SIGNED_BY_PERSON_KEY);
            Assert.Equal(report.ppsDetail.PPS[0].PATIENT_PERSON_KEY, report.reportDetail.REPORT[0].PATIENT_PERSON_KEY);
            Assert.Equal(report.reportDetail.REPORT[0].REPORT_KEY, report.dictationDetail.DICTATION[0].REPORT_KEY);
        }

        [Fact]
        public void AStepIsRefusedUnlessTheOrderIsAtTheStepBeforeAndNothingIsSaved()
        {
            // Stops at a scheduled order; the last helper's Result is the container passed on.
            DataSetContainer scheduled = (DataSetContainer)Chain(null, new TestRegisterPatient(), new TestGetVisitDetails(), new TestNewOrder(),
                new TestGetOrderDetails(), new TestScheduleOrder(), new TestGetSPSDetails());

            // Completing the PPS skips the arrival step, so the server must refuse it.
            Assert.Contains("at step ARRIVED", Assert.Throws<InvalidOperationException>(() => Chain(scheduled, new TestPPSCompleted())).Message);
            // A negative key shows the PPS row was never given a stored key.
            Assert.True(scheduled.ppsDetail.PPS[0].PPS_KEY < 0);
            // The order is still listed only where scheduling left it.
            Assert.Equal("Date WL Scheduled", Worklists(scheduled.spsDetail.REQUESTED_PROCEDURE[0].ORDER_KEY));
        }

        [Fact]
        public void AnOrderNeedsAVisitOfItsRegisteredPatient()
        {
            decimal patient = (decimal)Chain(null, new TestRegisterPatient());
            // A second, separate patient supplies a visit that doesn't belong to the first.
            DataSetContainer otherVisits = (DataSetContainer)Chain(null, new TestRegisterPatient(), new TestGetVisitDetails());
            OrderDetail orders = new OrderDetail();
            OrderDetail.ORDERSRow order = orders.ORDERS.NewORDERSRow();
            order.PATIENT_PERSON_KEY = patient;
            order.VISIT_KEY = otherVisits.visitDetail.VISIT[0].VISIT_KEY;
            orders.ORDERS.AddORDERSRow(order);

            Assert.Contains("visit of its registered patient",
                Assert.Throws<InvalidOperationException>(() => RISDataStore.getInstance().newOrder(new DataSetContainer { orderDetail = orders })).Message);
        }

        [Fact]
        public void RegistrationGivesThePatientAnIdAndRefusesTheIdOfAnotherPerson()
        {
            decimal person = (decimal)Chain(null, new TestRegisterPatient());
            // Registration sets the patient ID to the person key as text.
            Assert.Equal(person.ToString(), RISDataStore.getInstance().getVisitDetails(person).patientDetail.PATIENT[0].PATIENT_ID);

            PatientDetail other = new PatientDetail();
            PatientDetail.PERSONRow row = other.PERSON.NewPERSONRow();
            row.LAST_NAME = "Other";
            other.PERSON.AddPERSONRow(row);
            PatientDetail.PATIENTRow patient = other.PATIENT.NewPATIENTRow();
            patient.PERSON_KEY = row.PERSON_KEY;
            // The new person claims the first patient's ID, which registration must refuse.
            patient.PATIENT_ID = person.ToString();
            other.PATIENT.AddPATIENTRow(patient);
            Assert.Contains("another person's",
                Assert.Throws<InvalidOperationException>(() => RISDataStore.getInstance().registerPatient(new DataSetContainer { patientDetail = other })).Message);
        }
    }
}
