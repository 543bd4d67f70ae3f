using System;
using System.Diagnostics;
using System.IO;
using log4net;

using r2Data = Velneto.RISr2.Datastore;
using r2Utilities = Velneto.RIS.r2.Utilities;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary>
    /// A test of one Web Method of the RIS server: Run prepares the test from its Argument, calls the
    /// Web Method once, logs how long it took and keeps what it returned as Result.
    /// </summary>
    public abstract class BaseWebMethodTest
    {
        private static readonly ILog msLog = LogManager.GetLogger(typeof(BaseWebMethodTest));

        /// <summary> The RIS server the Web Methods are called on. </summary>
        protected r2Data.RISDataStore mWS = r2Data.RISDataStore.getInstance();

        /// <summary> Folder of the program, which holds the sample data files. </summary>
        protected string mAppDirectory;

        /// <summary> What the Web Method returned. </summary>
        protected object mResult;

        private readonly Stopwatch mWatch = new Stopwatch();

        /// <summary> Input of the test, in a workflow the Result of the test before it. </summary>
        public object Argument { get; set; }

        /// <summary> What the Web Method returned on the last run. </summary>
        public object Result
        {
            get { return mResult; }
        }

        /// <summary> Prepare and run the test on the calling thread. </summary>
        public void Run()
        {
            Initialize();
            Run(null);
        }

        /// <summary> Prepare the test data: the base finds the program's folder and drops the last result. </summary>
        protected virtual void Initialize()
        {
            mAppDirectory = Path.GetDirectoryName(typeof(BaseWebMethodTest).Assembly.Location);
            mResult = null;
        }

        /// <summary> Call the Web Method (the signature of a thread pool work item). </summary>
        protected abstract void Run(object stateInfo);

        /// <summary> Start timing the Web Method. </summary>
        protected void StartTest()
        {
            mWatch.Reset();
            mWatch.Start();
        }

        /// <summary> Stop timing and log this test's result. </summary>
        protected void EndTest()
        {
            EndTest(this, mResult);
        }

        /// <summary> Stop timing and log the time and result of the test. </summary>
        protected void EndTest(BaseWebMethodTest test, object result)
        {
            mWatch.Stop();
            int runs;
            TimeSpan average = r2Utilities.CallStatistics.Record(test.GetType().Name, mWatch.Elapsed, out runs);
            msLog.InfoFormat("{0} took {1} ms (average {2} ms of {3} runs) and returned {4}", test.GetType().Name,
                mWatch.ElapsedMilliseconds, (long)average.TotalMilliseconds, runs, result ?? "nothing");
        }
    }
}
