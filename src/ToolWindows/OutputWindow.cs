using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ToolWindows
{
    /// <summary>
    /// The main window's output pane. Clicking a line that holds a position such as "(12,5)"
    /// reports that error to whoever listens, for example the queue filter editor.
    /// </summary>
    public class OutputWindow : UserControl
    {
        private static readonly Regex msPositionRegex = new Regex(@"\((\d+),\s*(\d+)\)\s*:?\s*(.*)");

        /// <summary>
        /// Handles a click on an error line; line and column are -1 when the line holds no position.
        /// </summary>
        public delegate void ErrorClickedEventHandler(int line, int column, string message);

        /// <summary>
        /// Raised when the user clicks a line of the output.
        /// </summary>
        public event ErrorClickedEventHandler ErrorClicked;

        /// <summary>
        /// The text of the output pane.
        /// </summary>
        public RichTextBox RichTextBox;

        public OutputWindow()
        {
            RichTextBox = new RichTextBox();
            RichTextBox.Dock = DockStyle.Fill;
            RichTextBox.ReadOnly = true;
            RichTextBox.WordWrap = false;
            RichTextBox.Name = "RichTextBox";
            RichTextBox.MouseClick += RichTextBox_MouseClick;
            Controls.Add(RichTextBox);
            Name = "OutputWindow";
        }

        private void RichTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (ErrorClicked == null || RichTextBox.TextLength == 0)
            {
                return;
            }
            int lineIndex = RichTextBox.GetLineFromCharIndex(RichTextBox.GetCharIndexFromPosition(e.Location));
            if (lineIndex < 0 || lineIndex >= RichTextBox.Lines.Length)
            {
                return;
            }
            string text = RichTextBox.Lines[lineIndex];
            Match match = msPositionRegex.Match(text);
            if (match.Success)
            {
                ErrorClicked(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value), match.Groups[3].Value);
            }
            else
            {
                ErrorClicked(-1, -1, text);
            }
        }
    }
}
