using System.Collections.Generic;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    /// <summary>
    /// The outbound queue configurations and transaction types read from the server and kept until
    /// <see cref="ClearCache"/>.
    /// </summary>
    public static class QueueConfigurationManager
    {
        private static readonly object msLock = new object();
        private static Dictionary<string, QueueConfiguration> msQueues;
        private static string[] msTransactionTypes;

        /// <summary>
        /// The configuration of the queue or template of that name (read again when it is not known yet,
        /// as another studio may have added it); null when there is none.
        /// </summary>
        public static QueueConfiguration GetQueue(string name)
        {
            lock (msLock)
            {
                if (msQueues == null || (name != null && !msQueues.ContainsKey(name)))
                {
                    Dictionary<string, QueueConfiguration> queues = new Dictionary<string, QueueConfiguration>();
                    foreach (QueueConfiguration queue in ((ServiceWse)RISDataStore.getInstance()).GetQueues())
                    {
                        queues[queue.Name] = queue;
                    }
                    msQueues = queues;
                }
                QueueConfiguration found;
                return name != null && msQueues.TryGetValue(name, out found) ? found : null;
            }
        }

        /// <summary>The names of every transaction type a queue can subscribe to.</summary>
        public static string[] GetTransactionTypes()
        {
            lock (msLock)
            {
                if (msTransactionTypes == null)
                {
                    msTransactionTypes = ((ServiceWse)RISDataStore.getInstance()).GetTransactionTypes();
                }
                return msTransactionTypes;
            }
        }

        /// <summary>Forgets what was read, so the next call reads the server again.</summary>
        public static void ClearCache()
        {
            lock (msLock)
            {
                msQueues = null;
                msTransactionTypes = null;
            }
        }
    }
}
