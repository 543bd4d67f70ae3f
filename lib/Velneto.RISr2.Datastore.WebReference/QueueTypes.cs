using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>An outbound event queue: what it takes (transaction types and their events) and how it runs.</summary>
    public class QueueConfiguration
    {
        /// <summary>Name of the queue.</summary>
        public string Name;
        /// <summary>"Y" when the queue is worked asynchronously.</summary>
        public string ASYNC_QUEUE;
        /// <summary>C# source of the custom filter.</summary>
        public string CustomFilterSourceCode;
        /// <summary>Whether the custom filter is used instead of the XPath filters.</summary>
        public bool IsCustomFilterEnabled;
        /// <summary>View that lists the queue's entries instead of the standard list.</summary>
        public string CustomViewName;
        /// <summary>View that lists the queue's history instead of the standard list.</summary>
        public string CustomHistViewName;
        /// <summary>Transaction types the queue takes (strings).</summary>
        public object[] TransactionTypes;
        /// <summary>Per transaction type (same order), the event names (string[]) that queue it.</summary>
        public object[] EventFiltersForTransactionTypes;
        /// <summary>One of the server's FIFO types.</summary>
        public string FifoOption;
        /// <summary>Stored procedure that filters entries.</summary>
        public string FilteringStoredProcName;
        /// <summary>Whether the queue is worked.</summary>
        public bool IsActive;
        /// <summary>Whether this is a template for new queues.</summary>
        public bool IsTemplate;
        /// <summary>Attempts before an entry is blocked.</summary>
        public int MaxRetry;
        /// <summary>Kinds of the queue (the first one is used).</summary>
        public string[] QueueTypes;
        /// <summary>"Y" when sent messages are kept in the history.</summary>
        public string SaveOutboundMessage;
        /// <summary>XPath an event must match.</summary>
        public string XPathInclusionFilter;
        /// <summary>XPath an event must not match.</summary>
        public string XPathExclusionFilter;
    }

    /// <summary>An immediate feedback queue (messages coming back from other systems).</summary>
    public class ImmediateFeedbackConfiguration
    {
        /// <summary>Key of the queue.</summary>
        public int ImmediateFeedbackQueueKey;
        /// <summary>Name of the queue.</summary>
        public string Name;
        /// <summary>One of the server's immediate feedback FIFO types.</summary>
        public string FifoMode;
        /// <summary>Whether the queue is worked.</summary>
        public bool IsActive;
        /// <summary>Attempts before a message is blocked.</summary>
        public int MaxRetry;
        /// <summary>Whether the message as received is kept.</summary>
        public bool SaveRawMessage;
    }

    /// <summary>A filter typed in a grid's filter row: column, operator name and value.</summary>
    public class FilterData
    {
        /// <summary>Column the filter applies to.</summary>
        public string columnKey;
        /// <summary>Operator name (Equals, NotEquals, GreaterThan, LessThan, StartsWith, Contains, Like ...).</summary>
        public string filterOperator;
        /// <summary>Value as typed.</summary>
        public string filterValue;
    }

    /// <summary>One page of an event queue list or its history.</summary>
    public class EventQueueListContainer
    {
        /// <summary>EventQueueList or EventQueueHistoryList holding the page's rows.</summary>
        public DataSet EventQueueList;
        /// <summary>Number of the page (from 1).</summary>
        public int PageNum;
        /// <summary>Rows on a full page.</summary>
        public int RowsPerPage;
        /// <summary>Rows of the whole list.</summary>
        public int TotalCount;
    }

    /// <summary>One page of an immediate feedback queue or its history.</summary>
    public class ImmediateFeedbackQueueListContainer
    {
        /// <summary>ImmediateFeedbackQueueList or ImmediateFeedbackQueueHistoryList holding the page's rows.</summary>
        public DataSet ImmediateFeedbackQueueList;
        /// <summary>Number of the page (from 1).</summary>
        public int PageNum;
        /// <summary>Rows on a full page.</summary>
        public int RowsPerPage;
        /// <summary>Rows of the whole list.</summary>
        public int TotalCount;
    }

    /// <summary>The event and the transaction behind a queue entry.</summary>
    public class QueueEntry
    {
        /// <summary>The event, with its compressed data.</summary>
        public EventDetail.EVENTDataTable EventDataTable;
        /// <summary>The transaction the event made.</summary>
        public EventTransaction.EVENT_TRANSACTIONDataTable EventTransactionDataTable;
    }

    /// <summary>How a transaction is distributed: its distribution rule, delivery method and recipient.</summary>
    public class DistributionDetails
    {
        /// <summary>Code of the distribution rule; null when no rule made the transaction.</summary>
        public string RuleCode;
        /// <summary>Name of the distribution rule.</summary>
        public string RuleName;
        /// <summary>Code of the delivery method (printer, fax, e-mail ...).</summary>
        public string DeliveryMethod;
        /// <summary>Recipient (printer, number or address).</summary>
        public string SendTo;
    }

    /// <summary>Events the server raises.</summary>
    public enum EventType
    {
        OrderScheduled,
        OrderUpdated,
        StudyArrived,
        StudyUpdated,
        PPSCompleted,
        PPSUpdated,
        ReportDictated,
        ReportTranscribed,
        ReportUpdated
    }

    /// <summary>Transactions an event can make in the outbound queues.</summary>
    public enum TransactionType
    {
        OrderScheduled,
        OrderUpdated,
        SPSUpdated,
        StudyArrived,
        PPSCompleted,
        PPSUpdated,
        ReportDictated,
        ReportTranscribed,
        ReportUpdated,
        ReportDistributed
    }
}
