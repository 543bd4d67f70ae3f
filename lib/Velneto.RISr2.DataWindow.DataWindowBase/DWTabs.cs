using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase
{
    /// <summary>
    /// The tabs of a data window container: one page per data window named in DWCTabs.
    /// </summary>
    public class DWTabs : UserControl
    {
        /// <summary>The pages, one per data window.</summary>
        public TabControl tabControl1;
        private string mStrTabs = "";
        private bool mBlnReadOnly;
        private int mIntDefaultTab;

        /// <summary>Raised when the user changes a value in one of the data windows.</summary>
        public event EventHandler ChangesMade;

        /// <summary>Creates the tabs without pages.</summary>
        public DWTabs()
        {
            tabControl1 = new TabControl();
            tabControl1.Name = "tabControl1";
            tabControl1.Dock = DockStyle.Fill;
            Controls.Add(tabControl1);
            Size = new Size(550, 130);
        }

        /// <summary>Names of the data windows shown as tabs, one per line.</summary>
        [Category("Data Windows"), DefaultValue("")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DWCTabs
        {
            get { return mStrTabs; }
            set
            {
                mStrTabs = (value ?? "").Replace("\r", "");
                tabControl1.TabPages.Clear();
                foreach (string lstrName in TabNames)
                {
                    TabPage loPage = new TabPage(lstrName);
                    loPage.Name = lstrName;
                    Label loLabel = new Label();
                    loLabel.Text = lstrName;
                    loLabel.AutoSize = true;
                    loPage.Controls.Add(loLabel);
                    tabControl1.TabPages.Add(loPage);
                }
                SetIndex(DefaultTabIndex);
            }
        }

        /// <summary>Index of the tab selected when the container opens.</summary>
        [Category("Data Windows"), DefaultValue(0)]
        public int DefaultTabIndex
        {
            get { return mIntDefaultTab; }
            set
            {
                mIntDefaultTab = value;
                SetIndex(value);
            }
        }

        /// <summary>Name of the class that controls the container in the RIS.</summary>
        [Category("Data Windows"), DefaultValue("")]
        public string ControllerName { get; set; } = "";

        /// <summary>Whether the data windows are shown without editing.</summary>
        [Category("Behavior"), DefaultValue(false)]
        public bool ReadOnly
        {
            get { return mBlnReadOnly; }
            set
            {
                mBlnReadOnly = value;
                foreach (DataWindow loWindow in DataWindows)
                    loWindow.Enabled = !value;
            }
        }

        /// <summary>The tab names of DWCTabs.</summary>
        [Browsable(false)]
        public string[] TabNames
        {
            get { return mStrTabs.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries); }
        }

        /// <summary>The data windows of the pages.</summary>
        [Browsable(false)]
        public List<DataWindow> DataWindows
        {
            get
            {
                List<DataWindow> lrgWindows = new List<DataWindow>();
                foreach (TabPage loPage in tabControl1.TabPages)
                {
                    if (loPage.Controls.Count > 0 && loPage.Controls[0] is DataWindow)
                        lrgWindows.Add((DataWindow)loPage.Controls[0]);
                }
                return lrgWindows;
            }
        }

        /// <summary>Selects the tab of that index when there is one.</summary>
        public void SetIndex(int index)
        {
            if (index >= 0 && index < tabControl1.TabPages.Count)
                tabControl1.SelectedIndex = index;
        }

        /// <summary>
        /// Puts a data window on each page that has none yet. The data window classes are looked
        /// for in the assembly of the container class, a class built from a container file:
        /// "X.dwc.C" shows "X.dw.&lt;tab&gt;", or any data window class named as the tab.
        /// </summary>
        public void EnsureDataWindows(Type containerType)
        {
            if (containerType == typeof(DWContainer))
                return;
            foreach (TabPage loPage in tabControl1.TabPages)
            {
                if (loPage.Controls.Count > 0 && loPage.Controls[0] is DataWindow)
                    continue;
                Type loType = FindDataWindowType(containerType, loPage.Name);
                if (loType == null)
                    continue;
                DataWindow loWindow = (DataWindow)Activator.CreateInstance(loType);
                loWindow.Name = loPage.Name;
                loWindow.Enabled = !mBlnReadOnly;
                loWindow.ChangesMade += new EventHandler(DataWindow_ChangesMade);
                loPage.Controls.Clear();
                loPage.Controls.Add(loWindow);
            }
        }

        private static Type FindDataWindowType(Type containerType, string name)
        {
            string lstrNamespace = containerType.Namespace ?? "";
            if (lstrNamespace.EndsWith(".dwc"))
                lstrNamespace = lstrNamespace.Substring(0, lstrNamespace.Length - 4) + ".dw";
            string lstrClass = Regex.Replace(name, "[^A-Za-z0-9_]", "_");
            Type loFound = null;
            foreach (Type loType in containerType.Assembly.GetTypes())
            {
                if (!typeof(DataWindow).IsAssignableFrom(loType) || loType.IsAbstract)
                    continue;
                if (loType.FullName == lstrNamespace + "." + name)
                    return loType;
                if (loType.Name == lstrClass || loType.Name == name)
                    loFound = loType;
            }
            return loFound;
        }

        private void DataWindow_ChangesMade(object sender, EventArgs e)
        {
            if (ChangesMade != null)
                ChangesMade(this, e);
        }
    }
}
