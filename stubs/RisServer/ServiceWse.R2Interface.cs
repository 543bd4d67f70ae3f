using System;
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        /// <summary>
        /// What the R2 interface engine logged in the last 24 hours: for a server or device, per channel the
        /// messages, the failed ones and the time of the last; for a channel, its failed messages.
        /// </summary>
        public DataSet GetR2IStatistics(EntityType entityType, decimal key)
        {
            return Call("GetR2IStatistics", new object[] { entityType, key }, c =>
            {
                DataSet statistics = new DataSet("R2IStatistics");
                string since = "message_datetime >= localtimestamp - interval '24 hours'";
                if (entityType == EntityType.r2iChannel)
                {
                    statistics.Tables.Add(ServerSchema.Query(c, "select message_datetime, direction, error_text from r2i_message_log " +
                        "where r2i_channel_key = @p0 and status = 'ERROR' and " + since + " order by message_datetime desc", key));
                }
                else if (entityType == EntityType.R2I_SERVER || entityType == EntityType.R2IDevice)
                {
                    ServerSchema.EnsureTables(c, new R2iConfig());
                    string owner = entityType == EntityType.R2I_SERVER ? "d.r2i_server_key" : "d.r2i_device_key";
                    statistics.Tables.Add(ServerSchema.Query(c, "select d.name as device, ch.name as channel, count(m.r2i_message_log_key) as messages, " +
                        "count(m.r2i_message_log_key) filter (where m.status = 'ERROR') as errors, max(m.message_datetime) as last_message " +
                        "from r2i_device d join r2i_channel ch on ch.r2i_device_key = d.r2i_device_key " +
                        "left join r2i_message_log m on m.r2i_channel_key = ch.r2i_channel_key and m." + since + " " +
                        "where " + owner + " = @p0 group by d.name, ch.name order by d.name, ch.name", key));
                }
                else
                {
                    statistics.Tables.Add();
                }
                statistics.Tables[0].TableName = "STATISTICS";
                return statistics;
            });
        }

        /// <summary>
        /// The messages a channel of a device of a server logged between two times, newest first; only the failed
        /// ones when asked, and only those whose text or error contains the given text when it is not empty.
        /// </summary>
        public DataSet GetR2IMessages(decimal channelKey, decimal deviceKey, decimal serverKey, DateTime from, DateTime to, string text, bool errorsOnly)
        {
            return Call("GetR2IMessages", new object[] { channelKey, from, to, text, errorsOnly }, c =>
            {
                DataSet messages = new DataSet("R2IMessages");
                messages.Tables.Add(ServerSchema.Query(c, "select r2i_message_log_key, message_datetime, direction, status, error_text, message " +
                    "from r2i_message_log where r2i_channel_key = @p0 and r2i_device_key = @p1 and r2i_server_key = @p2 " +
                    "and message_datetime between @p3 and @p4 and (not @p5 or status = 'ERROR') " +
                    "and (@p6 = '' or message ilike '%' || @p6 || '%' or error_text ilike '%' || @p6 || '%') order by message_datetime desc limit 1000",
                    channelKey, deviceKey, serverKey, from, to, errorsOnly, text ?? string.Empty));
                messages.Tables[0].TableName = "R2I_MESSAGE_LOG";
                return messages;
            });
        }
    }
}
