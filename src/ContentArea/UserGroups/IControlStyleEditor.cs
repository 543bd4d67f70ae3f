/*
 * Contract for reading and writing a control's style as XML, and reporting its type name.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    interface IControlStyleEditor
    {
        void SetStyleXML(string sXmlString);

        string GetStyleXML();

        string GetControlTypeName();
    }
}
