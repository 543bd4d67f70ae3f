/*
 * Edits one R2I server row through three text boxes bound to its NAME, HOST and PORT columns, and
 * re-checks them on every text change. ControlTextChanged sets the error providers and the
 * grandparent R2InterfaceConfig's save flag, and the Validating handlers read those error texts
 * back. A change to any row of the server table calls that grandparent's FireDataChange; the
 * handler hooked in the constructor is unhooked in Dispose. The two command buttons send a fixed
 * XML message to the host and port typed in the form.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    public partial class R2IServer : UserControl
    {
        /// <summary>
        /// Binds the boxes to the row, hooks table changes, and loads the statistics panel for this
        /// server's key and name.
        /// </summary>
        public R2IServer(Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_SERVERRow aCurrentServer, R2iConfig aR2iConfig)
        {
            InitializeComponent();

            mCurrentServer = aCurrentServer;
            dsR2IConfig = aR2iConfig;

            Binding textBinding = new Binding("Text", mCurrentServer, "NAME", true);
            Binding textBinding2 = new Binding("Text", mCurrentServer, "HOST", true);
            Binding textBinding3 = new Binding("Text", mCurrentServer, "PORT", true);

            // HOST and PORT show an empty box for a null column value; NAME has no such setting.
            textBinding2.NullValue = "";
            textBinding3.NullValue = "";

            txtName.DataBindings.Add(textBinding);
            txtHost.DataBindings.Add(textBinding2);
            txtPort.DataBindings.Add(textBinding3);

            // Fires for a change to any row in the table, not only this one.
            mCurrentServer.Table.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);

            statisticsControl.Key = mCurrentServer.R2I_SERVER_KEY;
            statisticsControl.EntityName = mCurrentServer.NAME;
            statisticsControl.UpdateStatistics();
        }

        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            ((R2InterfaceConfig)this.Parent.Parent).FireDataChange();
        }

        /// <summary>
        /// Runs for each keystroke in any of the three boxes, so all three errors are rebuilt from
        /// the current texts every time.
        /// </summary>
        private void ControlTextChanged(object sender, EventArgs e)
        {
            // Any non-digit character fails, e.g. "80a" matches on "a"; an empty box has no match
            // and falls to the next test.
            Match m = Regex.Match(txtPort.Text, @"[^0-9]");
            if (m.Success)
            {
                epPort.SetError(txtPort, GUIIntercept.ApplyTranslation("A port can only contain numeric values.", true));
            }
            else if(txtPort.Text == "")
            {
                epPort.SetError(txtPort, GUIIntercept.ApplyTranslation("A port value must be supplied.", true));
            }
            else
            {
                epPort.Clear();
            }

            if (txtName.Text == "")
            {
                epName.SetError(txtName, GUIIntercept.ApplyTranslation("A name must be supplied.", true));
            }
            else
            {
                epName.Clear();
                // A name clashes only with a non-deleted row that has a different key; the
                // comparison is case-sensitive, but txtName_Leave upper-cases the box, which
                // raises TextChanged and repeats this check.
                foreach (R2iConfig.R2I_SERVERRow r2iServer in dsR2IConfig.R2I_SERVER.Rows)
                {
                    if (r2iServer.RowState != DataRowState.Deleted && r2iServer.NAME == txtName.Text && r2iServer.R2I_SERVER_KEY != mCurrentServer.R2I_SERVER_KEY)
                    {
                        epName.SetError(txtName, GUIIntercept.ApplyTranslation("A server already has this name.", true));
                        break;
                    }
                }
            }
            if (txtHost.Text == "")
            {
                epHost.SetError(txtHost, GUIIntercept.ApplyTranslation("A host value must be supplied.", true));
            }
            else
            {
                epHost.Clear();
            }

            // An error text on any provider blocks saving; without a parent, as before the control
            // is placed, the flag is left unchanged.
            if ((epName.GetError(txtName) != "" || epHost.GetError(txtHost) != "") || epPort.GetError(txtPort) != "")
            {
                if (this.Parent != null) { ((R2InterfaceConfig)this.Parent.Parent).bAllowSaveServer = false; }
            }
            else
            {
                if (this.Parent != null) { ((R2InterfaceConfig)this.Parent.Parent).bAllowSaveServer = true; }
            }

            // Ends the current edit on the row's binding manager to commit the bound values.
            this.BindingContext[mCurrentServer].EndCurrentEdit();
        }

        /// <summary>
        /// Disables the grandparent's utR2IConfig while ControlTextChanged has left a name error;
        /// the event is never cancelled, so focus can still move.
        /// </summary>
        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (epName.GetError(txtName) != "")
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = false;
            }
            else
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule as txtName_Validating, for the host error.
        /// </summary>
        private void txtHost_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (epHost.GetError(txtHost) != "")
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = false;
            }
            else
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule, for the port error.
        /// </summary>
        private void txtPort_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (epPort.GetError(txtPort) != "")
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = false;
            }
            else
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = true;
            }
        }

        private void R2IServer_Load(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        /// <summary>
        /// Setting Text raises TextChanged, so validation reruns on the upper-cased name.
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            txtName.Text = txtName.Text.ToUpper();
        }

        private void txtHost_Leave(object sender, EventArgs e)
        {
            txtHost.Text = txtHost.Text.ToUpper();
        }

        /// <summary>
        /// Runs on each layout pass, sending the texts as they currently stand through the
        /// translation.
        /// </summary>
        private void R2IServer_Layout(object sender, LayoutEventArgs e)
        {
            this.gbR2IServerSettings.Text = GUIIntercept.ApplyTranslation(this.gbR2IServerSettings.Text, true);
            this.lblHostname.Text = GUIIntercept.ApplyTranslation(this.lblHostname.Text, true);
            this.lblName.Text = GUIIntercept.ApplyTranslation(this.lblName.Text, true);
            this.lblPort.Text = GUIIntercept.ApplyTranslation(this.lblPort.Text, true);
            this.btnReloadMappings.Text = GUIIntercept.ApplyTranslation(this.btnReloadMappings.Text, true);
            this.btnFlushCache.Text = GUIIntercept.ApplyTranslation(this.btnFlushCache.Text, true);
        }

        private void btnReloadMappings_Click(object sender, EventArgs e)
        {
            int port;
            // A port that int.TryParse rejects, such as an empty box, makes the click do nothing;
            // MaxLength 5 keeps digit-only input within int range.
            if (!int.TryParse(txtPort.Text, out port))
            {
                return;
            }

            // The datastore instance must be a ServiceWse for the cast to succeed; the message
            // goes to the typed host and port, not through the row.
            ServiceWse service = (ServiceWse)Velneto.RISr2.Datastore.RISDataStore.getInstance();

            service.sendMessage(txtHost.Text, port, "<ReloadMappingProfiles/>");
        }

        private void btnFlushCache_Click(object sender, EventArgs e)
        {
            int port;
            if (!int.TryParse(txtPort.Text, out port))
            {
                return;
            }

            // Same flow as the reload button, with a different message.
            ServiceWse service = (ServiceWse)Velneto.RISr2.Datastore.RISDataStore.getInstance();

            service.sendMessage(txtHost.Text, port, "<ReloadLookupTables/>");
        }
    }
}
