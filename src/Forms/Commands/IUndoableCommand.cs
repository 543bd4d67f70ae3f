/*
 * Command contract that pairs an Execute step with an Undo step.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.Forms.Commands
{
    public interface IUndoableCommand
    {
        void Execute();

        void Undo();
    }
}
