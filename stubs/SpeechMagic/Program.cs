// Stand-in for the SpeechMagic command tool (SmIaGraxplorer.exe): opens a voice command grammar or
// style file from disk, shows its text for editing and saves it back.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SpeechMagic
{
    /// <summary>
    /// The command tool's window; a file given on the command line is opened at start.
    /// </summary>
    public class GrammarExplorer : Form
    {
        private readonly TextBox mText = new TextBox();
        private string mFileName;

        public GrammarExplorer(string fileName)
        {
            Text = "SpeechMagic Command Tool";
            Size = new System.Drawing.Size(700, 500);
            mText.Multiline = true;
            mText.ScrollBars = ScrollBars.Both;
            mText.WordWrap = false;
            mText.Dock = DockStyle.Fill;
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&Open...", null, new EventHandler(Open_Click));
            file.DropDownItems.Add("&Save", null, new EventHandler(Save_Click));
            file.DropDownItems.Add("E&xit", null, new EventHandler(Exit_Click));
            menu.Items.Add(file);
            Controls.Add(mText);
            Controls.Add(menu);
            MainMenuStrip = menu;
            if (fileName != null)
            {
                OpenFile(fileName);
            }
        }

        private void OpenFile(string fileName)
        {
            mText.Text = File.ReadAllText(fileName, Encoding.UTF8);
            mFileName = fileName;
            Text = "SpeechMagic Command Tool - " + Path.GetFileName(fileName);
        }

        private void Open_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenFile(dialog.FileName);
                }
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (mFileName != null)
            {
                File.WriteAllText(mFileName, mText.Text, Encoding.UTF8);
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new GrammarExplorer(args.Length > 0 ? args[0] : null));
        }
    }
}
