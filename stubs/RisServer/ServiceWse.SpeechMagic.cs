/*
 * Reads speech server users, contexts and input channels from the sm_user, sm_context and
 * sm_input_channel tables, parsing channel fields into enums and user values from stored XML.
 * SyncSpeechMagicUsers upserts the enabled APPLICATION_USER rows into sm_user and never removes a
 * user.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        /// <summary>The speech server's users, recognition contexts and input channels.</summary>
        public SMSERVERVALUES getSMRemoteServerValues()
        {
            return Call("getSMRemoteServerValues", new object[0], c => new SMSERVERVALUES
            {
                strarUsers = ServerSchema.Query(c, "select sm_user_name from sm_user order by 1").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray(),
                strarContexts = ServerSchema.Query(c, "select name from sm_context order by 1").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray(),
                smallchannels = ServerSchema.Query(c, "select * from sm_input_channel order by 1").Rows.Cast<DataRow>().Select(r => new SMINPUTCHANNEL2
                {
                    szDescription = (string)r["description"],
                    enInputChannelType = (SMINPUTCHANNEL)Enum.Parse(typeof(SMINPUTCHANNEL), (string)r["input_channel_type"]),
                    szInputChannelType = (string)r["input_channel_type"],
                    enLanguage = (SMLANGUAGEID)Enum.Parse(typeof(SMLANGUAGEID), (string)r["language"]),
                    szLanguage = (string)r["language"],
                    enBandWidth = (SMBANDWIDTH)Enum.Parse(typeof(SMBANDWIDTH), (string)r["bandwidth"]),
                    szBandWidth = (string)r["bandwidth"],
                    enResolution = (SMRESOLUTION)Enum.Parse(typeof(SMRESOLUTION), (string)r["resolution"]),
                    szResolution = (string)r["resolution"]
                }).ToArray()
            });
        }

        /// <summary>A user of the speech server; null when there is no such user.</summary>
        public SMUSERVALUES getSMRemoteUserValues(string smUserName)
        {
            return Call("getSMRemoteUserValues", new object[] { smUserName }, c =>
            {
                string values = (string)ServerSchema.Scalar(c, "select user_values from sm_user where lower(sm_user_name) = lower(@p0)", smUserName);
                return values == null ? null : (SMUSERVALUES)new XmlSerializer(typeof(SMUSERVALUES)).Deserialize(new StringReader(values));
            });
        }

        /// <summary>Removes a user from the speech server: "OK", or why it could not be done.</summary>
        public string deleteSMRemoteUsers(string smUserName)
        {
            return Call("deleteSMRemoteUsers", new object[] { smUserName }, c => ServerSchema.Execute(c,
                "delete from sm_user where lower(sm_user_name) = lower(@p0)", smUserName) == 1 ? "OK" : "The speech server has no user " + smUserName);
        }

        /// <summary>Makes the speech server's users follow the RIS users saved with speech recognition on.</summary>
        private static void SyncSpeechMagicUsers(NpgsqlConnection c, DataSet ds)
        {
            DataTable users = ds.Tables["APPLICATION_USER"];
            if (users == null || !users.Columns.Contains("SM_USER") || !users.Columns.Contains("SM_USER_VALUES"))
            {
                return;
            }
            foreach (DataRow user in users.Rows)
            {
                if (user.RowState != DataRowState.Deleted && Equals(user["SM_ENABLED"], "Y") && !user.IsNull("SM_USER") && !user.IsNull("SM_USER_VALUES"))
                {
                    ServerSchema.Execute(c, "insert into sm_user (sm_user_name, user_values) values (@p0, @p1) on conflict (sm_user_name) do update " +
                        "set user_values = excluded.user_values", user["SM_USER"], user["SM_USER_VALUES"]);
                }
            }
        }
    }
}
