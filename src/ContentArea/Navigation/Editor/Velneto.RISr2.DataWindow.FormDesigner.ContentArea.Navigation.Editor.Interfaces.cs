/*
 * Declares one contract whose implementers expose a parameterless Initialize method.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Navigation.Editor
{
    public interface IContextMenuExtender
    {
        void Initialize();
    }

}
