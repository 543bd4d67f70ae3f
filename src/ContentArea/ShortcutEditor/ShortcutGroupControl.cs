/*
 * Shows one shortcut group as a collapsible box of ShortcutItemControl rows, with buttons to apply
 * default shortcuts, show or hide a column of defaults, and clear every row. The group kept in
 * m_groupName, set through GroupName, is the key for looking up each row's default in the
 * DefaultShortcuts singleton and the text of the delete button's tooltip. Clearing rows climbs the
 * parent chain to find the enclosing ShortcutEditorContentArea and hands each blanked row to its
 * DeleteShortcut. The group box's AutoSize follows its expanded state.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.r2Common.RISShortcuts;
using Velneto.RISr2.Lib.util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ShortcutEditor
{
    /// <summary>
    /// Represents a specific ShortcutGroup inside a ShortcutEditorContentArea
    /// </summary>
    public partial class ShortcutGroupControl : UserControl
    {
        /// <summary>
        /// Gets or sets the instance of the UltraExpandableGroupBox
        /// </summary>
        public UltraExpandableGroupBox UltraExpandableGroupBox
        {
            get { return this.ultraExpandableGroupBox; }
            set
            {
                this.ultraExpandableGroupBox = value;
            }
        }

        /// <summary>
        /// Gets or sets the instance of the FlowLayoutPanel which contains the shortcuts grouped by ShortcutGroup
        /// </summary>
        public FlowLayoutPanel FlowLayoutPanelShortcuts
        {
            get { return this.flowLayoutPanelShortcuts; }
            set { this.flowLayoutPanelShortcuts = value; }
        }

        /// <summary>
        /// Holds General_Application_Keys until GroupName is set, so default lookups use that group
        /// until then.
        /// </summary>
        private ShortcutsEnums.ShortcutGroup m_groupName = ShortcutsEnums.ShortcutGroup.General_Application_Keys;
        /// <summary>
        /// Starts false to match lblDefult and every row's default label being hidden; only
        /// buttonDisplayDefaults_Click flips it.
        /// </summary>
        bool isDefaultVisible = false;

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public ShortcutGroupControl()
        {
            this.InitializeComponent();
            // Lets the box grow with its rows while expanded;
            // ultraExpandableGroupBox_ExpandedStateChanged switches this on and off afterwards.
            this.ultraExpandableGroupBox.AutoSize = true;
            // The width is copied once, at construction, from the group box's designer width of
            // 714.
            splitter.Width = ultraExpandableGroupBox.Width;//Set Size to Splitter
        }

        private void ShortcutGroupControl_Load(object sender, EventArgs e)
        {
            // Keeps the button text in step with isDefaultVisible, which is false at load.
            buttonDisplayDefaults.Text = "Show Default Shortcuts";
        }

        /// <summary>
        /// Sets Shortcut Title's Error Button either Visible or Not
        /// </summary>
        /// <param name="value">Visibility State</param>
        public void setErrorButton(bool value)
        {
            // Acts only when a creation filter is installed, and that filter is cast to
            // ShortcutGroupUIElements to reach its VisibleErrorButton flag.
            if (this.ultraExpandableGroupBox.CreationFilter != null)
            {
                ShortcutGroupUIElements ele = (this.ultraExpandableGroupBox.CreationFilter as ShortcutGroupUIElements);
                ele.VisibleErrorButton = value;
            }
        }

        private void buttonSetDefaults_Click(object sender, EventArgs e)//Set Default
        {
            foreach (Control c in flowLayoutPanelShortcuts.Controls)//All Items
            {
                // The exact type check skips the header table and any other child of the panel.
                if (c.GetType() == typeof(ShortcutItemControl))
                {
                    // Each row's ActionName, together with the group, picks its default. The row's
                    // Ctrl, Alt and Shift boxes and key text are overwritten, and its validation
                    // error is hidden.
                    RISAppShortcut temp = DefaultShortcuts.getInstance().getDefaultShortcut(m_groupName, (c as ShortcutItemControl).ActionName);//Get Default Data
                    (c as ShortcutItemControl).CheckBoxCtrl.Checked = temp.IsCtrl;
                    (c as ShortcutItemControl).CheckBoxAlt.Checked = temp.IsAlt;
                    (c as ShortcutItemControl).CheckBoxShift.Checked = temp.IsShift;
                    (c as ShortcutItemControl).ComboBoxKey.Text = temp.Key;
                    (c as ShortcutItemControl).LabelValidationError.Visible = false;
                }
            }
        }

        private void buttonDisplayDefaults_Click(object sender, EventArgs e)//Show Default
        {
            // Each click toggles, so the first click shows the defaults and the second hides them.
            isDefaultVisible = !isDefaultVisible;
            lblDefult.Visible = isDefaultVisible;
            buttonDisplayDefaults.Text = (isDefaultVisible) ? "Hide Default Shortcuts" : "Show Default Shortcuts";
            foreach(Control c in flowLayoutPanelShortcuts.Controls)//All items
            {
                if (c.GetType() == typeof(ShortcutItemControl))
                {
                    // Default text is reloaded on every click, including clicks that hide it.
                    RISAppShortcut temp = DefaultShortcuts.getInstance().getDefaultShortcut(m_groupName, (c as ShortcutItemControl).ActionName);//Get Default Data
                    (c as ShortcutItemControl).LblDefault.Text = temp.ToString();
                    (c as ShortcutItemControl).LblDefault.Visible = isDefaultVisible;
                }
            }
        }

        private void btn_deleteShortcuts_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user answers OK; Cancel leaves every row as it was.
            if (MessageBoxCS.Show("Are you sure you want to delete all chosen shortcuts in this action group?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, true) == DialogResult.OK)
            {
                foreach (Control c in FlowLayoutPanelShortcuts.Controls)
                {
                    // Unlike the other handlers, this `is` check also accepts types derived from
                    // ShortcutItemControl.
                    if (c is ShortcutItemControl)
                    {
                        // The ancestor search is repeated for each row. When no
                        // ShortcutEditorContentArea is found, the row is neither blanked nor
                        // deleted.
                        Control group = getShortcutEditorContentAreaParentControl(this);
                        if (group != null)
                        {
                          ( c as ShortcutItemControl).DoShortcutControlBlank();
                            ((group as ShortcutEditorContentArea)).DeleteShortcut(c as ShortcutItemControl);
                        }

                    }

                }
            }
        }

        private Control getShortcutEditorContentAreaParentControl(Control current)
        {
            // Checks the starting control itself before moving up through Parent, and returns null
            // once the top of the tree is passed.
            while (current != null)
            {
                if (current is ShortcutEditorContentArea)
                {
                    return current;
                }
                current = current.Parent;
            }
            return null;
        }

        private void ultraExpandableGroupBox_ExpandedStateChanged(object sender, EventArgs e)
        {
            // AutoSize is on only while expanded, so the box is not sized to its content while
            // collapsed.
            if (ultraExpandableGroupBox.Expanded)
            {
                this.ultraExpandableGroupBox.AutoSize = true;
            }
            else
            {
                this.ultraExpandableGroupBox.AutoSize = false;
            }
        }

        /// <summary>
        /// Return Display Name
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Lists that show this control display the group's DisplayName text.
            return GroupName.DisplayName();
        }

        /// <summary>
        /// Gets or Sets the ShortcutGroup
        /// </summary>
        [Browsable(true)]
        public ShortcutsEnums.ShortcutGroup GroupName
        {
            get
            {
                return m_groupName;
            }
            set
            {
                m_groupName = value;
                // The tooltip is rebuilt on every set. The fixed text and the group's display name
                // are translated separately, then joined with a space.
                toolTipGroupControl.SetToolTip(btn_deleteShortcuts, GUIIntercept.ApplyTranslation("Delete all the chosen shortcuts in") + " " + GUIIntercept.ApplyTranslation(m_groupName.DisplayName()));
            }
        }
    }
}
