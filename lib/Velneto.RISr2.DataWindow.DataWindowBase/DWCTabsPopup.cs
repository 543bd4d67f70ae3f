/*
 * Edits a data window container: a list of tab names, a combo of the data window names found in
 * the working folder, a default-tab combo that mirrors the list, and a controller name box. Value
 * turns the list into newline-separated names and back. Every list edit goes through Changed,
 * which rebuilds the default combo and raises ValueChanged. mBlnFilling mutes the combo's own
 * change event during that rebuild, so one edit raises ValueChanged only once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// Editor of a data window container: the data windows shown as tabs, in order, the tab
    /// selected at start and the controller name.
    /// </summary>
    public class DWCTabsPopup : UserControl
    {
        private readonly ListBox lstTabs = new ListBox();
        private readonly ComboBox cmbDataWindows = new ComboBox();
        private readonly ComboBox cmbDefault = new ComboBox();
        private readonly TextBox txtController = new TextBox();
        /// <summary>
        /// True while FillDefaults rebuilds cmbDefault; its SelectedIndexChanged handler then stays
        /// silent.
        /// </summary>
        private bool mBlnFilling;

        /// <summary>Raised when the tab list or the default tab is changed.</summary>
        public event EventHandler ValueChanged;
        /// <summary>Raised when another tab is picked in the list.</summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>Creates the editor, listing the data windows of the working folder.</summary>
        public DWCTabsPopup()
        {
            Size = new Size(520, 230);
            lstTabs.Name = "lstTabs";
            cmbDataWindows.Name = "cmbDataWindows";
            cmbDefault.Name = "cmbDefault";
            txtController.Name = "txtController";
            AddLabel("Data windows shown as tabs:", 0, 0);
            lstTabs.SetBounds(0, 18, 300, 150);
            lstTabs.SelectedIndexChanged += new EventHandler(lstTabs_SelectedIndexChanged);
            Controls.Add(lstTabs);
            AddButton("btnRemove", "Remove", 310, 18, new EventHandler(btnRemove_Click));
            AddButton("btnUp", "Move Up", 310, 48, new EventHandler(btnUp_Click));
            AddButton("btnDown", "Move Down", 310, 78, new EventHandler(btnDown_Click));
            cmbDataWindows.SetBounds(0, 175, 300, 21);
            // Scans the current directory at construction. The Substring drops the 11-character
            // "DataWindow." prefix and the 7-character ".dw.xml" suffix, so
            // "DataWindow.Orders.dw.xml" (24 characters) gives Substring(11, 6) = "Orders".
            foreach (string lstrFile in Directory.GetFiles(".", "DataWindow.*.dw.xml"))
            {
                string lstrName = Path.GetFileName(lstrFile);
                cmbDataWindows.Items.Add(lstrName.Substring(11, lstrName.Length - 18));
            }
            cmbDataWindows.Sorted = true;
            Controls.Add(cmbDataWindows);
            AddButton("btnAdd", "Add", 310, 174, new EventHandler(btnAdd_Click));
            AddLabel("Default tab:", 0, 205);
            // Only the default combo is a fixed list; cmbDataWindows stays editable, so btnAdd can
            // take a typed name as well.
            cmbDefault.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDefault.SetBounds(80, 202, 220, 21);
            cmbDefault.SelectedIndexChanged += new EventHandler(cmbDefault_SelectedIndexChanged);
            Controls.Add(cmbDefault);
            AddLabel("Controller name:", 310, 110);
            txtController.SetBounds(310, 128, 200, 20);
            Controls.Add(txtController);
        }

        /// <summary>The data window names, one per line.</summary>
        public string Value
        {
            get
            {
                List<string> lrgNames = new List<string>();
                foreach (object loItem in lstTabs.Items)
                    lrgNames.Add((string)loItem);
                // Names are joined with "\n". The setter splits on both '\n' and '\r' and drops
                // empty entries, so "A\r\n\r\nB" loads as A and B.
                return string.Join("\n", lrgNames.ToArray());
            }
            set
            {
                // The current default index is read before the list is refilled and is then
                // clamped to the new list. For example, a default of 3 with two new names becomes
                // 1.
                int liDefault = DefaultIndex;
                lstTabs.Items.Clear();
                lstTabs.Items.AddRange((value ?? "").Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
                FillDefaults(liDefault);
            }
        }

        /// <summary>Index of the tab selected at start.</summary>
        public int DefaultIndex
        {
            // No selection, including an empty list, is reported as 0.
            get { return Math.Max(cmbDefault.SelectedIndex, 0); }
            // Goes through the muted rebuild, so setting it raises no ValueChanged.
            set { FillDefaults(value); }
        }

        /// <summary>Controller name as first shown.</summary>
        public string ControllerNameValue
        {
            set { txtController.Text = value ?? ""; }
        }

        /// <summary>Controller name as edited.</summary>
        public string ControllerName
        {
            get { return txtController.Text.Trim(); }
        }

        /// <summary>Index of the tab picked in the list; -1 when none.</summary>
        public int SelectedIndex
        {
            get { return lstTabs.SelectedIndex; }
        }

        /// <summary>
        /// What is wrong with the container: no tabs, a data window listed twice or one that is not
        /// in the working folder. Empty when nothing is.
        /// </summary>
        public string ValidateThis()
        {
            List<string> lrgProblems = new List<string>();
            if (lstTabs.Items.Count == 0)
                lrgProblems.Add("The container has no tabs.");
            List<string> lrgSeen = new List<string>();
            foreach (string lstrName in lstTabs.Items)
            {
                // Comparison is case-sensitive. Each repeat of a name is reported once, and its
                // file is not checked again.
                if (lrgSeen.Contains(lstrName))
                    lrgProblems.Add("'" + lstrName + "' is listed more than once.");
                else if (!File.Exists("DataWindow." + lstrName + ".dw.xml"))
                    lrgProblems.Add("'" + lstrName + "' is not a data window of this workstation.");
                lrgSeen.Add(lstrName);
            }
            // Problems are joined with CRLF; with no problems the result is an empty string.
            return string.Join("\r\n", lrgProblems.ToArray());
        }

        private void FillDefaults(int defaultIndex)
        {
            mBlnFilling = true;
            // The finally block keeps the flag from staying set if the rebuild throws, which would
            // otherwise mute the combo for good.
            try
            {
                cmbDefault.Items.Clear();
                foreach (object loItem in lstTabs.Items)
                    cmbDefault.Items.Add(loItem);
                if (cmbDefault.Items.Count > 0)
                    cmbDefault.SelectedIndex = Math.Min(Math.Max(defaultIndex, 0), cmbDefault.Items.Count - 1);
            }
            finally
            {
                mBlnFilling = false;
            }
        }

        private void Changed()
        {
            // The default is kept by position, not by name. If "A" is the default at index 0 and
            // is moved down, the default becomes whatever is now first.
            FillDefaults(DefaultIndex);
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string lstrName = cmbDataWindows.Text.Trim();
            // Strips a typed ".dw" so "Orders.dw" and "Orders" add the same name. Blank input is
            // ignored, but duplicates are accepted here and only reported by ValidateThis.
            if (lstrName.EndsWith(".dw"))
                lstrName = lstrName.Substring(0, lstrName.Length - 3);
            if (lstrName.Length == 0)
                return;
            lstTabs.Items.Add(lstrName);
            Changed();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstTabs.SelectedIndex < 0)
                return;
            lstTabs.Items.RemoveAt(lstTabs.SelectedIndex);
            Changed();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            Move(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            Move(1);
        }

        private void Move(int offset)
        {
            int liIndex = lstTabs.SelectedIndex;
            // Does nothing when no item is selected or the move would pass either end of the list.
            if (liIndex < 0 || liIndex + offset < 0 || liIndex + offset >= lstTabs.Items.Count)
                return;
            object loItem = lstTabs.Items[liIndex];
            lstTabs.Items.RemoveAt(liIndex);
            lstTabs.Items.Insert(liIndex + offset, loItem);
            // Reselects the moved item, so repeated clicks keep moving it; this also raises
            // SelectedIndexChanged through lstTabs_SelectedIndexChanged.
            lstTabs.SelectedIndex = liIndex + offset;
            Changed();
        }

        private void cmbDefault_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a change the user makes in the combo reaches ValueChanged here; rebuilds are
            // reported by Changed instead.
            if (!mBlnFilling && ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void lstTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void AddLabel(string text, int x, int y)
        {
            Label loLabel = new Label();
            loLabel.Text = text;
            loLabel.AutoSize = true;
            loLabel.Location = new Point(x, y);
            Controls.Add(loLabel);
        }

        private void AddButton(string name, string text, int x, int y, EventHandler handler)
        {
            Button loButton = new Button();
            loButton.Name = name;
            loButton.Text = text;
            loButton.SetBounds(x, y, 90, 24);
            loButton.Click += handler;
            Controls.Add(loButton);
        }
    }
}
