using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.CSharp;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        private const int ciRowsPerPage = 50;

        /// <summary>Raised when an asynchronous getEventQueueList call ends.</summary>
        public event getEventQueueListCompletedEventHandler getEventQueueListCompleted;

        /// <summary>Raised when an asynchronous getEventQueueListByQueueName call ends.</summary>
        public event getEventQueueListByQueueNameCompletedEventHandler getEventQueueListByQueueNameCompleted;

        /// <summary>Raised when an asynchronous getEventQueueHistoryListByQueueName call ends.</summary>
        public event getEventQueueHistoryListByQueueNameCompletedEventHandler getEventQueueHistoryListByQueueNameCompleted;

        /// <summary>Names of the events the server raises.</summary>
        public string[] GetEventTypes()
        {
            return Enum.GetNames(typeof(EventType));
        }

        /// <summary>Names of the transactions events can make.</summary>
        public string[] GetTransactionTypes()
        {
            return Enum.GetNames(typeof(TransactionType));
        }

        /// <summary>Orders in which an outbound queue may be worked.</summary>
        public string[] GetFIFOTypes()
        {
            return new[] { "FIFO", "FIFO_PER_PATIENT", "NON_FIFO" };
        }

        /// <summary>Every outbound queue and queue template.</summary>
        public QueueConfiguration[] GetQueues()
        {
            return Call("GetQueues", new object[0], c =>
            {
                DataTable filters = ServerSchema.Query(c, "select event_queue_config_key, transaction_type_name, event_names " +
                    "from event_queue_config_x_transaction order by position");
                return ServerSchema.Query(c, "select * from event_queue_config order by name").Rows.Cast<DataRow>().Select(r =>
                {
                    DataRow[] mine = filters.Select("event_queue_config_key = " + r["event_queue_config_key"]);
                    return new QueueConfiguration
                    {
                        Name = (string)r["name"],
                        MaxRetry = r.IsNull("max_retry") ? 0 : Convert.ToInt32(r["max_retry"]),
                        IsActive = Equals(r["active"], "Y"),
                        ASYNC_QUEUE = r["async_queue"] as string,
                        IsTemplate = Equals(r["template_flag"], "Y"),
                        SaveOutboundMessage = r["save_outbound_message"] as string,
                        IsCustomFilterEnabled = Equals(r["custom_filter_enable"], "Y"),
                        CustomFilterSourceCode = r["custom_filter_text"] as string,
                        FifoOption = r["fifo_option"] as string,
                        QueueTypes = new[] { r["queue_type"] as string }.Where(t => !string.IsNullOrEmpty(t)).ToArray(),
                        CustomViewName = r["custom_view_name"] as string,
                        CustomHistViewName = r["custom_hist_view_name"] as string,
                        FilteringStoredProcName = r["filtering_stored_proc_name"] as string,
                        XPathInclusionFilter = r["xpath_inclusion_filter"] as string,
                        XPathExclusionFilter = r["xpath_exclusion_filter"] as string,
                        TransactionTypes = mine.Select(f => (object)f["transaction_type_name"]).ToArray(),
                        EventFiltersForTransactionTypes = mine.Select(f => (object)f["event_names"]).ToArray()
                    };
                }).ToArray();
            });
        }

        /// <summary>Creates or replaces the outbound queue of that name.</summary>
        public void UpdateQueueConfiguration(QueueConfiguration queue)
        {
            Call("UpdateQueueConfiguration", new object[] { queue.Name }, c =>
            {
                using (NpgsqlTransaction tx = c.BeginTransaction())
                {
                    object key = ServerSchema.Scalar(c, "select event_queue_config_key from event_queue_config where name = @p0", queue.Name)
                        ?? ServerSchema.Scalar(c, "insert into event_queue_config (event_queue_config_key, name) values (nextval('event_queue_config_seq'), @p0) " +
                            "returning event_queue_config_key", queue.Name);
                    ServerSchema.Execute(c, "update event_queue_config set max_retry = @p1, active = @p2, async_queue = @p3, template_flag = @p4, " +
                        "save_outbound_message = @p5, custom_filter_enable = @p6, custom_filter_text = @p7, fifo_option = @p8, queue_type = @p9, " +
                        "custom_view_name = @p10, custom_hist_view_name = @p11, filtering_stored_proc_name = @p12, xpath_inclusion_filter = @p13, " +
                        "xpath_exclusion_filter = @p14 where event_queue_config_key = @p0", key, queue.MaxRetry, YesNo(queue.IsActive),
                        queue.ASYNC_QUEUE, YesNo(queue.IsTemplate), queue.SaveOutboundMessage, YesNo(queue.IsCustomFilterEnabled),
                        queue.CustomFilterSourceCode, queue.FifoOption, queue.QueueTypes == null ? null : queue.QueueTypes.FirstOrDefault(),
                        queue.CustomViewName, queue.CustomHistViewName, queue.FilteringStoredProcName, queue.XPathInclusionFilter,
                        queue.XPathExclusionFilter);
                    ServerSchema.Execute(c, "delete from event_queue_config_x_transaction where event_queue_config_key = @p0", key);
                    for (int i = 0; queue.TransactionTypes != null && i < queue.TransactionTypes.Length; i++)
                    {
                        object[] events = queue.EventFiltersForTransactionTypes != null && i < queue.EventFiltersForTransactionTypes.Length
                            ? queue.EventFiltersForTransactionTypes[i] as object[] : null;
                        ServerSchema.Execute(c, "insert into event_queue_config_x_transaction values (@p0, @p1, @p2, @p3)", key,
                            Convert.ToString(queue.TransactionTypes[i]), (events ?? new object[0]).Select(Convert.ToString).ToArray(), i);
                    }
                    tx.Commit();
                }
            });
        }

        /// <summary>Deletes the outbound queue of that name and its entries.</summary>
        public void DeleteQueueConfiguration(string name)
        {
            Call("DeleteQueueConfiguration", new object[] { name }, c => ServerSchema.Execute(c,
                "delete from event_queue_config_x_transaction where event_queue_config_key in (select event_queue_config_key from event_queue_config where name = @p0); " +
                "delete from event_queue_config where name = @p0; delete from event_queue where queue_name = @p0", name));
        }

        /// <summary>Renames an outbound or immediate feedback queue, with its entries and history.</summary>
        public void RenameQueueConfiguration(string oldName, string newName)
        {
            Call("RenameQueueConfiguration", new object[] { oldName, newName }, c => ServerSchema.Execute(c,
                "update event_queue_config set name = @p1 where name = @p0; update event_queue set queue_name = @p1 where queue_name = @p0; " +
                "update event_queue_history set queue_name = @p1 where queue_name = @p0; " +
                "update immediate_feedback_queue_config set name = @p1 where name = @p0", oldName, newName));
        }

        /// <summary>
        /// Compiles the custom filter of the queue (a method IsValid(TransactionType, DataSetContainer,
        /// EventDetail)); empty when it compiles, else a heading line followed by the errors.
        /// </summary>
        public string CheckSyntax(EventDetail.EVENT_QUEUE_CONFIGDataTable config)
        {
            string source = "using System;\nusing System.Data;\nusing System.Linq;\nusing System.Xml;\nusing Velneto.RISr2.Datastore.WebReference;\n" +
                "public class QueueFilter\n{\n#line 1\n" + config[0].CUSTOM_FILTER_TEXT + "\n}\n";
            CompilerParameters parameters = new CompilerParameters { GenerateInMemory = true };
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Core.dll", "System.Data.dll", "System.Xml.dll",
                typeof(ServiceWse).Assembly.Location });
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, source);
                if (!results.Errors.HasErrors)
                {
                    return string.Empty;
                }
                return "Custom filter of queue " + config[0].NAME + " does not compile:\r\n" + string.Join("\r\n", results.Errors.Cast<CompilerError>()
                    .Where(e => !e.IsWarning).Select(e => string.Format("({0},{1}): error {2}: {3}", e.Line, e.Column, e.ErrorNumber, e.ErrorText)));
            }
        }

        /// <summary>One page of the entries of every queue.</summary>
        public EventQueueListContainer getEventQueueList(int page)
        {
            return EventQueuePage("getEventQueueList", null, page, null, null, false);
        }

        /// <summary>Starts <see cref="getEventQueueList"/>; the result comes with getEventQueueListCompleted.</summary>
        public void getEventQueueListAsync(int page)
        {
            CallAsync(() => getEventQueueList(page), (r, e, s) => new getEventQueueListCompletedEventArgs(r, e, s),
                a => getEventQueueListCompleted?.Invoke(this, a), null);
        }

        /// <summary>One page of the entries of a queue (its custom view when it has one), sorted and filtered.</summary>
        public EventQueueListContainer getEventQueueListByQueueName(string queueName, int page, string sort, FilterData[] filters)
        {
            return EventQueuePage("getEventQueueListByQueueName", queueName, page, sort, filters, false);
        }

        /// <summary>Starts <see cref="getEventQueueListByQueueName"/>; the result comes with getEventQueueListByQueueNameCompleted.</summary>
        public void getEventQueueListByQueueNameAsync(string queueName, int page, string sort, FilterData[] filters)
        {
            CallAsync(() => getEventQueueListByQueueName(queueName, page, sort, filters),
                (r, e, s) => new getEventQueueListByQueueNameCompletedEventArgs(r, e, s),
                a => getEventQueueListByQueueNameCompleted?.Invoke(this, a), null);
        }

        /// <summary>
        /// Starts reading one page of the history of a queue; the result comes with
        /// getEventQueueHistoryListByQueueNameCompleted.
        /// </summary>
        public void getEventQueueHistoryListByQueueNameAsync(string queueName, int page, string sort, FilterData[] filters)
        {
            CallAsync(() => EventQueuePage("getEventQueueHistoryListByQueueName", queueName, page, sort, filters, true),
                (r, e, s) => new getEventQueueHistoryListByQueueNameCompletedEventArgs(r, e, s),
                a => getEventQueueHistoryListByQueueNameCompleted?.Invoke(this, a), null);
        }

        private EventQueueListContainer EventQueuePage(string call, string queueName, int page, string sort, FilterData[] filters, bool history)
        {
            return Call(call, new object[] { queueName, page }, c =>
            {
                string view = queueName == null ? null : (string)ServerSchema.Scalar(c, "select nullif(" +
                    (history ? "custom_hist_view_name" : "custom_view_name") + ", '') from event_queue_config where name = @p0", queueName);
                DataSet list = history ? (DataSet)new EventQueueHistoryList() : new EventQueueList();
                EventQueueListContainer result = new EventQueueListContainer { EventQueueList = list, PageNum = Math.Max(page, 1), RowsPerPage = ciRowsPerPage };
                result.TotalCount = ServerSchema.FillPage(c, list.Tables[0], view ?? (history ? "eventqueuehistorylist" : "eventqueuelist"),
                    queueName == null ? null : "queue_name = @p0", queueName == null ? new object[0] : new object[] { queueName },
                    filters, sort, page, ciRowsPerPage);
                return result;
            });
        }

        /// <summary>Blocks a queue entry, recording why and by which processing channel.</summary>
        public void BlockPop(decimal eventQueueKey, string reason, string processingChannel)
        {
            Call("BlockPop", new object[] { eventQueueKey }, c => ServerSchema.Execute(c, "update event_queue set blocked = 'Y', " +
                "last_failure_message = @p1, processing_channel = coalesce(nullif(@p2, ''), processing_channel) where event_queue_key = @p0",
                eventQueueKey, reason, processingChannel));
        }

        /// <summary>Puts a blocked queue entry back to be sent again, with its retries reset.</summary>
        public void RequeueBlockedPop(decimal eventQueueKey)
        {
            Call("RequeueBlockedPop", new object[] { eventQueueKey }, c => ServerSchema.Execute(c, "update event_queue set blocked = 'N', " +
                "retry_count = 0, retry_datetime = localtimestamp, datetime_locked = null where event_queue_key = @p0", eventQueueKey));
        }

        /// <summary>Unblocks every blocked entry of a queue.</summary>
        public void unblockQueue(string queueName)
        {
            Call("unblockQueue", new object[] { queueName }, c => ServerSchema.Execute(c, "update event_queue set blocked = 'N', retry_count = 0, " +
                "retry_datetime = localtimestamp, datetime_locked = null where queue_name = @p0 and blocked = 'Y'", queueName));
        }

        /// <summary>Moves a queue entry to the queue's history as cancelled.</summary>
        public void CancelEvent(decimal eventQueueKey)
        {
            Call("CancelEvent", new object[] { eventQueueKey }, c =>
            {
                using (NpgsqlTransaction tx = c.BeginTransaction())
                {
                    ServerSchema.Execute(c, "insert into event_queue_history (event_queue_history_key, queue_name, event_transaction_key, " +
                        "event_queue_history_status, action_date, processing_channel, outbound_message, last_failure_message) " +
                        "select nextval('event_queue_history_seq'), queue_name, event_transaction_key, 'CANCELLED', localtimestamp, processing_channel, " +
                        "outbound_message, last_failure_message from event_queue where event_queue_key = @p0", eventQueueKey);
                    ServerSchema.Execute(c, "delete from event_queue where event_queue_key = @p0", eventQueueKey);
                    tx.Commit();
                }
            });
        }

        /// <summary>Removes a queue entry without keeping it in the history.</summary>
        public void DeleteEvent(decimal eventQueueKey)
        {
            Call("DeleteEvent", new object[] { eventQueueKey }, c => ServerSchema.Execute(c,
                "delete from event_queue where event_queue_key = @p0", eventQueueKey));
        }

        /// <summary>Queues the transaction of a history entry again in its queue (refused when it is still queued there).</summary>
        public void RevertEventQueue(decimal eventQueueHistoryKey)
        {
            Call("RevertEventQueue", new object[] { eventQueueHistoryKey }, c => ServerSchema.Execute(c,
                "insert into event_queue (event_queue_key, queue_name, event_transaction_key, retry_datetime) select nextval('event_queue_seq'), " +
                "queue_name, event_transaction_key, localtimestamp from event_queue_history where event_queue_history_key = @p0", eventQueueHistoryKey));
        }

        /// <summary>Changes the recipient of every transaction of a queue that has the old recipient.</summary>
        public void updateSendTo(string queueName, string oldSendTo, string newSendTo)
        {
            Call("updateSendTo", new object[] { queueName, oldSendTo, newSendTo }, c => ServerSchema.Execute(c,
                "update event_transaction set send_to = @p2 where coalesce(send_to, '') = coalesce(@p1, '') and event_transaction_key in " +
                "(select event_transaction_key from event_queue where queue_name = @p0)", queueName, oldSendTo, newSendTo));
        }

        /// <summary>Changes the recipient of the given transactions.</summary>
        public void updateSendToByTransactionKeys(decimal[] eventTransactionKeys, string newSendTo)
        {
            Call("updateSendToByTransactionKeys", new object[] { newSendTo }, c => ServerSchema.Execute(c,
                "update event_transaction set send_to = @p1 where event_transaction_key = any(@p0)", eventTransactionKeys, newSendTo));
        }

        /// <summary>The transaction and its event (with the event's compressed data).</summary>
        public QueueEntry GetEntryByEventTransaction(decimal eventTransactionKey)
        {
            return Call("GetEntryByEventTransaction", new object[] { eventTransactionKey }, c =>
            {
                QueueEntry entry = new QueueEntry
                {
                    EventDataTable = new EventDetail().EVENT,
                    EventTransactionDataTable = new EventTransaction().EVENT_TRANSACTION
                };
                ServerSchema.FillFromQuery(c, entry.EventTransactionDataTable, "select * from event_transaction where event_transaction_key = @p0", eventTransactionKey);
                ServerSchema.FillFromQuery(c, entry.EventDataTable, "select event_key, event_name, event_datetime, queued, queueing_exception, data " +
                    "from event where event_key in (select event_key from event_transaction where event_transaction_key = @p0)", eventTransactionKey);
                return entry;
            });
        }

        /// <summary>The distribution rule, delivery method and recipient of a transaction.</summary>
        public DistributionDetails GetDistributionDetailsByTransactionKey(decimal eventTransactionKey)
        {
            return Call("GetDistributionDetailsByTransactionKey", new object[] { eventTransactionKey }, c =>
            {
                ServerSchema.EnsureTables(c, new DistributionRule(), new DeliveryMethod());
                DataTable found = ServerSchema.Query(c, "select r.code, r.name, d.code, t.send_to from event_transaction t " +
                    "left join distribution_rule r on r.rule_key = t.rule_key left join delivery_method d on d.delivery_method_key = t.delivery_method_key " +
                    "where t.event_transaction_key = @p0", eventTransactionKey);
                DistributionDetails details = new DistributionDetails();
                if (found.Rows.Count > 0)
                {
                    details.RuleCode = found.Rows[0][0] as string;
                    details.RuleName = found.Rows[0][1] as string;
                    details.DeliveryMethod = found.Rows[0][2] as string;
                    details.SendTo = found.Rows[0][3] as string;
                }
                return details;
            });
        }

        /// <summary>
        /// Events whose queued state is one of the states (separated by ';'): the statistics (rows given,
        /// rows in all) and, when asked for, the newest of them without their data.
        /// </summary>
        public EventDetail getEvents(string queuedStates, bool withRows)
        {
            string[] states = (queuedStates ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            return Call("getEvents", new object[] { queuedStates, withRows }, c =>
            {
                EventDetail events = new EventDetail();
                if (withRows)
                {
                    ServerSchema.FillFromQuery(c, events.EVENT_SKIMED, "select event_key, event_name, event_datetime, queued, queueing_exception " +
                        "from event where queued = any(@p0) order by event_datetime desc limit 500", (object)states);
                }
                long total = (long)ServerSchema.Scalar(c, "select count(*) from event where queued = any(@p0)", (object)states);
                events.EVENT_STATS.Rows.Add((decimal)events.EVENT_SKIMED.Rows.Count, (decimal)total);
                events.AcceptChanges();
                return events;
            });
        }

        /// <summary>The event with its data.</summary>
        public EventDetail getEventByID(decimal eventKey)
        {
            return Call("getEventByID", new object[] { eventKey }, c =>
            {
                EventDetail events = new EventDetail();
                ServerSchema.FillFromQuery(c, events.EVENT, "select event_key, event_name, event_datetime, queued, queueing_exception, data " +
                    "from event where event_key = @p0", eventKey);
                return events;
            });
        }

        /// <summary>Sets the queued state of an event; false when there is no such event.</summary>
        public bool setEventQueuedStatus(decimal eventKey, string queuedStatus)
        {
            return Call("setEventQueuedStatus", new object[] { eventKey, queuedStatus }, c => ServerSchema.Execute(c,
                "update event set queued = @p1 where event_key = @p0", eventKey, queuedStatus) == 1);
        }

        private static string YesNo(bool value)
        {
            return value ? "Y" : "N";
        }
    }
}
