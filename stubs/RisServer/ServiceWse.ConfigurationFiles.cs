using System;
using System.Data;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        private const string csHistoryColumns = "configuration_file_history_key as configuration_file_key, name, type, version, show_flag, " +
            "file_schema, last_updated_by_person_key, last_updated, change_comment, revision";

        /// <summary>The configuration files of a file schema (and those of no schema), each at its latest version.</summary>
        public ConfigurationFileList getConfigurationFileList(decimal fileSchema)
        {
            return Call("getConfigurationFileList", new object[] { fileSchema }, c =>
            {
                ConfigurationFileList list = new ConfigurationFileList();
                ServerSchema.Fill(c, list.CONFIGURATION_FILE, "file_schema = @p0 or file_schema is null", fileSchema);
                return list;
            });
        }

        /// <summary>The configuration files of one type in a file schema.</summary>
        public ConfigurationFileList getConfigurationFileListByType(string type, decimal fileSchema)
        {
            return Call("getConfigurationFileListByType", new object[] { type, fileSchema }, c =>
            {
                ConfigurationFileList list = new ConfigurationFileList();
                ServerSchema.Fill(c, list.CONFIGURATION_FILE, "type = @p0 and (file_schema = @p1 or file_schema is null)", type, fileSchema);
                return list;
            });
        }

        /// <summary>Every saved version of a file, one row each (the row key is that of the version).</summary>
        public ConfigurationFileList getConfigurationFileHistory(string name)
        {
            return Call("getConfigurationFileHistory", new object[] { name }, c =>
            {
                ConfigurationFileList list = new ConfigurationFileList();
                ServerSchema.FillFromQuery(c, list.CONFIGURATION_FILE, "select " + csHistoryColumns +
                    " from configuration_file_history where name = @p0 order by version", name);
                return list;
            });
        }

        /// <summary>The file versions saved under one revision.</summary>
        public ConfigurationFileList getConfigurationFileByRevision(decimal revision)
        {
            return Call("getConfigurationFileByRevision", new object[] { revision }, c =>
            {
                ConfigurationFileList list = new ConfigurationFileList();
                ServerSchema.FillFromQuery(c, list.CONFIGURATION_FILE, "select " + csHistoryColumns +
                    " from configuration_file_history where revision = @p0 order by name", revision);
                return list;
            });
        }

        /// <summary>The contents of a version of a file (a negative version: the latest); empty when there is none.</summary>
        public byte[] getConfigurationFile(string name, decimal version)
        {
            return Call("getConfigurationFile", new object[] { name, version }, c => (byte[])ServerSchema.Scalar(c,
                "select contents from configuration_file_history where name = @p0 and (version = @p1 or @p1 < 0) order by version desc limit 1",
                name, version) ?? new byte[0]);
        }

        /// <summary>The latest version of a file; 0 when it has none.</summary>
        public decimal getConfigurationFileMaxVersion(string name)
        {
            return Call("getConfigurationFileMaxVersion", new object[] { name }, c => (decimal)ServerSchema.Scalar(c,
                "select coalesce(max(version), 0) from configuration_file_history where name = @p0", name));
        }

        /// <summary>
        /// Saves new contents of a file as its next version, by the signed-in user, and releases the user's
        /// lock on it. A file locked by another user is refused.
        /// </summary>
        public void updateConfigurationFile(string name, bool showFlag, byte[] contents, string type, string changeComment = null)
        {
            Call("updateConfigurationFile", new object[] { name, showFlag, contents, type }, c =>
                SaveConfigurationFile(c, CurrentPersonKey(c), name, showFlag, contents, type, changeComment));
        }

        /// <summary>
        /// Saves new contents of a file as its next version by the person (none: the server itself, whose new
        /// files belong to every file schema), as updateConfigurationFile does.
        /// </summary>
        internal static void SaveConfigurationFile(NpgsqlConnection c, decimal? person, string name, bool showFlag, byte[] contents,
            string type, string changeComment)
        {
            using (NpgsqlTransaction tx = c.BeginTransaction())
            {
                DataTable current = ServerSchema.Query(c, "select configuration_file_key, version, locked_by_person_key, file_schema " +
                    "from configuration_file where name = @p0 for update", name);
                object key, fileSchema;
                decimal version = 1;
                if (current.Rows.Count == 0)
                {
                    key = ServerSchema.Scalar(c, "select nextval('configuration_file_seq')");
                    fileSchema = ServerSchema.Scalar(c, "select file_schema from application_user where person_key = @p0", person);
                    ServerSchema.Execute(c, "insert into configuration_file (configuration_file_key, name) values (@p0, @p1)", key, name);
                    RegisterDataWindowContainer(c, name);
                }
                else
                {
                    DataRow row = current.Rows[0];
                    if (!row.IsNull("locked_by_person_key") && !row["locked_by_person_key"].Equals(person))
                    {
                        throw new InvalidOperationException("The file " + name + " is locked by another user.");
                    }
                    key = row["configuration_file_key"];
                    fileSchema = row["file_schema"];
                    version = (row.IsNull("version") ? 0 : (decimal)row["version"]) + 1;
                }
                object revision = ServerSchema.Scalar(c, "select nextval('configuration_file_revision_seq')");
                string flag = showFlag ? "Y" : "N";
                ServerSchema.Execute(c, "update configuration_file set type = @p1, version = @p2, show_flag = @p3, file_schema = @p4, " +
                    "locked_by_person_key = null, last_updated_by_person_key = @p5, last_updated = localtimestamp, change_comment = @p6, " +
                    "revision = @p7 where configuration_file_key = @p0", key, type, version, flag, fileSchema, person, changeComment, revision);
                ServerSchema.Execute(c, "insert into configuration_file_history (configuration_file_history_key, configuration_file_key, name, " +
                    "type, version, show_flag, file_schema, last_updated_by_person_key, last_updated, change_comment, revision, contents) " +
                    "values (nextval('configuration_file_history_seq'), @p0, @p1, @p2, @p3, @p4, @p5, @p6, localtimestamp, @p7, @p8, @p9)",
                    key, name, type, version, flag, fileSchema, person, changeComment, revision, contents ?? new byte[0]);
                tx.Commit();
            }
        }

        /// <summary>Locks a file for the signed-in user; false when it does not exist or another user holds it.</summary>
        public bool lockConfigurationFile(string name)
        {
            return Call("lockConfigurationFile", new object[] { name }, c =>
            {
                decimal? person = CurrentPersonKey(c);
                return person != null && ServerSchema.Execute(c, "update configuration_file set locked_by_person_key = @p1 " +
                    "where name = @p0 and (locked_by_person_key is null or locked_by_person_key = @p1)", name, person) == 1;
            });
        }

        /// <summary>Releases the signed-in user's lock on a file.</summary>
        public void unlockConfigurationFile(string name)
        {
            Call("unlockConfigurationFile", new object[] { name }, c => ServerSchema.Execute(c,
                "update configuration_file set locked_by_person_key = null where name = @p0 and locked_by_person_key = @p1",
                name, CurrentPersonKey(c)));
        }

        /// <summary>Deletes a file with all its versions; a file locked by another user is refused.</summary>
        public void deleteConfigurationFile(decimal configurationFileKey)
        {
            Call("deleteConfigurationFile", new object[] { configurationFileKey }, c =>
            {
                using (NpgsqlTransaction tx = c.BeginTransaction())
                {
                    if (ServerSchema.Execute(c, "delete from configuration_file where configuration_file_key = @p0 and " +
                        "(locked_by_person_key is null or locked_by_person_key is not distinct from @p1)", configurationFileKey, CurrentPersonKey(c)) == 0 &&
                        ServerSchema.Scalar(c, "select 1 from configuration_file where configuration_file_key = @p0", configurationFileKey) != null)
                    {
                        throw new InvalidOperationException("The file is locked by another user.");
                    }
                    ServerSchema.Execute(c, "delete from configuration_file_history where configuration_file_key = @p0", configurationFileKey);
                    tx.Commit();
                }
            });
        }
    }
}
