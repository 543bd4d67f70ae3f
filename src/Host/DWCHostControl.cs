using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Infragistics.Win.Misc;
using Velneto.RISr2;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Logging;


namespace Velneto.RISr2.DataWindow.FormDesigner.Host {
    public class DWCHostControl : HostControl {
        private DWTabs mDwt = null;
        private DWCTabsPopup mDwcPopup = null;      // Floating popup dialogue used to edit the decorative lines.  I borrowed the real-estate provided by the bottom "toolbox" control.

        #region Constructors and such
        public DWCHostControl() {
            Logger.Log(101836);
            InitializeComponent();
        }

        /// <summary>
        /// Use this constructor, which accepts a Hostsurface object.
        /// </summary>
        /// <param name="hostSurface"></param>
        public DWCHostControl(HostSurface hostSurface) {
            Logger.Log(101836);
            InitializeComponent();
            InitializeHost(hostSurface);
            // InitializeHost reports failure through InitalizeHostException instead of throwing,
            // so it is rethrown here; Open relies on this to fall back to CreateNew.
            if (InitalizeHostException != null) {
                throw new Exception("InitalizeHost", InitalizeHostException);
            }
            // The static dw is taken to be the last control added by InitializeHost; it is moved
            // into a preview group box.
            Control DW = Controls[Controls.Count - 1];        // Get the static dw to the bottom of the tabControl Pages collection
            Controls.Remove(DW);
            UltraGroupBox GrpB = new UltraGroupBox();
            GrpB.Controls.Add(DW);
            GrpB.Text = "DW Container (Preview)";
            Controls.Add(GrpB);
            // The far negative location keeps the preview group box out of the visible area while
            // it stays in the Controls collection.
            GrpB.Location = new Point(-20000, -3090);
            GrpB.Size = new Size(550, 130);       // This is the size of the container.
            GrpB.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            mDwt = null;
            foreach( Control c in DW.GetControls() ) {
                if (c is DWTabs) {
                    mDwt = c as DWTabs;
                }
                // Children wider than the 550-pixel container are re-added with Dock.Fill so they
                // size to the group box instead of overflowing it.
                if (c.Width > GrpB.Width) {
                    Control p = c.Parent;
                    p.Controls.Remove(c);
                    c.Dock = DockStyle.Fill;
                    p.Controls.Add(c);
                } 
            }
            
            // Override some things from the HostControl constructor
            HostSurface.SelectionService.SelectionChanged -= new EventHandler(SelectionService_SelectionChanged);

            // Setup the DWCTabPopup, borrowing the bottom "ToolBox" panel
            mDwcPopup = new DWCTabsPopup();
            mDwcPopup.Name = Host.RootComponentClassName;   // Keep track of this so that we can persist changes back when we save.
            if( mDwt != null ) {
                mDwcPopup.Value = mDwt.DWCTabs;
                mDwcPopup.DefaultIndex = mDwt.DefaultTabIndex;
                mDwcPopup.ControllerNameValue = mDwt.ControllerName;
            }
            Controls.Add(mDwcPopup);
            mDwcPopup.Location = new System.Drawing.Point(20, 10);
            mDwcPopup.ValueChanged += new EventHandler(dwcPopup_ValueChanged);                  // Respond to changes in the editor
            mDwcPopup.SelectedIndexChanged += new EventHandler(mDwcPopup_SelectedIndexChanged); // Respond to changes in the editor
        }

        /// <summary>
        /// Manually call the static dw's save function to save the changes made to the tab popup editor
        /// </summary>
        /// <returns></returns>
        public override Boolean Save() {
            // A non-empty validation message is only shown to the user; the save still goes ahead.
            string status = mDwcPopup.ValidateThis();
            if (status != null && status.Length > 0) {
                MessageBoxCS.Show(status, false);
            }
            // Only the controller name is copied at save time; tabs and the default index are
            // pushed into mDwt on each edit by dwcPopup_ValueChanged.
            DWContainer dwc = this.HostSurface.ComponentContainer.Components[0] as DWContainer;
            if( dwc != null ) {
                dwc.dwTabs1.ControllerName = mDwcPopup.ControllerName;
            }
            bool retVal = base.Save();
            return retVal;
        }


        /// <summary>
        /// Attached to the combo-box control, handles instances in which are clicked somewhere other than the current index.
        /// This event is fired when collapsing the combobox after user makes a selection.
        /// Changes the value in the combo box to that which has been selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mDwcPopup_SelectedIndexChanged(object sender, EventArgs e) {
            Logger.Log(101837);
            // A negative SelectedIndex means nothing is selected and is ignored.
            if( mDwcPopup.SelectedIndex >= 0 ) {
                mDwt.SetIndex(mDwcPopup.SelectedIndex);
            }
        }



