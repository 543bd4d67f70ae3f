using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// A tabbed container of data windows, designed in the studio as a "*.dwc" file: its DWTabs
    /// child names the data windows, and the container loads, checks and commits them together.
    /// </summary>
    public class DWContainer : UserControl
    {
        /// <summary>The tabs of the container; the first DWTabs added to it.</summary>
        public DWTabs dwTabs1;
        private bool mBlnHasChanges;

        /// <summary>Raised when a value changes in one of the data windows.</summary>
        public event EventHandler ChangesMade;

        /// <summary>Creates an empty container.</summary>
        public DWContainer()
        {
            Size = new Size(550, 130);
            VersionString = "";
        }

        /// <summary>When and by whom the container was last saved in the studio.</summary>
        [Category("Design"), DefaultValue("")]
        public string VersionString { get; set; }

        /// <summary>Takes the first DWTabs added as the container's tabs and shows its data windows.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (dwTabs1 == null && e.Control is DWTabs)
            {
                dwTabs1 = (DWTabs)e.Control;
                dwTabs1.ChangesMade += new EventHandler(dwTabs1_ChangesMade);
                dwTabs1.EnsureDataWindows(GetType());
            }
        }

        /// <summary>Reports a change made in one of the data windows.</summary>
        public void dwTabs1_ChangesMade(object sender, EventArgs e)
        {
            mBlnHasChanges = true;
            if (ChangesMade != null)
                ChangesMade(this, EventArgs.Empty);
        }

        /// <summary>Stamps the container with the time and user of this save.</summary>
        public void SetVersionString()
        {
            VersionString = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + Environment.UserName;
        }

        private DataWindow[] DataWindows
        {
            get { return dwTabs1 == null ? new DataWindow[0] : dwTabs1.DataWindows.ToArray(); }
        }

        /// <summary>
        /// Shows the data sets in every data window (null clears them) and selects the default tab.
        /// </summary>
        public void LoadData(ICollection dataSets)
        {
            if (dwTabs1 == null)
                return;
            dwTabs1.EnsureDataWindows(GetType());
            foreach (DataWindow loWindow in DataWindows)
                loWindow.LoadData(dataSets);
            dwTabs1.SetIndex(dwTabs1.DefaultTabIndex);
            mBlnHasChanges = false;
        }

        /// <summary>Writes the edits of every data window into the data sets.</summary>
        public void CommitChanges()
        {
            foreach (DataWindow loWindow in DataWindows)
                loWindow.CommitChanges();
            mBlnHasChanges = false;
        }

        /// <summary>Checks every data window and shows the first that has a fault; true when none has.</summary>
        public bool DoValidation()
        {
            bool lblnValid = true;
            foreach (DataWindow loWindow in DataWindows)
            {
                if (!loWindow.DoValidation() && lblnValid)
                {
                    lblnValid = false;
                    dwTabs1.tabControl1.SelectedTab = (TabPage)loWindow.Parent;
                }
            }
            return lblnValid;
        }

        /// <summary>Whether a value changed since the data was loaded or committed.</summary>
        public bool HasChanges()
        {
            if (mBlnHasChanges)
                return true;
            foreach (DataWindow loWindow in DataWindows)
            {
                if (loWindow.HasChanges())
                    return true;
            }
            return false;
        }

        /// <summary>Sets or clears the changed state.</summary>
        public void SetHasChanges(bool hasChanges)
        {
            mBlnHasChanges = hasChanges;
            if (!hasChanges)
            {
                foreach (DataWindow loWindow in DataWindows)
                    loWindow.SetHasChanges(false);
            }
        }

        /// <summary>The data sets loaded into the data windows, each once.</summary>
        public ICollection GetActiveSets()
        {
            ArrayList lrgSets = new ArrayList();
            foreach (DataWindow loWindow in DataWindows)
            {
                foreach (DataSet loSet in loWindow.GetActiveSets())
                {
                    if (!lrgSets.Contains(loSet))
                        lrgSets.Add(loSet);
                }
            }
            return lrgSets;
        }

        /// <summary>Puts the focus on the first input of the selected tab.</summary>
        public void DoFieldSelection()
        {
            if (dwTabs1 != null && dwTabs1.tabControl1.SelectedTab != null
                && dwTabs1.tabControl1.SelectedTab.Controls.Count > 0 && dwTabs1.tabControl1.SelectedTab.Controls[0] is DataWindow)
                ((DataWindow)dwTabs1.tabControl1.SelectedTab.Controls[0]).DoFieldSelection();
        }

        /// <summary>Clears every data window.</summary>
        public void ResetControl()
        {
            foreach (DataWindow loWindow in DataWindows)
                loWindow.ResetControl();
            mBlnHasChanges = false;
        }
    }
}
