/*
 * Hosts the proxy's Word window beneath a tool bar and turns each bar button into one call on
 * WordProxy: InsertField with a new DataField or InternalField, or RemoveFieldAtCursor. Every
 * action checks CanEdit first, so nothing happens while there is no document or the window is
 * protected.
 */
using System;
using System.Windows.Forms;
using r2Common.Fields;

namespace WordProxyInf
{
    /// <summary>
    /// The editor of a report document: the Word window under a bar that inserts a data field
    /// (one of the valid nodes), the body or a jump point at the cursor, or removes the field at
    /// the cursor.
    /// </summary>
    internal class ReportEditor : UserControl
    {
        private readonly WordProxy mProxy;
        private readonly ToolStrip mBar = new ToolStrip();
        private readonly ToolStripComboBox mNodes = new ToolStripComboBox();

        public ReportEditor(WordProxy proxy)
        {
            mProxy = proxy;
            mNodes.DropDownStyle = ComboBoxStyle.DropDownList;
            mNodes.DropDown += new EventHandler(mNodes_DropDown);
            mBar.Items.Add(mNodes);
            mBar.Items.Add("Insert Field", null, new EventHandler(InsertDataField_Click));
            mBar.Items.Add(new ToolStripSeparator());
            mBar.Items.Add("Insert Body", null, new EventHandler(InsertBody_Click));
            mBar.Items.Add("Insert Jump Point", null, new EventHandler(InsertJumpPoint_Click));
            mBar.Items.Add(new ToolStripSeparator());
            mBar.Items.Add("Remove Field", null, new EventHandler(RemoveField_Click));
            // Adding the window before the bar lets the docked bar take the top edge and the
            // filled window the rest. Reading proxy.Window here also creates the window if the
            // proxy has none yet.
            Control window = proxy.Window;
            window.Dock = DockStyle.Fill;
            Controls.Add(window);
            Controls.Add(mBar);
        }

        private bool CanEdit
        {
            get { return mProxy.Document != null && !mProxy.Window.Protected; }
        }

        private void mNodes_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt at every drop-down, so it always shows the proxy's current
            // ValidNodes.
            mNodes.Items.Clear();
            mNodes.Items.AddRange(mProxy.ValidNodes.ToArray());
        }

        private void InsertDataField_Click(object sender, EventArgs e)
        {
            string node = (string)mNodes.SelectedItem;
            if (CanEdit && node != null)
            {
                // The text before the first dot becomes DataWindow and the rest becomes the XPath:
                // "Patient.Name" gives "Patient" and "Name". With no dot, IndexOf gives -1, so
                // DataWindow is empty and the XPath is the whole node.
                int dot = node.IndexOf('.');
                mProxy.InsertField(new DataField { Name = node, DataWindow = node.Substring(0, Math.Max(dot, 0)), XPathExpression = node.Substring(dot + 1) });
            }
        }

        private void InsertBody_Click(object sender, EventArgs e)
        {
            if (CanEdit)
            {
                mProxy.InsertField(new InternalField { Name = WordProxy.BodyFieldName });
            }
        }

        private void InsertJumpPoint_Click(object sender, EventArgs e)
        {
            if (CanEdit)
            {
                mProxy.InsertField(new InternalField { Name = WordProxy.JumpPointFieldName });
            }
        }

        private void RemoveField_Click(object sender, EventArgs e)
        {
            if (CanEdit)
            {
                mProxy.RemoveFieldAtCursor();
            }
        }
    }
}
