/*
 * Builds worklist queries over site_worklist, left-joined to the clinical tables in
 * msClinicalJoins and to each site_ table that exists, with report limited to its highest version.
 * WorklistSql reads the spec's workflow step and active columns and maps each grid display name to
 * a ColumnExpression. It turns the filter rows into numbered parameters @p0, @p1 and so on, joins
 * conditions on the same expression with OR, and joins the groups with AND. The regeneration date
 * range adds @d0 and @d1, which WorklistRows binds. WorklistRows pages by limit and offset ordered
 * by site_worklist_key, so page 3 of 25 rows reads from offset 50. Regeneration caps at 10000 rows
 * and returns XML bytes, counts run through CallAsync and raise getSiteWorklistsCountCompleted,
 * and modality lists take sps rows from the start date up to but not including the end date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        private const int ciMaxRegenerationRows = 10000;

        /// <summary>How the worklist reaches the clinical tables: joined table and column, table and column it joins.</summary>
        private static readonly string[][] msClinicalJoins =
        {
            new[] { "sps", "SPS_ID", "site_worklist", "SPS_ID" },
            new[] { "requested_procedure", "REQUESTED_PROCEDURE_ID", "sps", "REQUESTED_PROCEDURE_ID" },
            new[] { "orders", "ORDER_KEY", "site_worklist", "ORDER_KEY" },
            new[] { "visit", "VISIT_KEY", "orders", "VISIT_KEY" },
            new[] { "patient", "PERSON_KEY", "site_worklist", "PATIENT_PERSON_KEY" },
            new[] { "person", "PERSON_KEY", "site_worklist", "PATIENT_PERSON_KEY" },
            new[] { "pps", "PPS_KEY", "site_worklist", "PPS_KEY" },
            new[] { "report", "REPORT_KEY", "site_worklist", "REPORT_KEY" },
            new[] { "dictation", "REPORT_KEY", "report", "REPORT_KEY" }
        };

        /// <summary>Raised when an asynchronous getSiteWorklistsCount call ends.</summary>
        public event getSiteWorklistsCountCompletedEventHandler getSiteWorklistsCountCompleted;

        /// <summary>
        /// One page of a worklist: the worklist table's keys and workflow step and the worklist's columns (named
        /// by their grid display names), narrowed to the worklist's workflow step (if it has one) and the filter values.
        /// </summary>
        public WorklistContainer getSiteWorklist(string worklistName, decimal rowsPerPage, WorklistFilter filter, int pageNum)
        {
            return Call("getSiteWorklist", new object[] { worklistName, rowsPerPage }, c =>
            {
                int page = Math.Max(pageNum, 1);
                int rows = Math.Max((int)rowsPerPage, 1);
                WorklistContainer result = new WorklistContainer { Filter = filter, PageNum = page };
                result.Worklist = WorklistRows(c, worklistName, filter, null, rows, (page - 1) * rows);
                return result;
            });
        }

        /// <summary>
        /// Starts counting the rows of worklists (each narrowed to one column value when asked); the counts
        /// come with getSiteWorklistsCountCompleted.
        /// </summary>
        public void getSiteWorklistsCountAsync(WorklistCountRequest[] requests, object userState)
        {
            CallAsync(() => Call("getSiteWorklistsCount", new object[0], c => requests.Select(request =>
                {
                    WorklistFilter filter = new WorklistFilter();
                    if (!string.IsNullOrEmpty(request.FilterColumnName))
                    {
                        WorklistFilter.FILTER_VALUERow row = filter.FILTER_VALUE.NewFILTER_VALUERow();
                        row.COLUMN_NAME = request.FilterColumnName;
                        row.DATATYPE = "String";
                        row.STRING_VALUE = Convert.ToString(request.FilterColumnValue, CultureInfo.InvariantCulture);
                        filter.FILTER_VALUE.AddFILTER_VALUERow(row);
                    }
                    return new WorklistCountResponse
                    {
                        WorklistCountRequestForCurrentCount = request,
                        WorklistCount = Convert.ToInt32(ServerSchema.Scalar(c, WorklistSql(c, request.WorkListName, filter, null, out object[] args, true), args))
                    };
                }).ToArray()),
                (r, e, s) => new getSiteWorklistsCountCompletedEventArgs(r, e, s), a => getSiteWorklistsCountCompleted?.Invoke(this, a), userState);
        }

        /// <summary>
        /// The rows of a worklist whose date (by the date criterion) lies in the range, narrowed by the filter,
        /// as a serialized <see cref="WorklistContainer"/> (see <see cref="WorklistContainer.getWorklistContainer"/>).
        /// </summary>
        public byte[] BinaryWLC_RetrieveEventListForRegeneration(string worklistName, DateCriterion criterion, DateTime from, DateTime to, WorklistFilter filter)
        {
            return Call("BinaryWLC_RetrieveEventListForRegeneration", new object[] { worklistName }, c =>
            {
                string date;
                if (!string.IsNullOrEmpty(criterion.TableName))
                {
                    date = "(select d." + ServerSchema.QuoteName(criterion.FieldName) + " from " + ServerSchema.QuoteName(criterion.TableName) + " d where d." +
                        ServerSchema.QuoteName(criterion.ConnectorFieldName) + " = site_worklist." + ServerSchema.QuoteName(criterion.ConnectorFieldName) + " limit 1)";
                }
                else
                {
                    DataRow column = WorklistColumns(c, "upper(c.grid_display_name) = upper(@p0)", criterion.FieldName).Rows.Cast<DataRow>().FirstOrDefault();
                    date = column == null ? "site_worklist." + ServerSchema.QuoteName(criterion.FieldName) : ColumnExpression(column, true);
                }
                if (!string.IsNullOrEmpty(criterion.DateManipulation))
                {
                    date = string.Format(CultureInfo.InvariantCulture, criterion.DateManipulation, date);
                }
                WorklistContainer result = new WorklistContainer { Filter = filter, PageNum = 1 };
                result.Worklist = WorklistRows(c, worklistName, filter, new KeyValuePair<string, object[]>(date + " between @d0 and @d1", new object[] { from, to }),
                    ciMaxRegenerationRows, 0);
                using (MemoryStream stream = new MemoryStream())
                {
                    new XmlSerializer(typeof(WorklistContainer)).Serialize(stream, result);
                    return stream.ToArray();
                }
            });
        }

        /// <summary>The scheduled procedure steps of a modality in a date range.</summary>
        public SPSList getModalitySPSListByDateRange(DateTime from, DateTime to, decimal modalityKey)
        {
            return Call("getModalitySPSListByDateRange", new object[] { from, to, modalityKey }, c =>
            {
                SPSList list = new SPSList();
                ServerSchema.EnsureTables(c, new SPSDetail());
                ServerSchema.FillFromQuery(c, list.VWSPSLIST, "select sps_id, modality_key, scheduled_date from sps " +
                    "where modality_key = @p0 and scheduled_date >= @p1 and scheduled_date < @p2 order by scheduled_date", modalityKey, from, to);
                return list;
            });
        }

        /// <summary>The modality worklist: the procedure steps scheduled in the criteria's date range.</summary>
        public DataSet getModalityWorklist(WorklistCriteria criteria)
        {
            WorklistCriteria.CRITERIARow range = criteria.CRITERIA[0];
            return Call("getModalityWorklist", new object[0], c =>
            {
                SPSList list = new SPSList();
                ServerSchema.EnsureTables(c, new SPSDetail());
                ServerSchema.FillFromQuery(c, list.VWSPSLIST, "select sps_id, modality_key, scheduled_date from sps " +
                    "where scheduled_date >= @p0 and scheduled_date < @p1 order by scheduled_date",
                    range.SCHEDULED_DATETIME_BEGIN_RANGE, range.SCHEDULED_DATETIME_END_RANGE);
                return (DataSet)list;
            });
        }

        private DataSet WorklistRows(NpgsqlConnection c, string worklistName, WorklistFilter filter, KeyValuePair<string, object[]>? extra, int limit, int offset)
        {
            object[] args;
            string sql = WorklistSql(c, worklistName, filter, extra, out args, false) + " order by site_worklist.site_worklist_key limit " + limit + " offset " + offset;
            DataSet ds = new DataSet(worklistName);
            DataTable t = ds.Tables.Add(worklistName);
            using (NpgsqlCommand cmd = ServerSchema.Command(c, sql, args))
            {
                if (extra != null)
                {
                    cmd.Parameters.AddWithValue("d0", extra.Value.Value[0]);
                    cmd.Parameters.AddWithValue("d1", extra.Value.Value[1]);
                }
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    t.Load(reader);
                }
            }
            return ds;
        }

        /// <summary>
        /// The select (or count) of a worklist spec's rows with its filter values as parameters: a column
        /// name starting with "*" asks for no value, a text ending with "%" is matched as its upper-case start;
        /// values of the same column are alternatives, those of different columns all apply.
        /// </summary>
        private string WorklistSql(NpgsqlConnection c, string worklistName, WorklistFilter filter, KeyValuePair<string, object[]>? extra, out object[] args, bool count)
        {
            ServerSchema.EnsureTables(c, new WorklistSpec());
            DataTable spec = ServerSchema.Query(c, "select workflow_step from worklist_spec where worklist_name = @p0", worklistName);
            if (spec.Rows.Count == 0)
            {
                throw new ArgumentException("There is no worklist " + worklistName);
            }
            DataTable columns = WorklistColumns(c, "c.worklist_column_key in (select x.worklist_column_key from worklist_spec_x_column x " +
                "join worklist_spec s on s.worklist_spec_key = x.worklist_spec_key where s.worklist_name = @p0) and coalesce(c.active, 'Y') = 'Y'", worklistName);
            Dictionary<string, string> expressions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in new[] { "SITE_WORKLIST_KEY", "SPS_ID", "ORDER_KEY", "PATIENT_PERSON_KEY", "PPS_KEY", "REPORT_KEY", "WORKFLOW_STEP" })
            {
                expressions[key] = "site_worklist." + ServerSchema.QuoteName(key);
            }
            foreach (DataRow column in columns.Rows)
            {
                expressions[(string)column["grid_display_name"]] = ColumnExpression(column, true);
            }
            List<object> values = new List<object>();
            List<string> conditions = new List<string>();
            List<KeyValuePair<string, string>> alternatives = new List<KeyValuePair<string, string>>();
            if (!spec.Rows[0].IsNull(0))
            {
                values.Add(spec.Rows[0][0]);
                conditions.Add("site_worklist.workflow_step = @p0");
            }
            foreach (WorklistFilter.FILTER_VALUERow row in filter == null ? new WorklistFilter.FILTER_VALUERow[0] : filter.FILTER_VALUE.Rows.Cast<WorklistFilter.FILTER_VALUERow>())
            {
                string expression;
                bool isNull = !row.IsCOLUMN_NAMENull() && row.COLUMN_NAME.StartsWith("*");
                if (!row.IsCOLUMN_NAMENull() && expressions.TryGetValue(row.COLUMN_NAME.TrimStart('*'), out expression))
                {
                    if (isNull)
                    {
                        alternatives.Add(new KeyValuePair<string, string>(expression, expression + " is null"));
                        continue;
                    }
                    bool number = !row.IsDATATYPENull() && (row.DATATYPE == "Decimal" || row.DATATYPE == typeof(decimal).ToString());
                    bool pattern = !number && !row.IsSTRING_VALUENull() && row.STRING_VALUE.EndsWith("%");
                    values.Add(number ? (object)(row.IsDECIMAL_VALUENull() ? (object)DBNull.Value : row.DECIMAL_VALUE)
                        : (row.IsSTRING_VALUENull() ? (object)DBNull.Value : row.STRING_VALUE));
                    alternatives.Add(new KeyValuePair<string, string>(expression, pattern ? "upper(cast(" + expression + " as text)) like @p" + (values.Count - 1)
                        : (number ? expression : "cast(" + expression + " as text)") + " = @p" + (values.Count - 1)));
                }
            }
            conditions.AddRange(alternatives.GroupBy(a => a.Key).Select(g => "(" + string.Join(" or ", g.Select(a => a.Value)) + ")"));
            if (extra != null)
            {
                conditions.Add(extra.Value.Key);
            }
            args = values.ToArray();
            string select = count ? "count(*)" : string.Join(", ", expressions.Select(e => e.Value + " as " + ServerSchema.QuoteName(e.Key).ToUpperInvariant()));
            return "select " + select + " " + WorklistFrom(c) + (conditions.Count == 0 ? string.Empty : " where " + string.Join(" and ", conditions));
        }

        private static DataTable WorklistColumns(NpgsqlConnection c, string where, params object[] args)
        {
            ServerSchema.EnsureTables(c, new WorklistSpec());
            return ServerSchema.Query(c, "select c.* from worklist_column c where " + where + " order by (select min(x.sequence_id) " +
                "from worklist_spec_x_column x where x.worklist_column_key = c.worklist_column_key), c.worklist_column_key", args);
        }

        /// <summary>
        /// The SQL of a worklist column: its physical column of the worklist table (unless the computed value
        /// is asked for), its SQL function, or its table path's last table and column (wrapped in its function).
        /// </summary>
        private static string ColumnExpression(DataRow column, bool physical)
        {
            if (physical && !column.IsNull("worklist_column_name") && ((string)column["worklist_column_name"]).Length > 0)
            {
                return "site_worklist." + ServerSchema.QuoteName((string)column["worklist_column_name"]);
            }
            if (!column.IsNull("sql_function") && ((string)column["sql_function"]).Trim().Length > 0)
            {
                return "(" + column["sql_function"] + ")";
            }
            if (!column.IsNull("origin_table_path") && !column.IsNull("table_path_column_name"))
            {
                string table = ((string)column["origin_table_path"]).Split('.').Last().Split('|', ' ')[0];
                string value = ServerSchema.QuoteName(table) + "." + ServerSchema.QuoteName((string)column["table_path_column_name"]);
                return column.IsNull("table_path_function") || ((string)column["table_path_function"]).Length == 0
                    ? value : ServerSchema.QuoteName((string)column["table_path_function"]) + "(" + value + ")";
            }
            throw new ArgumentException("The worklist column " + column["grid_display_name"] + " has no definition.");
        }

        /// <summary>The joins of the worklist: the clinical tables and the site tables of those that have one.</summary>
        private static List<string[]> WorklistJoins(NpgsqlConnection c)
        {
            ServerSchema.EnsureTables(c, new PatientDetail(), new VisitDetail(), new OrderDetail(), new SPSDetail(), new PPSDetail(),
                new ReportDetail(), new DictationDetail());
            List<string[]> joins = msClinicalJoins.ToList();
            foreach (string[] join in msClinicalJoins)
            {
                if (ServerSchema.Scalar(c, "select to_regclass(@p0)::text", ServerSchema.QuoteName("site_" + join[0])) != null)
                {
                    joins.Add(new[] { "site_" + join[0], join[1], join[0], join[1] });
                }
            }
            return joins;
        }

        private static string WorklistFrom(NpgsqlConnection c)
        {
            return "from site_worklist" + string.Concat(WorklistJoins(c).Select(j => " left join " + ServerSchema.QuoteName(j[0]) + " on " +
                ServerSchema.QuoteName(j[0]) + "." + ServerSchema.QuoteName(j[1]) + " = " + ServerSchema.QuoteName(j[2]) + "." + ServerSchema.QuoteName(j[3]) +
                (j[0] == "report" ? " and report.version = (select max(r.version) from report r where r.report_key = site_worklist.report_key)" : string.Empty)));
        }
    }
}
