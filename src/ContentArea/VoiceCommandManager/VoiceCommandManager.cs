/*
 * Shows the configuration files of one type that are held in the data store, and lets the user
 * download, upload or delete them. The Speech and Styles radio buttons pick the file type, and
 * Styles also uses schema ID -1 instead of the user's own. "Load from db" then fills the list box
 * and locks that choice. Each list position is read back as a row index into wConfFileList, so the
 * list box must hold exactly those rows, in the same order.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.VoiceCommandManager
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Data;
    using System.Text;
    using System.Diagnostics;
    using System.Security;
    using System.Runtime.InteropServices;

    using Infragistics.Win.UltraWinTree;

    using com = Velneto.RISr2.r2Common;
    using Velneto.RISr2.Datastore;
    using Velneto.RISr2.Datastore.WebReference;
    using Velneto.RISr2.r2Common.Utils;
    using Velneto.RISr2.Configuration;
    using Velneto.RISr2.r2Common.ControlIntercept;


    public class VoiceCommandManager : ContentAreaBase
    {
        /// <summary>
        /// File type sent with every list query and upload; rbSpeech_CheckedChanged switches it
        /// between "SPEECHMAGIC" and "THEME".
        /// </summary>
        private string FileType = "SPEECHMAGIC";
        private string CommandString;
        private StringBuilder buffer = new StringBuilder(128);

        [SuppressUnmanagedCodeSecurity]
        [DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Ansi)]
        private static extern long mciSendString(
            string lpstrCommand,
            StringBuilder lpstrReturnString,
            int uReturnLength,
            int hwndCallback);

        /// <summary>
        /// Last row set fetched by LoadAvailableFiles, null until a load has run; its row order
        /// maps list positions to file keys and names.
        /// </summary>
        private ConfigurationFileList wConfFileList = null;
        private OpenFileDialog file = new OpenFileDialog();
      
        public VoiceCommandManager()
        {
            InitializeComponent();
            // MyInit must run after InitializeComponent, which sets GroupName to
            // "Reporting/Documents"; in the reverse order the "HIDE" value would be overwritten.
            MyInit();
        }

        private void MyInit()
        {
            if (( (SystemConfiguration)(GUIConfiguration.getInstance()) ).UseExternalReporting == "Y")
            {
                this.GroupName = "HIDE"; //hide the voice commands section when external reporting is used
            }
        }

        private void btnCommandTool_Click(object sender, EventArgs e)
        {
            Process p;
            // The tool is looked for next to the application's executable; Process.Start throws if
            // the file is missing.
            String command = System.Windows.Forms.Application.StartupPath + @"\SmIaGraxplorer.exe";
            p = Process.Start(command);
        }

        /// <summary>
        /// The file name argument is not used, so this builds the same panel as the parameterless
        /// constructor.
        /// </summary>
        public VoiceCommandManager(string fileName)
        {
            InitializeComponent();
            MyInit();
        }


        private void LoadAvailableFiles()
        {
            // Uses the schema of the first APPLICATION_USER row of the current user; the Styles
            // choice replaces it with -1.
            decimal schemaID = UserContext.getInstance().userDetail.APPLICATION_USER[0].FILE_SCHEMA;

            if (rbStyles.Checked)
            {
                schemaID = -1;
            }
            // Replaces wConfFileList; callers clear the list box first, otherwise new names would
            // follow the old ones and indices would stop matching rows.
            wConfFileList = RISDataStore.getInstance().getConfigurationFileListByType(FileType, schemaID);
            foreach (DataRow row in wConfFileList.CONFIGURATION_FILE.Rows)
            {
                this.lstbxGrammars.Items.Add(((ConfigurationFileList.CONFIGURATION_FILERow)row).NAME);
            }
        }

        public override ContentAreaBase Open(string FileName)
        {
            return new VoiceCommandManager(FileName);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstbxGrammars.SelectedItems.Count > 0)
            {
                // Each selected index is used as a row index, e.g. selected positions 0 and 2
                // delete the keys of rows 0 and 2.
                for (int i = 0; i < lstbxGrammars.SelectedItems.Count; i++)
                {
                    ((ServiceWse)RISDataStore.getInstance()).deleteConfigurationFile(wConfFileList.CONFIGURATION_FILE[lstbxGrammars.SelectedIndices[i]].CONFIGURATION_FILE_KEY);
                }
                // The list is reloaded only after all deletions, so the selected indices stay
                // valid inside the loop.
                lstbxGrammars.Items.Clear();
                LoadAvailableFiles();
            }
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            if (lstbxGrammars.SelectedItem != null)
            {
                saveFileDialog1.FileName = wConfFileList.CONFIGURATION_FILE[lstbxGrammars.SelectedIndex].NAME;
                DialogResult result = saveFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Fetches by name with schema ID -1, not the schema used to build the list;
                    // the bytes are written as they are, replacing any existing file.
                    byte[] data = RISDataStore.getInstance().getConfigurationFile ( wConfFileList.CONFIGURATION_FILE[lstbxGrammars.SelectedIndex].NAME, -1);
                    System.IO.File.WriteAllBytes(saveFileDialog1.FileName, data);
                }
            }
        }

        private void btnPut_Click(object sender, EventArgs e)
        {
            openFileDialog1.Multiselect = true;
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                foreach (string fileName in openFileDialog1.FileNames)
                {
                    byte[] data = System.IO.File.ReadAllBytes(fileName); //load the datastream
                    // Stores the file under its bare name, without the folder path, using the
                    // current FileType.
                    RISDataStore.getInstance().updateConfigurationFile ( Path.GetFileName ( fileName), true, data, FileType );

                    // The list is rebuilt after each file, and clearing it drops the selection, so
                    // after a multi-file upload only entries named like the last file stay
                    // selected.
                    lstbxGrammars.Items.Clear();
                    LoadAvailableFiles();
                    for (int i = 0; i < lstbxGrammars.Items.Count; i++)
                    {
                        // Compares display names, so every row with that name gets selected.
                        if (lstbxGrammars.Items[i].ToString() == Path.GetFileName(fileName))
                        {
                            lstbxGrammars.SetSelected(i, true);
                        }
                    }
                }
                
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            lstbxGrammars.Items.Clear();
            // Disabling both radio buttons fixes the file type and schema, which later reloads
            // after put or delete reuse.
            rbSpeech.Enabled = rbStyles.Enabled = false;
            LoadAvailableFiles();
        }

        private void rbSpeech_CheckedChanged ( object sender, EventArgs e)
        {
            // Only rbSpeech has this handler; checking rbStyles unchecks rbSpeech, which raises it
            // and selects "THEME".
            if ( rbSpeech.Checked )
                FileType = "SPEECHMAGIC";
            else
                FileType = "THEME";
        }

        private void VoiceCommandManager_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every Layout event, translating whatever text each control holds at that
            // moment.
            this.btnCommandTool.Text = GUIIntercept.ApplyTranslation(this.btnCommandTool.Text, true);
            this.btnDelete.Text = GUIIntercept.ApplyTranslation(this.btnDelete.Text, true);
            this.btnGet.Text = GUIIntercept.ApplyTranslation(this.btnGet.Text, true);
            this.btnPut.Text = GUIIntercept.ApplyTranslation(this.btnPut.Text, true);
            this.button1.Text = GUIIntercept.ApplyTranslation(this.button1.Text, true);
            this.rbSpeech.Text = GUIIntercept.ApplyTranslation(this.rbSpeech.Text, true);
            this.rbStyles.Text = GUIIntercept.ApplyTranslation(this.rbStyles.Text, true);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCommandTool = new System.Windows.Forms.Button();
            this.lstbxGrammars = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnGet = new System.Windows.Forms.Button();
            this.btnPut = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.rbSpeech = new System.Windows.Forms.RadioButton();
            this.rbStyles = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCommandTool
            // 
            this.btnCommandTool.Location = new System.Drawing.Point(379, 40);
            this.btnCommandTool.Name = "btnCommandTool";
            this.btnCommandTool.Size = new System.Drawing.Size(140, 23);
            this.btnCommandTool.TabIndex = 0;
            this.btnCommandTool.Text = "Launch Command Tool";
            this.btnCommandTool.UseVisualStyleBackColor = true;
            this.btnCommandTool.Click += new System.EventHandler(this.btnCommandTool_Click);
            // 
            // lstbxGrammars
            // 
            this.lstbxGrammars.FormattingEnabled = true;
            this.lstbxGrammars.Location = new System.Drawing.Point(3, 40);
            this.lstbxGrammars.Name = "lstbxGrammars";
            this.lstbxGrammars.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbxGrammars.Size = new System.Drawing.Size(318, 134);
            this.lstbxGrammars.TabIndex = 1;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(246, 180);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 43);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete file";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(84, 180);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(75, 43);
            this.btnGet.TabIndex = 3;
            this.btnGet.Text = "Get file";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // btnPut
            // 
            this.btnPut.Location = new System.Drawing.Point(165, 180);
            this.btnPut.Name = "btnPut";
            this.btnPut.Size = new System.Drawing.Size(75, 43);
            this.btnPut.TabIndex = 4;
            this.btnPut.Text = "Put file";
            this.btnPut.UseVisualStyleBackColor = true;
            this.btnPut.Click += new System.EventHandler(this.btnPut_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // rbSpeech
            // 
            this.rbSpeech.AutoSize = true;
            this.rbSpeech.Checked = true;
            this.rbSpeech.Location = new System.Drawing.Point(16, 17);
            this.rbSpeech.Name = "rbSpeech";
            this.rbSpeech.Size = new System.Drawing.Size(62, 17);
            this.rbSpeech.TabIndex = 5;
            this.rbSpeech.TabStop = true;
            this.rbSpeech.Text = "Speech";
            this.rbSpeech.UseVisualStyleBackColor = true;
            this.rbSpeech.CheckedChanged += new System.EventHandler(this.rbSpeech_CheckedChanged);
            // 
            // rbStyles
            // 
            this.rbStyles.AutoSize = true;
            this.rbStyles.Location = new System.Drawing.Point(155, 17);
            this.rbStyles.Name = "rbStyles";
            this.rbStyles.Size = new System.Drawing.Size(53, 17);
            this.rbStyles.TabIndex = 6;
            this.rbStyles.Text = "Styles";
            this.rbStyles.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 180);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 43);
            this.button1.TabIndex = 7;
            this.button1.Text = "Load from db";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // VoiceCommandManager
            // 
            this.AccessibleName = "Studio.ReportingDocuments.VoiceCommands";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.rbStyles);
            this.Controls.Add(this.rbSpeech);
            this.Controls.Add(this.btnPut);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lstbxGrammars);
            this.Controls.Add(this.btnCommandTool);
            this.DisplayIndex = 809;
            this.DisplayName = "Voice Commands";
            this.DisplayNameSingular = "Voice Command";
            this.GroupName = "Reporting/Documents";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.microphone;
            this.Name = "VoiceCommandManager";
            this.Size = new System.Drawing.Size(620, 460);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.VoiceCommandManager_Layout);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCommandTool;
        /// <summary>
        /// Allows extended multi-selection: btnDelete walks every selected index, while btnGet uses
        /// only SelectedIndex, the first selected entry.
        /// </summary>
        private System.Windows.Forms.ListBox lstbxGrammars;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.Button btnPut;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.RadioButton rbSpeech;
        private System.Windows.Forms.RadioButton rbStyles;
        private System.Windows.Forms.Button button1;

        #endregion
    }
}
