using System;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist
{
    /// <summary>
    /// The worklist editor screen. The main window refers to it (New Group, deleting a group), but
    /// its screen is not part of this program, so it is never listed or opened.
    /// </summary>
    public class WorklistEditor : ContentAreaBase
    {
        /// <summary>
        /// Creates a worklist group, optionally restricted to a site.
        /// </summary>
        public void CreateNewGroup(string name, decimal restrictResultToSite)
        {
            throw new NotSupportedException("The worklist editor is not part of this program.");
        }

        /// <summary>
        /// Deletes a worklist group.
        /// </summary>
        public bool DeleteGroup(decimal groupKey)
        {
            throw new NotSupportedException("The worklist editor is not part of this program.");
        }
    }
}
