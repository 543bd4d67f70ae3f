/*
 * Checks that FRMConverter turns a VB6 form file into a DataWindow XML description. The test
 * writes a small .frm with a form and three controls into a fresh temp folder and converts it. It
 * then reads the XML back to check the root's name, type and size, and each control's type, name,
 * position, size and text.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Velneto.RISr2.DataWindow.FormDesigner.FRMConvert;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    public class FRMConverterTests
    {
        [Fact]
        public void ConvertsAVb6FormIntoADataWindowWithItsControls()
        {
            // A new folder per run keeps the input and output from clashing with earlier runs.
            string dir = Path.Combine(Path.GetTempPath(), "frm" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string frm = Path.Combine(dir, "Patient.frm");
            File.WriteAllText(frm, string.Join("\n",
                "VERSION 5.00",
                "Begin Form frmPatient",
                "   Caption         =   \"Patient\"",
                "   Height          =   3000",
                "   Width           =   4500",
                "   Begin VB.TextBox \"Last Name\"",
                "      Height          =   300",
                "      Left            =   1500",
                "      TabIndex        =   2",
                "      Top             =   360",
                "      Width           =   1215",
                "   End",
                "   Begin VB.Label \"Name:\"",
                "      Height          =   255",
                "      Left            =   120",
                "      TabIndex        =   1",
                "      Top             =   375",
                "      Width           =   1000",
                "   End",
                "   Begin Threed.ssCheck \"&Urgent <CT>\"",
                "      Height          =   255",
                "      Left            =   120",
                "      TabIndex        =   3",
                "      Top             =   800",
                "      Width           =   1000",
                "   End",
                "End",
                ""));
            // The root's name is taken from this output file name, minus ".dw.xml".
            string dst = Path.Combine(dir, "DataWindow.dwImport.Patient.dw.xml");

            FRMConverter.ConvertFRMToXML(frm, dst);

            XElement root = XElement.Load(dst);
            Assert.Equal("DataWindow.dwImport.Patient", (string)root.Attribute("name"));
            Assert.StartsWith("Velneto.RISr2.DataWindow.DataWindowBase.DataWindow,", (string)root.Attribute("type"));
            // The form's 4500 by 3000 becomes "300, 200", each value divided by 15. Unlike the
            // controls' values, the form's Size has a space after the comma.
            Assert.Equal("300, 200", Prop(root, "Size"));
            XElement[] controls = root.Elements("Object").ToArray();
            // Controls keep file order, so the TextBox comes before the Label even though its
            // TabIndex is 2 and the Label's is 1.
            Assert.Equal(3, controls.Length);
            Assert.StartsWith("System.Windows.Forms.TextBox,", (string)controls[0].Attribute("type"));
            // The name joins the control type with its caption, spaces removed.
            Assert.Equal("TextBoxLastName", (string)controls[0].Attribute("name"));
            // Left 1500 and Top 360 give 100,24; Width 1215 and Height 300 give 81,20.
            Assert.Equal("100,24", Prop(controls[0], "Location"));
            Assert.Equal("81,20", Prop(controls[0], "Size"));
            Assert.StartsWith("System.Windows.Forms.Label,", (string)controls[1].Attribute("type"));
            Assert.Equal("Name:", Prop(controls[1], "Text"));
            // The ampersand and angle brackets come back unchanged through the XML.
            Assert.Equal("&Urgent <CT>", Prop(controls[2], "Text"));
        }

        /// <summary>
        /// First throws when the element has no Property of that name.
        /// </summary>
        private static string Prop(XElement element, string name)
        {
            return element.Elements("Property").First(p => (string)p.Attribute("name") == name).Value.Trim();
        }
    }
}
