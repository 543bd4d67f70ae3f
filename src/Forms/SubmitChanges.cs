/*
 * Shows a dialog with a check-box tree of files grouped by type and a comment box. It has two
 * modes: choosing which files to submit, or a read-only view of a past revision's files and
 * comment. On Load, SplitToTypesAndLoadTree groups FilesToSubmit into top-level nodes, then
 * CheckAndExpandAll checks each group. In edit mode, the AfterCheck handler pushes that state down
 * to every file and keeps each group's box in step with its files. The "DataWindow.dll" group is
 * checked before the BeforeCheck guard is attached, which then cancels any later change to it.
 * SelectedFiles, NotSelectedFiles and AllFilesAreChecked read the tree's current check state, and
 * Ctrl+V in the comment box becomes a text-only paste clipped to MaxLength.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    /// <summary>
    /// Tree view that swallows left-button double-click messages (0x203) before the base control
    /// sees them, so TreeView's default double-click handling does not run on this tree; every
    /// other message goes to base.WndProc.
    /// </summary>
    public class NoDoubleClickTreeView : TreeView
    {
        protected override void WndProc(ref Message m)
        {
            // Suppress WM_LBUTTONDBLCLK
            if (m.Msg == 0x203) m.Result = System.IntPtr.Zero;
            else base.WndProc(ref m);
        }
    }

    public class SubmitChanges : Form
    {
        private RichTextBox commentRichTextBox;
        private NoDoubleClickTreeView filesTreeView;
        private Label filesLabel;
        private Button btnCancel;
        private Button btnOK;
        private Label commentLabel;

        /// <summary>
        /// Names the tree is built from; it must be non-null before the form loads, since the Load
        /// handler enumerates it, and the parameterless constructor leaves it null.
        /// </summary>
        public List<string> FilesToSubmit
        {
            get; set;
        }

        /// <summary>
        /// All Files Are Checked to know if it is needed to take a specific branch in DataWindow
        /// </summary>
        public bool AllFilesAreChecked
        {
            get
            {
                // Only second-level nodes (the files) are tested and group nodes are ignored, so
                // the "DataWindow.dll" group, which has no children, never affects the result, and
                // an empty tree yields true.
                foreach (TreeNode n in filesTreeView.Nodes)
                {
                    foreach (TreeNode c in n.Nodes)
                    {
                        if (!c.Checked) 
                            return false;
                    }
                }
                return true;
            }
        }

        public List<string> NotSelectedFiles
        {
            get
            {
                var NotSelected = new List<string>();
                // File nodes are created with the file name as their text, so the texts collected
                // here are the original names passed in FilesToSubmit.
                foreach (TreeNode n in filesTreeView.Nodes)
                {
                    foreach (TreeNode c in n.Nodes)
                    {
                        if (!c.Checked) 
                            NotSelected.Add(c.Text);
                    }
                }
                return NotSelected;
            }
        }

        public List<string> SelectedFiles
        {
            get
            {
                var Selected = new List<string>();
                foreach (TreeNode n in filesTreeView.Nodes)
                {
                    foreach (TreeNode c in n.Nodes)
                    {
                        if (c.Checked) 
                            Selected.Add(c.Text);
                    }
                }
                // Appended regardless of the tree, because its group node has no child for the
                // loop above to read; e.g. with a.dw.xml checked and b.dws.xml unchecked the
                // result is [a.dw.xml, DataWindow.dll].
                Selected.Add("DataWindow.dll");
                return Selected;
            }
        }

        public string ChangeComment
        {
            get { return commentRichTextBox.Text; }
        }

        /// <summary>
        /// Read-only view of an existing revision: checkboxes off, OK hidden, comment locked, and
        /// none of the editing handlers attached; a revisionNumber of -1 selects the "Unknown
        /// Revision" title.
        /// </summary>
        public SubmitChanges(List<string> filesToSubmit, string comment, decimal revisionNumber)
            : this()
        {
            if (revisionNumber != -1)
            {
                // The translated text is used as the format string, so any translation must keep
                // the {0} placeholder; revision 12 gives "Revision Details for Revision #12" when
                // untranslated.
                Text = string.Format(GUIIntercept.ApplyTranslation("Revision Details for Revision #{0}", true), revisionNumber);
            }
            else
            {
                Text = GUIIntercept.ApplyTranslation("Unknown Revision", true);
            }
            commentLabel.Text = GUIIntercept.ApplyTranslation(commentLabel.Text, true);
            filesLabel.Text = GUIIntercept.ApplyTranslation("Files submitted in this revision:", true);
            FilesToSubmit = filesToSubmit;
            filesTreeView.CheckBoxes = false;
            btnOK.Visible = false;
            commentRichTextBox.Text = comment;
            commentRichTextBox.ReadOnly = true;
        }

        /// <summary>
        /// Edit mode. AfterCheck is attached here, before Load, so that CheckAndExpandAll's group
        /// checks cascade to every file and all files start selected.
        /// </summary>
        public SubmitChanges(List<string> filesToSubmit)
            : this()
        {
            Text = GUIIntercept.ApplyTranslation(Text, true); ;
            commentLabel.Text = GUIIntercept.ApplyTranslation(commentLabel.Text, true);
            filesLabel.Text = GUIIntercept.ApplyTranslation(filesLabel.Text, true);
            FilesToSubmit = filesToSubmit;
            filesTreeView.AfterCheck += FilesTreeView_AfterCheck;
            commentRichTextBox.KeyDown += CommentTextBox_KeyDown;
            filesTreeView.DoubleClick += FilesTreeView_DoubleClick;
        }

        private void FilesTreeView_DoubleClick(object sender, System.EventArgs e)
        {
            Point pt = filesTreeView.PointToClient(Cursor.Position);
            TreeViewHitTestInfo info = filesTreeView.HitTest(pt);
            if (info.Location == TreeViewHitTestLocations.StateImage)
            {
                
            }
        }

        /// <summary>
        /// The "DataWindow.dll" node should stay checked. Thus don't allow user to uncheck it.
        /// </summary>
        private void FilesTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            System.Console.WriteLine(string.Format("e.Node.Text == {0}", e.Node.Text));
            // Cancelling leaves this node's state unchanged whether the change comes from a click
            // or from code such as the AfterCheck cascade; the guard is attached only at the end
            // of Load, after the group was checked.
            if (e.Node.Text == "DataWindow.dll")
            {
                System.Console.WriteLine("e.Cancel = true");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Check/Uncheck some nodes according to user action
        /// </summary>
        private void FilesTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Push the node's new state down to its children; each child assignment raises
            // AfterCheck again, so the cascade reaches every level below.
            foreach (var node in e.Node.Nodes)
            {
                var treeNode = node as TreeNode;
                if (treeNode != null) 
                    treeNode.Checked = e.Node.Checked;
            }
            bool areAllSiblingsChecked = true;
            bool areAllSiblingsUnchecked = true;
            // A group follows its files: all checked checks it, all unchecked unchecks it, and a
            // mix leaves its box as it was; top-level nodes have no parent and skip this.
            if (e.Node.Parent != null)
            {
                foreach (TreeNode sibling in e.Node.Parent.Nodes)
                {
                    areAllSiblingsChecked = areAllSiblingsChecked && sibling.Checked;
                    if (sibling.Checked) areAllSiblingsUnchecked = false;
                }
                // Detached while the parent changes so the parent's AfterCheck does not run this
                // handler and push its state back down over every sibling; it is reattached right
                // after.
                filesTreeView.AfterCheck -= FilesTreeView_AfterCheck;
                if (areAllSiblingsChecked)
                {
                    e.Node.Parent.Checked = true;
                }
                if (areAllSiblingsUnchecked)
                {
                    e.Node.Parent.Checked = false;
                }
                filesTreeView.AfterCheck += FilesTreeView_AfterCheck;
            }
        }

       
        /// <summary>
        /// Maps the type token taken from a file name to a group label; keys match case-sensitively
        /// and any unlisted token falls into "other". "DataWindow.dll" maps to itself untranslated
        /// so the label test in SplitToTypesAndLoadTree can find it.
        /// </summary>
        public Dictionary<string, string> TypeNames = new Dictionary<string, string>()
        {
          { "dw", GUIIntercept.ApplyTranslation("Data Windows", true)},
          { "dwc", GUIIntercept.ApplyTranslation("Data Window Containers", true)},
          { "dws", GUIIntercept.ApplyTranslation("Search Panels", true)},
          { "DataWindow.dll", "DataWindow.dll"},
          { "other", GUIIntercept.ApplyTranslation("Other", true)}
        };

        private System.ComponentModel.IContainer components = null;

        public SubmitChanges()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: build the tree, check the groups (cascading through AfterCheck in edit
        /// mode), and only then attach the BeforeCheck guard, which would otherwise stop the
        /// DataWindow.dll group from ever being checked.
        /// </summary>
        private void SubmitChanges_Load(object sender, System.EventArgs e)
        {   
            var array = FilesToSubmit.Select(fileName => fileName).ToArray();
            SplitToTypesAndLoadTree();
            CheckAndExpandAll();
            filesTreeView.BeforeCheck += FilesTreeView_BeforeCheck;
        }

        private void CheckAndExpandAll()
        {
            foreach (TreeNode firstLevelNode in filesTreeView.Nodes)
            {
                firstLevelNode.Checked = true;
                firstLevelNode.Expand();
            }
        }

        /// <summary>
        /// Load files with types in the firstBranch
        /// </summary>
        private void SplitToTypesAndLoadTree()
        {
            var fileTypes = new Dictionary<string, List<string>>();
            foreach (string file in FilesToSubmit)
            {
                string[] fileNameParticles = file.Split(new[] { '.' });
                string type = string.Empty;
                if (file == "DataWindow.dll")
                {
                    type = "DataWindow.dll";
                    // Its list stays empty, so the DataWindow.dll group becomes a leaf with no
                    // file children.
                    fileTypes[type] = new List<string>();
                }
                else
                {
                    // The type is the second-to-last dot segment: "orders.dw.xml" gives "dw",
                    // "readme.txt" has only two segments and gives "other", and "a.zz.x" gives
                    // "zz", which is not in TypeNames and so becomes "other".
                    if (fileNameParticles.Length > 2)
                    {
                        type = fileNameParticles[fileNameParticles.Length - 2];
                    }
                    else
                    {
                        type = "other";
                    }
                    if (!TypeNames.ContainsKey(type))
                    {
                        type = "other";
                    }

                    if (!fileTypes.Keys.Contains(type))
                    {
                        fileTypes[type] = new List<string>();
                    }
                    fileTypes[type].Add(file);
                }
            }

            // Groups are ordered by type key, not by translated label, and files within a group by
            // name; TypeNames[type] cannot miss because every type was forced to a TypeNames key
            // above.
            foreach (string type in fileTypes.Keys.OrderBy(x => x))
            {
                var treeNodeArray = fileTypes[type].OrderBy(fileName => fileName).Select(fileName => new TreeNode(fileName)).ToArray();
                var treeNode = new TreeNode(TypeNames[type], treeNodeArray);

                filesTreeView.Nodes.Add(treeNode);
                // Greyed to mark it as fixed; the BeforeCheck guard is what actually keeps it
                // checked.
                if (treeNode.Text == "DataWindow.dll")
                { treeNode.ForeColor = SystemColors.GrayText; }
            }
        }

        private void CommentTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (!Clipboard.ContainsData("Text"))
                {
                    // We only want to paste text
                    e.Handled = true;
                }
                else
                {
                    // Prevents update of the richtextbox control until the text has been 
                    // inserted at the correct position.
                    commentRichTextBox.SuspendLayout();

                    string clipboardString = (string)Clipboard.GetData("Text");
                    // The selection is replaced, so its length does not count: with MaxLength
                    // 4000, 3990 chars with 5 selected and a 20-char clipboard, kept is 3985, 20 +
                    // 3985 > 4000, so the paste is cut to 15 chars.
                    int keptLength = commentRichTextBox.Text.Length - commentRichTextBox.SelectionLength;
                    if (clipboardString.Length + keptLength > commentRichTextBox.MaxLength)
                    {
                        // Truncate the clipboard string to fit within the maximum length.
                        clipboardString = clipboardString.Substring(0, commentRichTextBox.MaxLength - keptLength);
                    }
                    else if (clipboardString.Length + keptLength == commentRichTextBox.MaxLength)
                    {
                        // The combined strings will completely fill the textbox exactly,
                        // so we don't have anything to do.
                        commentRichTextBox.ResumeLayout();
                        e.Handled = true;
                        return;
                    }

                    // Insert the text at the correct position.
                    int currentPos = commentRichTextBox.SelectionStart;
                    // Holds the text after the selection, which is re-appended after the pasted
                    // string.
                    string before = commentRichTextBox.Text.Substring(currentPos + commentRichTextBox.SelectionLength);
                    // Text is rebuilt as prefix + pasted + tail: "abcdef" with "cd" selected
                    // (start 2, length 2) and "XY" pasted gives tail "ef", result "abXYef", and
                    // caret 6 − 2 = 4, right after "XY".
                    commentRichTextBox.Text = commentRichTextBox.Text.Substring(0, currentPos);
                    commentRichTextBox.Text += clipboardString + before;
                    commentRichTextBox.SelectionStart = commentRichTextBox.TextLength - before.Length;

                    // Allow update of the richtextbox control again.
                    commentRichTextBox.ResumeLayout();

                    e.Handled = true;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose handles the form and its
            // child controls.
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
            this.filesLabel = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.commentRichTextBox = new System.Windows.Forms.RichTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.commentLabel = new System.Windows.Forms.Label();
            this.filesTreeView = new Velneto.RISr2.DataWindow.FormDesigner.Forms.NoDoubleClickTreeView();
            this.SuspendLayout();
            // 
            // filesLabel
            // 
            this.filesLabel.AutoSize = true;
            this.filesLabel.Location = new System.Drawing.Point(12, 8);
            this.filesLabel.Name = "filesLabel";
            this.filesLabel.Size = new System.Drawing.Size(174, 13);
            this.filesLabel.TabIndex = 3;
            this.filesLabel.Text = "The following files will be submitted:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(391, 416);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // commentRichTextBox
            // 
            this.commentRichTextBox.BackColor = System.Drawing.Color.White;
            this.commentRichTextBox.Location = new System.Drawing.Point(12, 263);
            this.commentRichTextBox.MaxLength = 4000;
            this.commentRichTextBox.Name = "commentRichTextBox";
            this.commentRichTextBox.Size = new System.Drawing.Size(454, 144);
            this.commentRichTextBox.TabIndex = 1;
            this.commentRichTextBox.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(310, 416);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // commentLabel
            // 
            this.commentLabel.AutoSize = true;
            this.commentLabel.Location = new System.Drawing.Point(12, 247);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.Size = new System.Drawing.Size(59, 13);
            this.commentLabel.TabIndex = 7;
            this.commentLabel.Text = "Comments:";
            // 
            // filesTreeView
            // 
            this.filesTreeView.CheckBoxes = true;
            this.filesTreeView.Location = new System.Drawing.Point(12, 24);
            this.filesTreeView.Name = "filesTreeView";
            this.filesTreeView.Size = new System.Drawing.Size(454, 216);
            this.filesTreeView.TabIndex = 2;
            // 
            // SubmitChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 449);
            this.Controls.Add(this.commentLabel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.filesLabel);
            this.Controls.Add(this.filesTreeView);
            this.Controls.Add(this.commentRichTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubmitChanges";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Submit Changes";
            this.Load += new System.EventHandler(SubmitChanges_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
