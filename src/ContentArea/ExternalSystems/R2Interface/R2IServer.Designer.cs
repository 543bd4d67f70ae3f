namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    partial class R2IServer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            mCurrentServer.Table.RowChanged -= Table_RowChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbR2IServerSettings = new System.Windows.Forms.GroupBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblHostname = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.epPort = new System.Windows.Forms.ErrorProvider(this.components);
            this.epHost = new System.Windows.Forms.ErrorProvider(this.components);
            this.epName = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbxCommands = new System.Windows.Forms.GroupBox();
            this.btnFlushCache = new System.Windows.Forms.Button();
            this.btnReloadMappings = new System.Windows.Forms.Button();
            this.statisticsControl = new Statistics();
            this.gbR2IServerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epName)).BeginInit();
            this.gbxCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbR2IServerSettings
            // 
            this.gbR2IServerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbR2IServerSettings.Controls.Add(this.txtPort);
            this.gbR2IServerSettings.Controls.Add(this.txtHost);
            this.gbR2IServerSettings.Controls.Add(this.txtName);
            this.gbR2IServerSettings.Controls.Add(this.lblPort);
            this.gbR2IServerSettings.Controls.Add(this.lblHostname);
            this.gbR2IServerSettings.Controls.Add(this.lblName);
            this.gbR2IServerSettings.Location = new System.Drawing.Point(3, 3);
            this.gbR2IServerSettings.Name = "gbR2IServerSettings";
            this.gbR2IServerSettings.Size = new System.Drawing.Size(839, 110);
            this.gbR2IServerSettings.TabIndex = 0;
            this.gbR2IServerSettings.TabStop = false;
            this.gbR2IServerSettings.Text = "Server Settings";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(79, 79);
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(52, 20);
            this.txtPort.TabIndex = 5;
            this.txtPort.TextChanged += new System.EventHandler(this.ControlTextChanged);
            this.txtPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtPort_Validating);
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(79, 53);
            this.txtHost.MaxLength = 50;
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(150, 20);
            this.txtHost.TabIndex = 4;
            this.txtHost.TextChanged += new System.EventHandler(this.ControlTextChanged);
            this.txtHost.Leave += new System.EventHandler(this.txtHost_Leave);
            this.txtHost.Validating += new System.ComponentModel.CancelEventHandler(this.txtHost_Validating);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(79, 27);
            this.txtName.MaxLength = 25;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 20);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.ControlTextChanged);
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(6, 82);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port:";
            // 
            // lblHostname
            // 
            this.lblHostname.AutoSize = true;
            this.lblHostname.Location = new System.Drawing.Point(6, 56);
            this.lblHostname.Name = "lblHostname";
            this.lblHostname.Size = new System.Drawing.Size(61, 13);
            this.lblHostname.TabIndex = 1;
            this.lblHostname.Text = "IP Address:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 30);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(58, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Hostname:";
            // 
            // epPort
            // 
            this.epPort.ContainerControl = this;
            // 
            // epHost
            // 
            this.epHost.ContainerControl = this;
            // 
            // epName
            // 
            this.epName.ContainerControl = this;
            // 
            // gbxCommands
            // 
            this.gbxCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxCommands.Controls.Add(this.btnFlushCache);
            this.gbxCommands.Controls.Add(this.btnReloadMappings);
            this.gbxCommands.Location = new System.Drawing.Point(3, 120);
            this.gbxCommands.Name = "gbxCommands";
            this.gbxCommands.Size = new System.Drawing.Size(839, 59);
            this.gbxCommands.TabIndex = 1;
            this.gbxCommands.TabStop = false;
            this.gbxCommands.Text = "Commands";
            // 
            // btnFlushCache
            // 
            this.btnFlushCache.Location = new System.Drawing.Point(127, 29);
            this.btnFlushCache.Name = "btnFlushCache";
            this.btnFlushCache.Size = new System.Drawing.Size(114, 23);
            this.btnFlushCache.TabIndex = 1;
            this.btnFlushCache.Text = "Flush Cache";
            this.btnFlushCache.UseVisualStyleBackColor = true;
            this.btnFlushCache.Click += new System.EventHandler(this.btnFlushCache_Click);
            // 
            // btnReloadMappings
            // 
            this.btnReloadMappings.Location = new System.Drawing.Point(7, 29);
            this.btnReloadMappings.Name = "btnReloadMappings";
            this.btnReloadMappings.Size = new System.Drawing.Size(114, 23);
            this.btnReloadMappings.TabIndex = 0;
            this.btnReloadMappings.Text = "Reload Mappings";
            this.btnReloadMappings.UseVisualStyleBackColor = true;
            this.btnReloadMappings.Click += new System.EventHandler(this.btnReloadMappings_Click);
            // 
            // statisticsControl
            // 
            this.statisticsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statisticsControl.EntityName = null;
            this.statisticsControl.Key = 0M;
            this.statisticsControl.Location = new System.Drawing.Point(3, 185);
            this.statisticsControl.Name = "statisticsControl";
            this.statisticsControl.R2IEntityType = Velneto.RISr2.Datastore.WebReference.EntityType.R2I_SERVER;
            this.statisticsControl.Size = new System.Drawing.Size(839, 365);
            this.statisticsControl.TabIndex = 2;
            // 
            // R2IServer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.statisticsControl);
            this.Controls.Add(this.gbxCommands);
            this.Controls.Add(this.gbR2IServerSettings);
            this.Name = "R2IServer";
            this.Size = new System.Drawing.Size(845, 553);
            this.Load += new System.EventHandler(this.R2IServer_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.R2IServer_Layout);
            this.gbR2IServerSettings.ResumeLayout(false);
            this.gbR2IServerSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epName)).EndInit();
            this.gbxCommands.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_SERVERRow mCurrentServer;
        private Velneto.RISr2.Datastore.WebReference.R2iConfig dsR2IConfig;

        private System.Windows.Forms.GroupBox gbR2IServerSettings;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblHostname;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ErrorProvider epPort;
        private System.Windows.Forms.ErrorProvider epHost;
        private System.Windows.Forms.ErrorProvider epName;
        private System.Windows.Forms.GroupBox gbxCommands;
        private System.Windows.Forms.Button btnReloadMappings;
        private System.Windows.Forms.Button btnFlushCache;
        private Statistics statisticsControl;
    }
}
