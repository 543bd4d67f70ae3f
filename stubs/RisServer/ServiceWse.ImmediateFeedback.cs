using System;
using System.Data;
using System.Linq;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        private const string csRowNotUpdated = "Row was unable to be updated";

        /// <summary>Orders in which an immediate feedback queue may be worked.</summary>
        public string[] GetIFQFIFOTypes()
        {
            return new[] { "FIFO", "NON_FIFO" };
        }

        /// <summary>Every immediate feedback queue.</summary>
        public ImmediateFeedbackConfiguration[] GetImmediateFeedbackQueues()
        {
            return Call("GetImmediateFeedbackQueues", new object[0], c => ServerSchema.Query(c,
                "select * from immediate_feedback_queue_config order by name").Rows.Cast<DataRow>().Select(ToFeedbackConfiguration).ToArray());
        }

        /// <summary>The immediate feedback queue of that name; null when there is none.</summary>
        public ImmediateFeedbackConfiguration GetImmediateFeedbackQueue(string name)
        {
            return Call("GetImmediateFeedbackQueue", new object[] { name }, c => ServerSchema.Query(c,
                "select * from immediate_feedback_queue_config where name = @p0", name).Rows.Cast<DataRow>().Select(ToFeedbackConfiguration).FirstOrDefault());
        }

        /// <summary>Creates or replaces the immediate feedback queue of that name.</summary>
        public void UpdateImmediateQueueConfiguration(ImmediateFeedbackConfiguration queue)
        {
            Call("UpdateImmediateQueueConfiguration", new object[] { queue.Name }, c => ServerSchema.Execute(c,
                "insert into immediate_feedback_queue_config (immediate_feedback_queue_key, name, fifo_mode, active, max_retry, save_raw_message) " +
                "values (nextval('immediate_feedback_queue_config_seq'), @p0, @p1, @p2, @p3, @p4) on conflict (name) do update set " +
                "fifo_mode = excluded.fifo_mode, active = excluded.active, max_retry = excluded.max_retry, save_raw_message = excluded.save_raw_message",
                queue.Name, queue.FifoMode, YesNo(queue.IsActive), queue.MaxRetry, YesNo(queue.SaveRawMessage)));
        }

        /// <summary>Deletes the immediate feedback queue of that name and its messages.</summary>
        public void DeleteImmediateQueueConfiguration(string name)
        {
            Call("DeleteImmediateQueueConfiguration", new object[] { name }, c => ServerSchema.Execute(c,
                "delete from immediate_feedback_queue_config where name = @p0; delete from immediate_feedback_queue where queue_name = @p0", name));
        }

        /// <summary>One page of the messages of a queue (of every queue when the name is empty), sorted and filtered.</summary>
        public ImmediateFeedbackQueueListContainer getImmediateFeedbackQueueListByQueueName(string queueName, int page, string sort, FilterData[] filters)
        {
            return FeedbackPage("getImmediateFeedbackQueueListByQueueName", new ImmediateFeedbackQueueList(), "immediatefeedbackqueuelist",
                queueName, page, sort, filters);
        }

        /// <summary>One page of the history of a queue (of every queue when the name is empty), sorted and filtered.</summary>
        public ImmediateFeedbackQueueListContainer getImmediateFeedbackQueueHistoryListByQueueName(string queueName, int page, string sort, FilterData[] filters)
        {
            return FeedbackPage("getImmediateFeedbackQueueHistoryListByQueueName", new ImmediateFeedbackQueueHistoryList(),
                "immediatefeedbackqueuehistorylist", queueName, page, sort, filters);
        }

        private ImmediateFeedbackQueueListContainer FeedbackPage(string call, DataSet list, string view, string queueName, int page, string sort, FilterData[] filters)
        {
            return Call(call, new object[] { queueName, page }, c =>
            {
                bool all = string.IsNullOrEmpty(queueName);
                ImmediateFeedbackQueueListContainer result = new ImmediateFeedbackQueueListContainer
                {
                    ImmediateFeedbackQueueList = list, PageNum = Math.Max(page, 1), RowsPerPage = ciRowsPerPage
                };
                result.TotalCount = ServerSchema.FillPage(c, list.Tables[0], view, all ? null : "queue_name = @p0",
                    all ? new object[0] : new object[] { queueName }, filters, sort, page, ciRowsPerPage);
                return result;
            });
        }

        /// <summary>A message of a queue (or of the history) with its whole text.</summary>
        public ImmediateFeedbackQueue GetIFQRecordByKey(decimal key, bool history)
        {
            return Call("GetIFQRecordByKey", new object[] { key, history }, c =>
            {
                ImmediateFeedbackQueue record = new ImmediateFeedbackQueue();
                if (history)
                {
                    ServerSchema.FillFromQuery(c, record.IMMEDIATE_FEEDBACK_HISTORY, "select immediate_feedback_history_key, message, raw_message " +
                        "from immediate_feedback_history where immediate_feedback_history_key = @p0", key);
                }
                else
                {
                    ServerSchema.FillFromQuery(c, record.IMMEDIATE_FEEDBACK_QUEUE, "select immediate_feedback_queue_key, message, raw_message " +
                        "from immediate_feedback_queue where immediate_feedback_queue_key = @p0", key);
                }
                return record;
            });
        }

        /// <summary>Blocks a message that is not being worked; the text tells when it could not be.</summary>
        public string IFQBlockMessage(decimal key)
        {
            return FeedbackUpdate("IFQBlockMessage", "update immediate_feedback_queue set blocked = 'Y' " +
                "where immediate_feedback_queue_key = @p0 and blocked = 'N' and datetime_locked is null", key);
        }

        /// <summary>Unblocks a blocked message; the text tells when it could not be.</summary>
        public string IFQUnblockMessage(decimal key)
        {
            return FeedbackUpdate("IFQUnblockMessage", "update immediate_feedback_queue set blocked = 'N', retry_datetime = localtimestamp " +
                "where immediate_feedback_queue_key = @p0 and blocked = 'Y'", key);
        }

        private string FeedbackUpdate(string call, string sql, decimal key)
        {
            return Call(call, new object[] { key }, c => ServerSchema.Execute(c, sql, key) == 1
                ? string.Empty : csRowNotUpdated + ": immediate feedback message " + key);
        }

        /// <summary>Unblocks every blocked message of a queue (of every queue when the name is empty).</summary>
        public void IFQUnblockQueue(string queueName)
        {
            Call("IFQUnblockQueue", new object[] { queueName }, c => ServerSchema.Execute(c, "update immediate_feedback_queue set blocked = 'N', " +
                "retry_datetime = localtimestamp where blocked = 'Y' and (@p0 = '' or queue_name = @p0)", queueName ?? string.Empty));
        }

        /// <summary>Moves a message to the history as cancelled.</summary>
        public void IFQCancelEvent(decimal key)
        {
            Call("IFQCancelEvent", new object[] { key }, c =>
            {
                using (NpgsqlTransaction tx = c.BeginTransaction())
                {
                    ServerSchema.Execute(c, "insert into immediate_feedback_history (immediate_feedback_history_key, queue_name, patient_id, " +
                        "datetime_enqueued, action_date, processing_channel, reason_for_archiving, message, raw_message) " +
                        "select nextval('immediate_feedback_history_seq'), queue_name, pid, datetime_enqueued, localtimestamp, processing_channel, " +
                        "'CANCELLED', message, raw_message from immediate_feedback_queue where immediate_feedback_queue_key = @p0", key);
                    ServerSchema.Execute(c, "delete from immediate_feedback_queue where immediate_feedback_queue_key = @p0", key);
                    tx.Commit();
                }
            });
        }

        /// <summary>Removes a message without keeping it in the history.</summary>
        public void IFQDeleteEvent(decimal key)
        {
            Call("IFQDeleteEvent", new object[] { key }, c => ServerSchema.Execute(c,
                "delete from immediate_feedback_queue where immediate_feedback_queue_key = @p0", key));
        }

        /// <summary>Replaces the text of a message that is not being worked and unblocks it.</summary>
        public void updateIFQMessageAndUnblock(decimal key, string message)
        {
            Call("updateIFQMessageAndUnblock", new object[] { key }, c =>
            {
                if (ServerSchema.Execute(c, "update immediate_feedback_queue set message = @p1, blocked = 'N', retry_datetime = localtimestamp " +
                    "where immediate_feedback_queue_key = @p0 and datetime_locked is null", key, message) == 0)
                {
                    throw new InvalidOperationException("updateIFQMessageAndUnblock exception: No rows were changed");
                }
            });
        }

        /// <summary>Queues a message of the history again, with new text unless the text is empty.</summary>
        public void updateIFQHistoryMessageAndRerun(decimal historyKey, string message)
        {
            Call("updateIFQHistoryMessageAndRerun", new object[] { historyKey }, c =>
            {
                if (ServerSchema.Execute(c, "insert into immediate_feedback_queue (immediate_feedback_queue_key, queue_name, pid, datetime_enqueued, " +
                    "retries_left, retry_datetime, message, raw_message) select nextval('immediate_feedback_queue_seq'), h.queue_name, h.patient_id, " +
                    "localtimestamp, coalesce(q.max_retry, 0), localtimestamp, coalesce(nullif(@p1, ''), h.message), h.raw_message " +
                    "from immediate_feedback_history h left join immediate_feedback_queue_config q on q.name = h.queue_name " +
                    "where h.immediate_feedback_history_key = @p0", historyKey, message ?? string.Empty) == 0)
                {
                    throw new InvalidOperationException("updateIFQHistoryMessageAndRerun exception: No rows were changed");
                }
            });
        }

        private static ImmediateFeedbackConfiguration ToFeedbackConfiguration(DataRow r)
        {
            return new ImmediateFeedbackConfiguration
            {
                ImmediateFeedbackQueueKey = Convert.ToInt32(r["immediate_feedback_queue_key"]),
                Name = (string)r["name"],
                FifoMode = r["fifo_mode"] as string,
                IsActive = Equals(r["active"], "Y"),
                MaxRetry = r.IsNull("max_retry") ? 0 : Convert.ToInt32(r["max_retry"]),
                SaveRawMessage = Equals(r["save_raw_message"], "Y")
            };
        }
    }
}
