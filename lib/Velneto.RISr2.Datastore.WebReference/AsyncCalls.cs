using System;
using System.ComponentModel;

namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>Handles the end of an asynchronous GetAllAvailableSingleParameterFunctions call.</summary>
    public delegate void GetAllAvailableSingleParameterFunctionsCompletedEventHandler(object sender, GetAllAvailableSingleParameterFunctionsCompletedEventArgs e);

    /// <summary>Result of an asynchronous GetAllAvailableSingleParameterFunctions call.</summary>
    public class GetAllAvailableSingleParameterFunctionsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly string[] mResult;

        internal GetAllAvailableSingleParameterFunctionsCompletedEventArgs(object result, Exception error, object userState) : base(error, false, userState)
        {
            mResult = (string[])result;
        }

        /// <summary>The call's result; throws the call's error when it failed.</summary>
        public string[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return mResult;
            }
        }
    }

    /// <summary>Handles the end of an asynchronous getEventQueueHistoryListByQueueName call.</summary>
    public delegate void getEventQueueHistoryListByQueueNameCompletedEventHandler(object sender, getEventQueueHistoryListByQueueNameCompletedEventArgs e);

    /// <summary>Result of an asynchronous getEventQueueHistoryListByQueueName call.</summary>
    public class getEventQueueHistoryListByQueueNameCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly EventQueueListContainer mResult;

        internal getEventQueueHistoryListByQueueNameCompletedEventArgs(object result, Exception error, object userState) : base(error, false, userState)
        {
            mResult = (EventQueueListContainer)result;
        }

        /// <summary>The call's result; throws the call's error when it failed.</summary>
        public EventQueueListContainer Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return mResult;
            }
        }
    }

    /// <summary>Handles the end of an asynchronous getEventQueueList call.</summary>
    public delegate void getEventQueueListCompletedEventHandler(object sender, getEventQueueListCompletedEventArgs e);

    /// <summary>Result of an asynchronous getEventQueueList call.</summary>
    public class getEventQueueListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly EventQueueListContainer mResult;

        internal getEventQueueListCompletedEventArgs(object result, Exception error, object userState) : base(error, false, userState)
        {
            mResult = (EventQueueListContainer)result;
        }

        /// <summary>The call's result; throws the call's error when it failed.</summary>
        public EventQueueListContainer Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return mResult;
            }
        }
    }

    /// <summary>Handles the end of an asynchronous getEventQueueListByQueueName call.</summary>
    public delegate void getEventQueueListByQueueNameCompletedEventHandler(object sender, getEventQueueListByQueueNameCompletedEventArgs e);

    /// <summary>Result of an asynchronous getEventQueueListByQueueName call.</summary>
    public class getEventQueueListByQueueNameCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly EventQueueListContainer mResult;

        internal getEventQueueListByQueueNameCompletedEventArgs(object result, Exception error, object userState) : base(error, false, userState)
        {
            mResult = (EventQueueListContainer)result;
        }

        /// <summary>The call's result; throws the call's error when it failed.</summary>
        public EventQueueListContainer Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return mResult;
            }
        }
    }

    /// <summary>Handles the end of an asynchronous getSiteWorklistsCount call.</summary>
    public delegate void getSiteWorklistsCountCompletedEventHandler(object sender, getSiteWorklistsCountCompletedEventArgs e);

    /// <summary>Result of an asynchronous getSiteWorklistsCount call.</summary>
    public class getSiteWorklistsCountCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly WorklistCountResponse[] mResult;

        internal getSiteWorklistsCountCompletedEventArgs(object result, Exception error, object userState) : base(error, false, userState)
        {
            mResult = (WorklistCountResponse[])result;
        }

        /// <summary>The call's result; throws the call's error when it failed.</summary>
        public WorklistCountResponse[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return mResult;
            }
        }
    }
}
