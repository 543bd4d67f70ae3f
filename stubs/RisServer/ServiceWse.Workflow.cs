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
        /// <summary>
        /// Schedules a study: saves the patient, visit, order and its requested procedures and steps (the
        /// server's keys carried from one to the next), puts each step on the worklist and raises OrderScheduled.
        /// </summary>
        public DataSet studyScheduled(DataSetContainer data)
        {
            return Workflow("studyScheduled", EventType.OrderScheduled, data, c =>
            {
                foreach (DataRow sps in data.spsDetail == null ? new DataRow[0] : data.spsDetail.SPS.Rows.Cast<DataRow>())
                {
                    ServerSchema.Execute(c, "insert into site_worklist (site_worklist_key, sps_id, order_key, patient_person_key) " +
                        "select nextval('site_worklist_seq'), s.sps_id, r.order_key, r.patient_person_key from sps s " +
                        "join requested_procedure r on r.requested_procedure_id = s.requested_procedure_id where s.sps_id = @p0 " +
                        "on conflict (sps_id) do update set order_key = excluded.order_key, patient_person_key = excluded.patient_person_key", sps["SPS_ID"]);
                }
            });
        }

        /// <summary>Records the patient's arrival for the steps (their new states) and raises StudyArrived.</summary>
        public DataSet studyArrived(DataSetContainer data)
        {
            return Workflow("studyArrived", EventType.StudyArrived, data, null);
        }

        /// <summary>Saves the performed step, links it to the worklist rows of its steps and raises PPSCompleted.</summary>
        public DataSet PPSCompleted(DataSetContainer data)
        {
            return Workflow("PPSCompleted", EventType.PPSCompleted, data, c =>
            {
                foreach (DataRow link in data.ppsDetail == null ? new DataRow[0] : data.ppsDetail.SPS_X_PPS.Rows.Cast<DataRow>())
                {
                    ServerSchema.Execute(c, "update site_worklist set pps_key = @p1 where sps_id = @p0", link["SPS_ID"], link["PPS_KEY"]);
                }
            });
        }

        /// <summary>Saves the report and its dictation, and raises ReportDictated.</summary>
        public DataSet reportDictated(DataSetContainer data)
        {
            return Workflow("reportDictated", EventType.ReportDictated, data, c => LinkReports(c, data));
        }

        /// <summary>Saves the transcribed report and raises ReportTranscribed.</summary>
        public DataSet reportTranscribed(DataSetContainer data)
        {
            return Workflow("reportTranscribed", EventType.ReportTranscribed, data, c => LinkReports(c, data));
        }

        /// <summary>Saves the report signed by its first reader and raises ReportUpdated.</summary>
        public DataSet reportSigned1(DataSetContainer data)
        {
            return Workflow("reportSigned1", EventType.ReportUpdated, data, c => LinkReports(c, data));
        }

        /// <summary>Saves the report signed by its second reader and raises ReportUpdated.</summary>
        public DataSet reportSigned2(DataSetContainer data)
        {
            return Workflow("reportSigned2", EventType.ReportUpdated, data, c => LinkReports(c, data));
        }

        /// <summary>A requested procedure with its scheduled steps.</summary>
        public DataSet getRequestedProcedureDetails(decimal requestedProcedureId)
        {
            return Call("getRequestedProcedureDetails", new object[] { requestedProcedureId }, c =>
            {
                SPSDetail detail = new SPSDetail();
                FillWithSite(c, detail.REQUESTED_PROCEDURE, "requested_procedure_id = @p0", requestedProcedureId);
                FillWithSite(c, detail.SPS, "requested_procedure_id = @p0", requestedProcedureId);
                return (DataSet)detail;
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

        /// <summary>Saves the container's DataSets in order, carrying the server's keys, runs the step's own work and raises the event.</summary>
        private DataSet Workflow(string call, EventType raised, DataSetContainer data, Action<NpgsqlConnection> work)
        {
            return Call(call, new object[0], c =>
            {
                DataSet[] parts = { data.patientDetail, data.visitDetail, data.orderDetail, data.spsDetail, data.ppsDetail, data.reportDetail,
                    data.dictationDetail, data.findingDetail, data.pathologyDetail };
                Dictionary<string, Dictionary<object, object>> newKeys = new Dictionary<string, Dictionary<object, object>>(StringComparer.OrdinalIgnoreCase);
                DataSet result = new DataSet(call);
                foreach (DataSet part in parts.Where(p => p != null))
                {
                    ServerSchema.Update(c, part, newKeys);
                    result.Merge(part, false, MissingSchemaAction.Add);
                }
                work?.Invoke(c);
                RaiseEvent(c, raised.ToString(), raised.ToString(), string.Concat(parts.Where(p => p != null).Select(p => p.GetXml())));
                return result;
            });
        }

        /// <summary>Puts the reports on the worklist rows of their patients' performed steps that have no report yet.</summary>
        private static void LinkReports(NpgsqlConnection c, DataSetContainer data)
        {
            foreach (DataRow report in data.reportDetail == null ? new DataRow[0] : data.reportDetail.REPORT.Rows.Cast<DataRow>())
            {
                ServerSchema.Execute(c, "update site_worklist set report_key = @p0 where patient_person_key = @p1 and pps_key is not null and report_key is null",
                    report["REPORT_KEY"], report["PATIENT_PERSON_KEY"]);
            }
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
            if (key == null || ServerSchema.Scalar(c, "select to_regclass(@p0)::text", ServerSchema.Q(site)) == null)
            {
                ServerSchema.Fill(c, t, where, args);
                return;
            }
            ServerSchema.FillFromQuery(c, t, "select * from " + ServerSchema.Q(t.TableName) + " left join " + ServerSchema.Q(site) + " using (" +
                ServerSchema.Q(key.ColumnName) + ") where " + where, args);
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
