/*
 * Progress data for one file: its 1-based position, total count and name.
 */
using System;

namespace Velneto.RISr2.DataWindow.FormDesigner.Utils.Build
{
    public class PreBuildEventArgs : EventArgs
    {
        public int CurrentHandlingIndex=0;
        public int TotalFilesCount=0;
        public string CurrentFile;
    }
}
