/*
 * Turns XML files into DataSetContainer objects for the web service tests and keeps one parsed
 * container per file name in a static cache. The public load checks the cache, parses the file on
 * a miss through the private XmlDocument overload, and on every path returns a copy made by
 * CopyOf. Because each caller gets its own copy, tests can change column flags and key values on
 * the result without affecting later loads of the same file. The XML overload reads each detail
 * section on its own, so any section can be absent and then stays null.
 */
using System.Xml;
using System.IO;
using System.Data;
using System.Collections.Generic;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WSTestDSC_Helper
{
    /// <remarks> Kind of a hack until we have maintenance code for testing. Read DataSet file.</remarks>
    public class DSC_Helper
    {
        /// <summary> Cache of previously loaded datasets. </summary>
        private static Dictionary<string, r2WR.DataSetContainer> dscCache = new Dictionary<string,r2WR.DataSetContainer>();

        /// <summary> Load a new DataSetContainer from file writting in previous format. </summary>
        /// <returns>DataSetContainer</returns>
        public static r2WR.DataSetContainer load(string fileName)
        {
            // The check, any load and the copy all run under the lock, so the cache is never
            // read while another thread writes to it.
            lock (dscCache)
            {
                // The key is the file name string exactly as passed, so two spellings of one path
                // are parsed and cached separately.
                if (!dscCache.ContainsKey(fileName))
                {
                    System.Xml.XmlDocument xml = new XmlDocument();
                    // If the file is missing or is not well-formed XML, this throws and nothing is
                    // cached, and the lock is released as the exception leaves the block, so a
                    // later call tries the file again.
                    xml.Load(fileName);
                    r2WR.DataSetContainer dsc = load(xml);
                    // Only the freshly parsed container is stored here; no caller ever receives
                    // this instance.
                    dscCache[fileName] = dsc;
                }
                // Copying on both hits and misses means the first caller also gets a copy rather
                // than the cached object.
                return CopyOf(dscCache[fileName]);
            }
        }

        /// <returns>DataSetContainer</returns>
        private static r2WR.DataSetContainer CopyOf(r2WR.DataSetContainer dsc)
        {
            // Copies the nine detail DataSets one by one with DataSet.Copy, which duplicates
            // schema and rows; a null section stays null, and the new container gets only these
            // nine fields from the source.
            r2WR.DataSetContainer dscCopy = new Velneto.RISr2.Datastore.WebReference.DataSetContainer();
            
            dscCopy.patientDetail = dsc.patientDetail == null ? null : (r2WR.PatientDetail)dsc.patientDetail.Copy();
            dscCopy.visitDetail = dsc.visitDetail == null ? null : (r2WR.VisitDetail)dsc.visitDetail.Copy();
            dscCopy.orderDetail = dsc.orderDetail == null ? null : (r2WR.OrderDetail)dsc.orderDetail.Copy();
            dscCopy.spsDetail = dsc.spsDetail == null ? null : (r2WR.SPSDetail)dsc.spsDetail.Copy();
            dscCopy.ppsDetail = dsc.ppsDetail == null ? null : (r2WR.PPSDetail)dsc.ppsDetail.Copy();
            dscCopy.dictationDetail = dsc.dictationDetail == null ? null : (r2WR.DictationDetail)dsc.dictationDetail.Copy();
            dscCopy.reportDetail = dsc.reportDetail == null ? null : (r2WR.ReportDetail)dsc.reportDetail.Copy();
            dscCopy.findingDetail = dsc.findingDetail == null ? null : (r2WR.FindingDetail)dsc.findingDetail.Copy();
            dscCopy.pathologyDetail = dsc.pathologyDetail == null ? null : (r2WR.PathologyDetail)dsc.pathologyDetail.Copy();

            return dscCopy;
        }

        ///<summary>Load a new DataSetContainer from an xml doc or fragment.</summary>
        ///<returns>DataSetContainer</returns>
        private static r2WR.DataSetContainer load(System.Xml.XmlDocument xml)
        {
            // load dataset containers into w/ data
            r2WR.DataSetContainer dsc = new r2WR.DataSetContainer();

            // The prefixes only matter inside the XPath queries below; what the file must match is
            // the namespace URI each typed DataSet declares, so a section written under another
            // namespace is not found and stays null.
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("patient", r2Data.DSDetails.PatientDetail.Namespace);
            ns.AddNamespace("visit", r2Data.DSDetails.VisitDetail.Namespace);
            ns.AddNamespace("order", r2Data.DSDetails.OrderDetail.Namespace);
            ns.AddNamespace("sps", r2Data.DSDetails.SPSDetail.Namespace);
            ns.AddNamespace("pps", r2Data.DSDetails.PPSDetail.Namespace);
            ns.AddNamespace("dictation", r2Data.DSDetails.DictationDetail.Namespace);
            ns.AddNamespace("report", r2Data.DSDetails.ReportDetail.Namespace);
            ns.AddNamespace("finding", r2Data.DSDetails.FindingDetail.Namespace);
            ns.AddNamespace("pathology", r2Data.DSDetails.PathologyDetail.Namespace);

            // The path is relative to the document node, so the root element must be an
            // unqualified DataSetContainer; each section must be its direct child, and only the
            // first match is read.
            XmlNode node = xml.SelectSingleNode("DataSetContainer/patient:PatientDetail", ns);
            if (node != null)
            {
                dsc.patientDetail = new Velneto.RISr2.Datastore.WebReference.PatientDetail();
                StringReader textReader = new StringReader(node.OuterXml);
                // Each section is re-read from its own OuterXml; InferSchema keeps the typed
                // schema and extends it with tables or columns for any elements the schema lacks.
                dsc.patientDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/visit:VisitDetail", ns);
            if (node != null)
            {
                dsc.visitDetail = new Velneto.RISr2.Datastore.WebReference.VisitDetail();
                StringReader textReader = new StringReader(node.OuterXml);
                dsc.visitDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/order:OrderDetail", ns);
            if (node != null)
            {
                dsc.orderDetail = new Velneto.RISr2.Datastore.WebReference.OrderDetail();
                StringReader textReader = new StringReader(node.OuterXml);
                dsc.orderDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/sps:SPSDetail", ns);
            if (node != null)
            {
                dsc.spsDetail = new Velneto.RISr2.Datastore.WebReference.SPSDetail();
                StringReader textReader = new StringReader(node.OuterXml);
                dsc.spsDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/pps:PPSDetail", ns);
            if (node != null)
            {
                dsc.ppsDetail = new Velneto.RISr2.Datastore.WebReference.PPSDetail();
                StringReader textReader = new StringReader(node.OuterXml);
                dsc.ppsDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/dictation:DictationDetail", ns);
            if (node != null)
            {
                dsc.dictationDetail = new Velneto.RISr2.Datastore.WebReference.DictationDetail();
                StringReader textReader = new StringReader(node.OuterXml);

                // Set before ReadXml, so DICTATION rows whose XML has no AUDIO value are accepted
                // with a null.
                dsc.dictationDetail.DICTATION.AUDIOColumn.AllowDBNull = true;
                dsc.dictationDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/report:ReportDetail", ns);
            if (node != null)
            {
                dsc.reportDetail = new Velneto.RISr2.Datastore.WebReference.ReportDetail();

                StringReader textReader = new StringReader(node.OuterXml);
                dsc.reportDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/finding:FindingDetail", ns);
            if (node != null)
            {
                dsc.findingDetail = new Velneto.RISr2.Datastore.WebReference.FindingDetail();

                StringReader textReader = new StringReader(node.OuterXml);
                dsc.findingDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }

            node = xml.SelectSingleNode("DataSetContainer/pathology:PathologyDetail", ns);
            if (node != null)
            {
                dsc.pathologyDetail = new Velneto.RISr2.Datastore.WebReference.PathologyDetail();

                StringReader textReader = new StringReader(node.OuterXml);
                dsc.pathologyDetail.ReadXml(textReader, XmlReadMode.InferSchema);
                textReader.Dispose();
            }
            // Sections not found in the document remain null; callers that index into a section,
            // such as ppsDetail or spsDetail, need the file to contain it.
            return (dsc);
        }
    }
}
