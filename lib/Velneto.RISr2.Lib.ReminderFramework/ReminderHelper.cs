using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Velneto.RISr2.Lib.ReminderFramework
{
    /// <summary>
    /// Builds the stored form of reminder messages.
    /// </summary>
    public static class ReminderHelper
    {
        /// <summary>
        /// The message as XML: an element named after the delivery method holding one element per
        /// field, e.g. &lt;Broadcast&gt;&lt;Title&gt;...&lt;/Title&gt;&lt;/Broadcast&gt;.
        /// </summary>
        public static string BuildXMLMsgDataByDeliveryMethod(ReminderEnums.ReminderDeliveryMethod deliveryMethod, Dictionary<string, string> fields)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement(deliveryMethod.ToString());
                foreach (KeyValuePair<string, string> field in fields)
                {
                    writer.WriteElementString(field.Key, field.Value ?? string.Empty);
                }
                writer.WriteEndElement();
            }
            return xml.ToString();
        }
    }
}
