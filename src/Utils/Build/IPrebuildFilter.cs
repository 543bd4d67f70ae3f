/*
 * Contract for filters that take content text and return a PrebuildResult.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.Utils.Build
{
    interface IPrebuildFilter
    {
        PrebuildResult Filter(string content);
    }
}
