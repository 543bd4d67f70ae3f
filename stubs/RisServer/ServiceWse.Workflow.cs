using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        private const string csOrdered = "ORDERED";
        private const string csScheduled = "SCHEDULED";
        private const string csArrived = "ARRIVED";
        private const string csExamDone = "EXAM DONE";
        private const string csDictated = "DICTATED";
        private const string csTranscribed = "TRANSCRIBED";
        private const string csSigned1 = "SIGNED 1";
        private const string csSigned2 = "SIGNED 2";

        /// <summary>
        /// Registers a patient with the patient's visits; a patient without a patient id is given the person key
        /// as id, and an id another person holds is refused. Returns the person key.
        /// </summary>
        public decimal registerPatient(DataSetContainer data)
        {
            return Call("registerPatient", new object[] { data }, c =>
            {
                ServerSchema.EnsureTables(c, data.patientDetail);
                foreach (PatientDetail.PATIENTRow patient in data.patientDetail.PATIENT.Rows.Cast<PatientDetail.PATIENTRow>().Where(p => p.RowState != DataRowState.Deleted && !p.IsPATIENT_IDNull()))
                {
                    if (ServerSchema.Scalar(c, "select 1 from patient where patient_id = @p0 and person_key <> @p1", patient.PATIENT_ID, patient.PERSON_KEY) != null)
                    {
                        throw new InvalidOperationException("The patient id " + patient.PATIENT_ID + " is another person's.");
                    }
                }
                Save(c, data);
                foreach (PatientDetail.PATIENTRow patient in data.patientDetail.PATIENT.Rows.Cast<PatientDetail.PATIENTRow>().Where(p => p.RowState != DataRowState.Deleted && p.IsPATIENT_IDNull()))
                {
                    patient.PATIENT_ID = patient.PERSON_KEY.ToString(CultureInfo.InvariantCulture);
                    ServerSchema.Execute(c, "update patient set patient_id = @p1 where person_key = @p0", patient.PERSON_KEY, patient.PATIENT_ID);
                    patient.AcceptChanges();
                }
                return data.patientDetail.PERSON[0].PERSON_KEY;
            });
        }

        /// <summary>A patient with the patient's visits.</summary>
        public DataSetContainer getVisitDetails(decimal personKey)
        {
            return Call("getVisitDetails", new object[] { personKey }, c =>
            {
                DataSetContainer result = new DataSetContainer { patientDetail = new PatientDetail(), visitDetail = new VisitDetail() };
                FillWithSite(c, result.patientDetail.PERSON, "person_key = @p0", personKey);
                FillWithSite(c, result.patientDetail.PATIENT, "person_key = @p0", personKey);
                FillWithSite(c, result.visitDetail.VISIT, "patient_person_key = @p0", personKey);
                return result;
            });
        }

        /// <summary>
        /// Places new orders, each on a visit of its registered patient, puts them on the worklist at step
        /// ORDERED and raises OrderUpdated. Returns the first order's key.
        /// </summary>
        public decimal newOrder(DataSetContainer data)
        {
            return Call("newOrder", new object[] { data }, c =>
            {
                ServerSchema.EnsureTables(c, new PatientDetail(), new VisitDetail(), data.orderDetail);
                List<OrderDetail.ORDERSRow> orders = data.orderDetail.ORDERS.Rows.Cast<OrderDetail.ORDERSRow>().Where(o => o.RowState == DataRowState.Added).ToList();
                foreach (OrderDetail.ORDERSRow order in orders)
                {
                    if (ServerSchema.Scalar(c, "select 1 from visit v join patient p on p.person_key = v.patient_person_key where v.visit_key = @p0 and p.person_key = @p1",
                        order["VISIT_KEY"], order["PATIENT_PERSON_KEY"]) == null)
                    {
                        throw new InvalidOperationException("An order needs a visit of its registered patient.");
                    }
                }
                Save(c, data);
                foreach (OrderDetail.ORDERSRow order in orders)
                {
                    ServerSchema.Execute(c, "insert into site_worklist (site_worklist_key, order_key, patient_person_key, workflow_step) " +
                        "values (nextval('site_worklist_seq'), @p0, @p1, @p2)", order.ORDER_KEY, order.PATIENT_PERSON_KEY, csOrdered);
                }
                RaiseEvent(c, EventType.OrderUpdated.ToString(), EventType.OrderUpdated.ToString(), data.orderDetail.GetXml());
                return orders[0].ORDER_KEY;
            });
        }

        /// <summary>
        /// Schedules ordered studies: saves the requested procedures and their steps, puts each step on its
        /// order's worklist rows, moves them from ORDERED to SCHEDULED and raises OrderScheduled. Returns the
        /// first requested procedure's id.
        /// </summary>
        public decimal studyScheduled(DataSetContainer data)
        {
            Workflow("studyScheduled", EventType.OrderScheduled, data, "order_key", Keys(data.spsDetail?.REQUESTED_PROCEDURE, "ORDER_KEY"), csOrdered, csScheduled, c =>
            {
                foreach (DataRow sps in data.spsDetail.SPS.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
                {
                    object order = ServerSchema.Scalar(c, "select order_key from requested_procedure where requested_procedure_id = @p0", sps["REQUESTED_PROCEDURE_ID"]);
                    if (ServerSchema.Execute(c, "update site_worklist set sps_id = @p0 where site_worklist_key = " +
                        "(select min(site_worklist_key) from site_worklist where order_key = @p1 and sps_id is null)", sps["SPS_ID"], order) == 0)
                    {
                        ServerSchema.Execute(c, "insert into site_worklist (site_worklist_key, sps_id, order_key, patient_person_key) select " +
                            "nextval('site_worklist_seq'), @p0, order_key, patient_person_key from site_worklist where order_key = @p1 limit 1", sps["SPS_ID"], order);
                    }
                }
                SetStatus(c, "sps", "sps_id", Keys(data.spsDetail.SPS, "SPS_ID"), "SPS", "SCHEDULED");
            });
            return data.spsDetail.REQUESTED_PROCEDURE[0].REQUESTED_PROCEDURE_ID;
        }

        /// <summary>Records the patient's arrival for scheduled steps (SCHEDULED to ARRIVED) and raises StudyArrived.</summary>
        public DataSet studyArrived(DataSetContainer data)
        {
            decimal[] steps = Keys(data.spsDetail?.SPS, "SPS_ID");
            return Workflow("studyArrived", EventType.StudyArrived, data, "sps_id", steps, csScheduled, csArrived,
                c => SetStatus(c, "sps", "sps_id", steps, "SPS", "ARRIVED"));
        }

        /// <summary>
        /// Saves the performed step, puts it on the worklist rows of its steps, moves them from ARRIVED to
        /// EXAM DONE and raises PPSCompleted. Returns the performed step's key.
        /// </summary>
        public decimal PPSCompleted(DataSetContainer data)
        {
            decimal[] steps = Keys(data.ppsDetail?.SPS_X_PPS, "SPS_ID");
            Workflow("PPSCompleted", EventType.PPSCompleted, data, "sps_id", steps, csArrived, csExamDone, c =>
            {
                foreach (DataRow link in data.ppsDetail.SPS_X_PPS.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
                {
                    ServerSchema.Execute(c, "update site_worklist set pps_key = @p1 where sps_id = @p0", link["SPS_ID"], link["PPS_KEY"]);
                }
                SetStatus(c, "pps", "pps_key", Keys(data.ppsDetail.PPS, "PPS_KEY"), "PPS", "COMPLETED");
                SetStatus(c, "sps", "sps_id", steps, "SPS", "COMPLETED");
            });
            return data.ppsDetail.PPS[0].PPS_KEY;
        }

        /// <summary>
        /// Saves the report of a performed step with its dictation (the report takes the step's patient),
        /// puts it on the step's worklist rows, moves them from EXAM DONE to DICTATED and raises ReportDictated.
        /// </summary>
        public DataSet reportDictated(DataSetContainer data)
        {
            decimal[] performed = Keys(data.ppsDetail?.PPS, "PPS_KEY");
            if (Keys(data.reportDetail?.REPORT, "REPORT_KEY").Length == 0)
            {
                throw new InvalidOperationException("reportDictated needs a report.");
            }
            return Workflow("reportDictated", EventType.ReportDictated, data, "pps_key", performed, csExamDone, csDictated, c =>
            {
                decimal[] reports = Keys(data.reportDetail.REPORT, "REPORT_KEY");
                ServerSchema.Execute(c, "update report set patient_person_key = (select patient_person_key from pps where pps_key = @p1) " +
                    "where report_key = any(@p0) and patient_person_key is null", reports, performed[0]);
                ServerSchema.Execute(c, "update site_worklist set report_key = @p0 where pps_key = any(@p1)", reports[0], performed);
                SetStatus(c, "report", "report_key", reports, "REPORT", csDictated);
            });
        }

        /// <summary>Saves the transcribed report (DICTATED to TRANSCRIBED) and raises ReportTranscribed.</summary>
        public DataSet reportTranscribed(DataSetContainer data)
        {
            return ReportStep("reportTranscribed", EventType.ReportTranscribed, data, csDictated, csTranscribed);
        }

        /// <summary>Saves the report signed by its first reader (TRANSCRIBED to SIGNED 1), who is recorded, and raises ReportUpdated.</summary>
        public DataSet reportSigned1(DataSetContainer data)
        {
            return ReportStep("reportSigned1", EventType.ReportUpdated, data, csTranscribed, csSigned1);
        }

        /// <summary>Saves the report signed by its second reader (SIGNED 1 to SIGNED 2), who is recorded, and raises ReportUpdated.</summary>
        public DataSet reportSigned2(DataSetContainer data)
        {
            return ReportStep("reportSigned2", EventType.ReportUpdated, data, csSigned1, csSigned2);
        }

        /// <summary>A requested procedure with its scheduled steps.</summary>
        public DataSetContainer getRequestedProcedureDetails(decimal requestedProcedureId)
        {
            return Call("getRequestedProcedureDetails", new object[] { requestedProcedureId }, c =>
            {
                DataSetContainer result = new DataSetContainer { spsDetail = new SPSDetail() };
                FillWithSite(c, result.spsDetail.REQUESTED_PROCEDURE, "requested_procedure_id = @p0", requestedProcedureId);
                FillWithSite(c, result.spsDetail.SPS, "requested_procedure_id = @p0", requestedProcedureId);
                return result;
            });
        }

        /// <summary>A performed step with its links, and the report on its worklist rows with the report's dictations.</summary>
        public DataSetContainer getDictationAndReport(decimal ppsKey)
        {
            return Call("getDictationAndReport", new object[] { ppsKey }, c =>
            {
                DataSetContainer result = new DataSetContainer { ppsDetail = new PPSDetail(), reportDetail = new ReportDetail(), dictationDetail = new DictationDetail() };
                FillWithSite(c, result.ppsDetail.PPS, "pps_key = @p0", ppsKey);
                FillWithSite(c, result.ppsDetail.SPS_X_PPS, "pps_key = @p0", ppsKey);
                FillWithSite(c, result.ppsDetail.RP_X_PPS, "pps_key = @p0", ppsKey);
                FillWithSite(c, result.reportDetail.REPORT, "report_key in (select report_key from site_worklist where pps_key = @p0)", ppsKey);
                FillWithSite(c, result.dictationDetail.DICTATION, "report_key in (select report_key from site_worklist where pps_key = @p0)", ppsKey);
                return result;
            });
        }

        /// <summary>An order with its patient and visit; their site tables' columns come with them (none for key -1).</summary>
        public DataSetContainer getOrderDetail(int orderKey)
        {
            return Call("getOrderDetail", new object[] { orderKey }, c =>
            {
                DataSetContainer result = new DataSetContainer { orderDetail = new OrderDetail(), patientDetail = new PatientDetail(), visitDetail = new VisitDetail() };
                FillWithSite(c, result.orderDetail.ORDERS, "order_key = @p0", orderKey);
                FillWithSite(c, result.patientDetail.PERSON, "person_key in (select patient_person_key from orders where order_key = @p0)", orderKey);
                FillWithSite(c, result.patientDetail.PATIENT, "person_key in (select patient_person_key from orders where order_key = @p0)", orderKey);
                FillWithSite(c, result.visitDetail.VISIT, "visit_key in (select visit_key from orders where order_key = @p0)", orderKey);
                return result;
            });
        }

        /// <summary>A scheduled step with its requested procedure; their site tables' columns come with them.</summary>
        public DataSetContainer getSPSDetails(int spsId)
        {
            return Call("getSPSDetails", new object[] { spsId }, c =>
            {
                DataSetContainer result = new DataSetContainer { spsDetail = new SPSDetail() };
                FillWithSite(c, result.spsDetail.SPS, "sps_id = @p0", spsId);
                FillWithSite(c, result.spsDetail.REQUESTED_PROCEDURE, "requested_procedure_id in (select requested_procedure_id from sps where sps_id = @p0)", spsId);
                return result;
            });
        }

        /// <summary>A performed step with its links to steps and procedures; its site table's columns come with it.</summary>
        public PPSDetail getPPSDetails(int ppsKey)
        {
            return Call("getPPSDetails", new object[] { ppsKey }, c =>
            {
                PPSDetail result = new PPSDetail();
                FillWithSite(c, result.PPS, "pps_key = @p0", ppsKey);
                FillWithSite(c, result.SPS_X_PPS, "pps_key = @p0", ppsKey);
                FillWithSite(c, result.RP_X_PPS, "pps_key = @p0", ppsKey);
                return result;
            });
        }

        /// <summary>A version of a report; its site table's columns come with it.</summary>
        public ReportDetail getReportByVersion(int reportKey, int version)
        {
            return Call("getReportByVersion", new object[] { reportKey, version }, c =>
            {
                ReportDetail result = new ReportDetail();
                FillWithSite(c, result.REPORT, "report_key = @p0 and version = @p1", reportKey, version);
                return result;
            });
        }

        /// <summary>
        /// Raises an event for the keys of a patient's order, step, performed step and report (-1 where there
        /// is none) and queues the transaction in every active queue that takes it for that event.
        /// </summary>
        public void PostTransaction(string eventName, string transactionName, decimal personKey, decimal orderKey, decimal spsId, decimal ppsKey, decimal reportKey)
        {
            Call("PostTransaction", new object[] { eventName, transactionName }, c =>
            {
                string data = string.Format(CultureInfo.InvariantCulture, "<KEYS><PERSON_KEY>{0}</PERSON_KEY><ORDER_KEY>{1}</ORDER_KEY><SPS_ID>{2}</SPS_ID>" +
                    "<PPS_KEY>{3}</PPS_KEY><REPORT_KEY>{4}</REPORT_KEY></KEYS>", personKey, orderKey, spsId, ppsKey, reportKey);
                RaiseEvent(c, eventName, transactionName, data);
            });
        }

        /// <summary>
        /// One step of the workflow: refuses unless the worklist rows whose column holds one of the keys exist
        /// and are all at step <paramref name="from"/>; then saves the container, runs the step's own work,
        /// moves the rows to step <paramref name="to"/> and raises the event.
        /// </summary>
        private DataSet Workflow(string call, EventType raised, DataSetContainer data, string column, decimal[] keys, string from, string to,
            Action<NpgsqlConnection> work)
        {
            return Call(call, new object[] { data }, c =>
            {
                DataRow rows = ServerSchema.Query(c, "select count(*), count(*) filter (where workflow_step is distinct from @p1) from site_worklist " +
                    "where " + ServerSchema.QuoteName(column) + " = any(@p0)", keys, from).Rows[0];
                if (Convert.ToInt64(rows[0]) == 0 || Convert.ToInt64(rows[1]) > 0)
                {
                    throw new InvalidOperationException(call + " needs its worklist rows at step " + from + ".");
                }
                DataSet result = Save(c, data);
                work(c);
                ServerSchema.Execute(c, "update site_worklist set workflow_step = @p1 where " + ServerSchema.QuoteName(column) + " = any(@p0)", keys, to);
                RaiseEvent(c, raised.ToString(), raised.ToString(), string.Concat(Parts(data).Select(p => p.GetXml())));
                return result;
            });
        }

        /// <summary>A step of the container's reports, recording the signed-in user as signer when the report is signed.</summary>
        private DataSet ReportStep(string call, EventType raised, DataSetContainer data, string from, string to)
        {
            decimal[] reports = Keys(data.reportDetail?.REPORT, "REPORT_KEY");
            return Workflow(call, raised, data, "report_key", reports, from, to, c =>
            {
                SetStatus(c, "report", "report_key", reports, "REPORT", to);
                if (to == csSigned1 || to == csSigned2)
                {
                    ServerSchema.Execute(c, "update report set signed_by_person_key = (select person_key from application_user where userid = @p1), " +
                        "signed_datetime = localtimestamp where report_key = any(@p0)", reports, Credentials?.UserName);
                }
            });
        }

        /// <summary>Saves the container's DataSets in order, carrying the server's keys from one to the next; returns them merged.</summary>
        private static DataSet Save(NpgsqlConnection c, DataSetContainer data)
        {
            Dictionary<string, Dictionary<object, object>> newKeys = new Dictionary<string, Dictionary<object, object>>(StringComparer.OrdinalIgnoreCase);
            DataSet result = new DataSet("DataSetContainer");
            foreach (DataSet part in Parts(data))
            {
                ServerSchema.Update(c, part, newKeys);
                result.Merge(part, false, MissingSchemaAction.Add);
            }
            return result;
        }

        private static IEnumerable<DataSet> Parts(DataSetContainer data)
        {
            return new DataSet[] { data.patientDetail, data.visitDetail, data.orderDetail, data.spsDetail, data.ppsDetail, data.reportDetail,
                data.dictationDetail, data.findingDetail, data.pathologyDetail }.Where(p => p != null);
        }

        /// <summary>The distinct values of a column of the table's rows (none for no table).</summary>
        private static decimal[] Keys(DataTable t, string column)
        {
            return t == null ? new decimal[0] : t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !r.IsNull(column))
                .Select(r => Convert.ToDecimal(r[column], CultureInfo.InvariantCulture)).Distinct().ToArray();
        }

        /// <summary>Gives the rows of a table the status of that type and name.</summary>
        private static void SetStatus(NpgsqlConnection c, string table, string key, decimal[] keys, string type, string name)
        {
            ServerSchema.Execute(c, "update " + ServerSchema.QuoteName(table) + " set status_key = (select min(status_key) from status where type = @p1 and name = @p2), " +
                "last_updated = localtimestamp where " + ServerSchema.QuoteName(key) + " = any(@p0)", keys, type, name);
        }

        /// <summary>
        /// Records an event with its data (compressed) and, for every active queue that takes the transaction
        /// for that event, a transaction queued there. The event counts as queued.
        /// </summary>
        private static void RaiseEvent(NpgsqlConnection c, string eventName, string transactionName, string data)
        {
            using (NpgsqlTransaction tx = c.BeginTransaction())
            {
                object eventKey = ServerSchema.Scalar(c, "insert into event (event_key, event_name, event_datetime, queued, data) " +
                    "values (nextval('event_seq'), @p0, localtimestamp, 'Y', @p1) returning event_key", eventName, Compress(Encoding.UTF8.GetBytes(data)));
                string[] queues = ServerSchema.Query(c, "select q.name from event_queue_config q join event_queue_config_x_transaction x " +
                    "on x.event_queue_config_key = q.event_queue_config_key where q.active = 'Y' and coalesce(q.template_flag, 'N') <> 'Y' " +
                    "and x.transaction_type_name = @p0 and (cardinality(x.event_names) = 0 or @p1 = any(x.event_names))", transactionName, eventName)
                    .Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
                if (queues.Length > 0)
                {
                    object transactionKey = ServerSchema.Scalar(c, "insert into event_transaction (event_transaction_key, event_key, transaction_type_name, " +
                        "transaction_datetime) values (nextval('event_transaction_seq'), @p0, @p1, localtimestamp) returning event_transaction_key",
                        eventKey, transactionName);
                    ServerSchema.Execute(c, "insert into event_queue (event_queue_key, queue_name, event_transaction_key, retry_datetime) " +
                        "select nextval('event_queue_seq'), unnest(@p0), @p1, localtimestamp", queues, transactionKey);
                }
                tx.Commit();
            }
        }

        /// <summary>Fills a table, adding the columns of its site table (SITE_ and its name) joined by the table's key.</summary>
        private static void FillWithSite(NpgsqlConnection c, DataTable t, string where, params object[] args)
        {
            ServerSchema.EnsureTable(c, t);
            DataColumn key = ServerSchema.KeyColumn(t);
            string site = "site_" + t.TableName.ToLowerInvariant();
            if (key == null || ServerSchema.Scalar(c, "select to_regclass(@p0)::text", ServerSchema.QuoteName(site)) == null)
            {
                ServerSchema.Fill(c, t, where, args);
                return;
            }
            ServerSchema.FillFromQuery(c, t, "select * from " + ServerSchema.QuoteName(t.TableName) + " left join " + ServerSchema.QuoteName(site) + " using (" +
                ServerSchema.QuoteName(key.ColumnName) + ") where " + where, args);
        }

        /// <summary>GZip of the bytes, as stored event data is kept.</summary>
        private static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }
    }
}
