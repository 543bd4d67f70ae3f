/*
 * Reads two versions of a configuration file as UTF-8 lines, either the local working copy or a
 * numbered version fetched from RISDataStore, and shows their line diff in a read-only monospaced
 * box with a count of added and removed lines. The caller sets FileName, Versions and optionally
 * SelVersion before showing the form. The Load handler fills both combos, picks the starting pair
 * and runs the first diff, and every later change of either combo recomputes it. Compare is a
 * static diff with no UI that trims the shared head and tail before building its table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    /// <summary>
    /// Shows the differences between two versions of a configuration file, line by line: lines
    /// only in the first are red and marked "-", lines only in the second green and marked "+".
    /// "Current" is the file of the working folder; any other entry is a version on the server.
    /// </summary>
    public class DiffForm : Form
    {
        /// <summary>The version name of the local file.</summary>
        public const string CURRENT = "Current";

        /// <summary>Name of the configuration file.</summary>
        public string FileName = "";
        /// <summary>Version compared with the current file when the form opens.</summary>
        public string SelVersion = null;
        /// <summary>Versions that can be compared.</summary>
        public List<string> Versions = new List<string>();

        private readonly ComboBox cmbFrom = new ComboBox();
        private readonly ComboBox cmbTo = new ComboBox();
        private readonly RichTextBox rtbDiff = new RichTextBox();
        private readonly Label lblSummary = new Label();

        /// <summary>Creates the form.</summary>
        public DiffForm()
        {
            Text = "Difference";
            Size = new Size(800, 600);
            FlowLayoutPanel loTop = new FlowLayoutPanel();
            loTop.Dock = DockStyle.Top;
            loTop.Height = 32;
            foreach (Control loControl in new Control[] { NewLabel("Version:"), cmbFrom, NewLabel("compared with:"), cmbTo, lblSummary })
                loTop.Controls.Add(loControl);
            cmbFrom.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTo.DropDownStyle = ComboBoxStyle.DropDownList;
            lblSummary.AutoSize = true;
            lblSummary.Margin = new Padding(10, 6, 3, 0);
            rtbDiff.Dock = DockStyle.Fill;
            rtbDiff.ReadOnly = true;
            rtbDiff.WordWrap = false;
            rtbDiff.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(rtbDiff);
            Controls.Add(loTop);
            // FileName, Versions and SelVersion are read in Load, not here, so they may be set
            // after construction but must be set before the form is shown.
            Load += new EventHandler(DiffForm_Load);
        }

        private static Label NewLabel(string text)
        {
            Label loLabel = new Label();
            loLabel.Text = text;
            loLabel.AutoSize = true;
            loLabel.Margin = new Padding(3, 6, 3, 0);
            return loLabel;
        }

        private void DiffForm_Load(object sender, EventArgs e)
        {
            Text = "Difference - " + FileName;
            cmbFrom.Items.AddRange(Versions.ToArray());
            cmbTo.Items.AddRange(Versions.ToArray());
            int liFrom = SelVersion == null ? -1 : Versions.IndexOf(SelVersion);
            // From starts at SelVersion when it is listed, otherwise at index 1, or at index 0
            // when there is only one version; with no versions it is -1, nothing is selected and
            // ShowDifference returns without drawing.
            cmbFrom.SelectedIndex = liFrom >= 0 ? liFrom : Math.Min(1, Versions.Count - 1);
            // To starts at Current when it is listed, else at the first entry.
            cmbTo.SelectedIndex = Versions.IndexOf(CURRENT) >= 0 ? Versions.IndexOf(CURRENT) : 0;
            // Handlers are attached only after the initial indexes are set, so those two
            // assignments do not each trigger a diff before the explicit call below.
            cmbFrom.SelectedIndexChanged += new EventHandler(Version_SelectedIndexChanged);
            cmbTo.SelectedIndexChanged += new EventHandler(Version_SelectedIndexChanged);
            ShowDifference();
        }

        private void Version_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDifference();
        }

        private void ShowDifference()
        {
            if (cmbFrom.SelectedItem == null || cmbTo.SelectedItem == null)
                return;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string[] lrgFrom = ReadVersion((string)cmbFrom.SelectedItem);
                string[] lrgTo = ReadVersion((string)cmbTo.SelectedItem);
                rtbDiff.Clear();
                int liAdded = 0;
                int liRemoved = 0;
                foreach (KeyValuePair<char, string> loLine in Compare(lrgFrom, lrgTo))
                {
                    // SelectionColor is set before AppendText so the appended line takes that
                    // color; unchanged lines are black.
                    rtbDiff.SelectionColor = loLine.Key == '-' ? Color.DarkRed : loLine.Key == '+' ? Color.DarkGreen : Color.Black;
                    rtbDiff.AppendText(loLine.Key + " " + loLine.Value + "\n");
                    liAdded += loLine.Key == '+' ? 1 : 0;
                    liRemoved += loLine.Key == '-' ? 1 : 0;
                }
                lblSummary.Text = liAdded + " line(s) added, " + liRemoved + " line(s) removed";
            }
            catch (Exception loError)
            {
                // Any failure, such as a server error or a version name that decimal.Parse
                // rejects, is reported here; the box is cleared only after both reads succeed, so
                // the previous diff stays.
                MessageBoxCS.Show("The versions could not be read: " + loError.Message, "Difference");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private string[] ReadVersion(string version)
        {
            // Current reads the working-folder file, and a missing file counts as empty; any other
            // name must parse as a decimal version number for the server call.
            byte[] lrgContents = version == CURRENT
                ? (File.Exists(FileName) ? File.ReadAllBytes(FileName) : new byte[0])
                : RISDataStore.getInstance().getConfigurationFile(FileName, decimal.Parse(version));
            // A null result from the server is treated as empty, CRLF becomes LF so both sources
            // split alike, and trailing NUL characters are dropped.
            string lstrText = Encoding.UTF8.GetString(lrgContents ?? new byte[0]).Replace("\r\n", "\n").TrimEnd('\0');
            // Empty text yields no lines rather than the single empty line that Split would
            // return.
            return lstrText.Length == 0 ? new string[0] : lstrText.Split('\n');
        }

        /// <summary>
        /// The lines of both texts in order, each marked ' ' (in both), '-' (only in the first) or
        /// '+' (only in the second), by their longest common subsequence.
        /// </summary>
        public static List<KeyValuePair<char, string>> Compare(string[] from, string[] to)
        {
            // Skips the lines that are equal at the start; these need no table.
            int liStart = 0;
            while (liStart < from.Length && liStart < to.Length && from[liStart] == to[liStart])
                liStart++;
            int liEndFrom = from.Length;
            int liEndTo = to.Length;
            // Trims equal lines from the end but never past liStart, so no line counts in both
            // head and tail: with from {a, a} and to {a}, one prefix line is kept and the second a
            // of from stays in the middle.
            while (liEndFrom > liStart && liEndTo > liStart && from[liEndFrom - 1] == to[liEndTo - 1])
            {
                liEndFrom--;
                liEndTo--;
            }
            int liRows = liEndFrom - liStart;
            int liColumns = liEndTo - liStart;
            int[,] lrgLength = new int[liRows + 1, liColumns + 1];
            for (int i = liRows - 1; i >= 0; i--)
            {
                for (int j = liColumns - 1; j >= 0; j--)
                {
                    // lrgLength[i, j] is the LCS length of the middle parts from liStart+i and
                    // liStart+j onward; it is filled from the bottom-right so both neighbours
                    // already exist, and the extra row and column stay 0.
                    lrgLength[i, j] = from[liStart + i] == to[liStart + j]
                        ? lrgLength[i + 1, j + 1] + 1
                        : Math.Max(lrgLength[i + 1, j], lrgLength[i, j + 1]);
                }
            }
            List<KeyValuePair<char, string>> lrgLines = new List<KeyValuePair<char, string>>();
            for (int i = 0; i < liStart; i++)
                lrgLines.Add(new KeyValuePair<char, string>(' ', from[i]));
            int liFrom = 0;
            int liTo = 0;
            while (liFrom < liRows || liTo < liColumns)
            {
                if (liFrom < liRows && liTo < liColumns && from[liStart + liFrom] == to[liStart + liTo])
                {
                    lrgLines.Add(new KeyValuePair<char, string>(' ', from[liStart + liFrom]));
                    liFrom++;
                    liTo++;
                }
                else if (liFrom < liRows && (liTo == liColumns || lrgLength[liFrom + 1, liTo] >= lrgLength[liFrom, liTo + 1]))
                {
                    lrgLines.Add(new KeyValuePair<char, string>('-', from[liStart + liFrom]));
                    liFrom++;
                }
                else
                {
                    lrgLines.Add(new KeyValuePair<char, string>('+', to[liStart + liTo]));
                    liTo++;
                }
            }
            // The common tail is taken from from; it is equal line by line to the tail of to.
            for (int i = liEndFrom; i < from.Length; i++)
                lrgLines.Add(new KeyValuePair<char, string>(' ', from[i]));
            return lrgLines;
        }
    }
}
