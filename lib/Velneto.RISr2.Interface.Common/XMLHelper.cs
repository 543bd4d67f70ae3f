/*
 * Parses XML text, reindents a document, and renders XML as an HTML page. TransformXmlToHtml
 * parses through getXmlDocument, walks the element tree recursively with AppendNode, and falls
 * back to HTML-encoded plain text when parsing fails.
 */
using System.IO;
using System.Text;
using System.Net;
using System.Xml;

namespace Velneto.RISr2.Interface.Common
{
    /// <summary>
    /// Helpers for showing interface messages.
    /// </summary>
    public static class XMLHelper
    {
        /// <summary>
        /// Parses the XML text.
        /// </summary>
        public static XmlDocument getXmlDocument(string xml)
        {
            XmlDocument document = new XmlDocument();
            // Malformed text throws XmlException, which TransformXmlToHtml catches.
            document.LoadXml(xml);
            return document;
        }

        /// <summary>
        /// The document as indented XML text.
        /// </summary>
        public static string getIndentedXml(XmlDocument document)
        {
            StringBuilder result = new StringBuilder();
            // Indents with two spaces and writes no XML declaration.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(result, settings))
            {
                // The writer is disposed before ToString, so all output has been flushed into the
                // builder.
                document.Save(writer);
            }
            return result.ToString();
        }

        /// <summary>
        /// An HTML page showing the XML as an indented, coloured tree; text that is not XML is
        /// shown as it is.
        /// </summary>
        public static string TransformXmlToHtml(string xml)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><style>body{font-family:Consolas,monospace;font-size:10pt}.t{color:#800000}.a{color:#ff0000}.v{color:#0000ff}div{margin-left:1.5em}</style></head><body>");
            try
            {
                // Only parse failures fall back to plain text; any other exception still
                // propagates.
                AppendNode(html, getXmlDocument(xml).DocumentElement);
            }
            catch (XmlException)
            {
                html.Append("<pre>").Append(WebUtility.HtmlEncode(xml)).Append("</pre>");
            }
            html.Append("</body></html>");
            return html.ToString();
        }

        private static void AppendNode(StringBuilder html, XmlNode node)
        {
            // Text and CDATA are encoded. Every other node type that is not an element, such as
            // comments and processing instructions, is skipped.
            if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
            {
                html.Append(WebUtility.HtmlEncode(node.Value));
                return;
            }
            if (node.NodeType != XmlNodeType.Element)
            {
                return;
            }
            // Names are written as parsed, while attribute values and text are HTML-encoded.
            html.Append("<div>&lt;<span class=\"t\">").Append(node.Name).Append("</span>");
            foreach (XmlAttribute attribute in node.Attributes)
            {
                html.Append(" <span class=\"a\">").Append(attribute.Name).Append("</span>=\"<span class=\"v\">")
                    .Append(WebUtility.HtmlEncode(attribute.Value)).Append("</span>\"");
            }
            // An element with no children is shown self-closing even if the source wrote it with
            // an end tag. An element whose only children are comments is not self-closing but
            // shows nothing inside.
            if (!node.HasChildNodes)
            {
                html.Append(" /&gt;</div>");
                return;
            }
            html.Append("&gt;");
            foreach (XmlNode child in node.ChildNodes)
            {
                AppendNode(html, child);
            }
            // Each element gets its own div, and the page's div margin indents every nesting level
            // by 1.5em.
            html.Append("&lt;/<span class=\"t\">").Append(node.Name).Append("</span>&gt;</div>");
        }
    }
}