        private void dwcPopup_ValueChanged(object sender, EventArgs e) {
            Logger.Log(101838);
            if (mDwt != null) {
                // Both the tab list and the default index are copied, since a change to the tabs
                // can also shift which index is the default.
                mDwt.DWCTabs = mDwcPopup.Value;         // Notice that I am updating both fields
                mDwt.DefaultTabIndex = mDwcPopup.DefaultIndex;
                FireDataChange();
            }
        }
       

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
        }
        #endregion

        #region ContentArea
        public override ContentAreaBase CreateNew(string fileName)
        {
            Logger.Log(101839, "FileName: " + fileName);
            return MainShell.FindInstance(this)._hostSurfaceManager.GetNewHost(typeof(DWContainer), fileName);
        }

        public override ContentAreaBase Open(string fileName)
        {
            Logger.Log(101840, "FileName: " + fileName);
            // Returns null when the file is not available, so callers must handle a null content
            // area.
            if (!CheckAvailibility(fileName))
                return null;
            else
                try
                {
                    return new DWCHostControl(MainShell.FindInstance(this)._hostSurfaceManager.GetNewHost(fileName));
                }
                catch (Exception)
                {
                    return CreateNew(fileName);
                }
        }

        public override List<TreeNode> GetExplorerItems() {
            List<TreeNode> tn = new List<TreeNode>();
            string[] filenames = Directory.GetFiles(".", "*.dwc.xml");
            foreach (string s in filenames) {
                // Directory.GetFiles(".") returns paths like ".\DataWindow.name.dwc.xml", so
                // searching for '.' from index 3 skips the leading ".\" and finds the dot after
                // "DataWindow"; for ".\DataWindow.abc.dwc.xml" the name becomes "abc.dwc.xml".
                string name = s.Substring(s.IndexOf('.',3) + 1);
                // Strips the trailing ".xml" (4 characters), so "abc.dwc.xml" becomes "abc.dwc".
                name = name.Substring(0, name.Length - 4);
                TreeNode tmpNode = new TreeNode(name);
                // Files without the ReadOnly attribute are writable and are shown in dark red.
                if ((File.GetAttributes(s) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
                    tmpNode.ForeColor = Color.DarkRed;
                tn.Add(tmpNode);
            }

            return tn;
        }

        static internal string[] GetContainersWithDW(string fileName) {
            Logger.Log(101841, "FileName: " + fileName);

			// See if the static dw is located in a DWC and report it in the DW Explorer
            bool tabsFound = false;
            List<string> filenames = new List<string>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;

            foreach (string filePath in Directory.GetFiles(".", "*.dwc.xml")) {
                XmlReader r = XmlReader.Create(filePath, settings);
                try {
                    while (r.Read()) {
                        switch (r.NodeType) {
                            case XmlNodeType.Element:
                                while (r.MoveToNextAttribute())
                                {
                                    if (r.Value == "DWCTabs")
                                    {
                                        tabsFound = true;
                                    }
                                }
                                break;

                            case XmlNodeType.Text:
                                if (tabsFound)
                                {
                                    string[] tabs = r.Value.Split(new char[] { '\n' });
                                    foreach (String s in tabs)
                                    {
                                        // fileName minus its last 3 characters is compared with
                                        // each tab line, so "abc.dw" matches a tab named "abc".
                                        if (s == fileName.Substring(0, fileName.Length - 3))
                                        {
                                            // Removing 8 characters drops ".dwc.xml", so
                                            // ".\abc.dwc.xml" is reported as ".\abc"; duplicates
                                            // are skipped.
                                            string fn = filePath.Substring(0, filePath.Length - 8);
                                            if (!filenames.Contains(fn))
                                            {
                                                filenames.Add(fn);
                                            }
                                        }

                                    }
                                    tabsFound = false;
                                }
                                break;
                        }
                    }
                } catch {
                    //No Valid fields :(
                } finally {
                    // The reader is closed in finally so each file handle is released even when
                    // parsing throws.
                    r.Close();
                }
            }
            return filenames.ToArray();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            Logger.Log(101843);
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private IContainer components = null; // Required designer variable.

        private void InitializeComponent() {
            this.SuspendLayout();
            this.AccessibleName = "Studio.DataWindows.DWContainers";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DisplayIndex = 100;
            this.DisplayName = "DW Containers";
            this.DisplayNameSingular = "DW Containers";
            this.IconImage = Resources.folderopen;
            this.Name = "DWCHostControl";
            this.ShowDesignerItems = false;
            this.Suffix = "DWC";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
