using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ShortcutEditor;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.RISShortcuts
{
    /// <summary>
    /// One row of a shortcut group in the shortcut editor: the action, the Ctrl, Alt and Shift
    /// boxes and the key that make its shortcut, the chosen shortcut, the default shortcut and the
    /// validation error. Rows sort by the action's text.
    /// </summary>
    public class ShortcutItemControl : UserControl, IComparable
    {
        private static readonly Color msHoverColor = Color.FromArgb(232, 240, 254);
        private static readonly Color msSelectedColor = Color.FromArgb(204, 224, 252);

        /// <summary>
        /// The row under the mouse (null for none).
        /// </summary>
        public static ShortcutItemControl m_HoverShortcutRow;

        /// <summary>
        /// The row clicked last (null for none).
        /// </summary>
        public static ShortcutItemControl m_selectedShortcutRow;

        /// <summary>
        /// The key of the shortcut: a letter, digit, function or page key ("" for none).
        /// </summary>
        public ComboBox comboBoxKey;

        private Label lblAction;
        private CheckBox checkBoxCtrl;
        private CheckBox checkBoxAlt;
        private CheckBox checkBoxShift;
        private Label lblChosenKey;
        private Label lblDefault;
        private Label labelValidationError;
        private bool mBlanking;

        /// <summary>
        /// Raised when a modifier box or the key changes.
        /// </summary>
        public event EventHandler shortcutValueChanged;

        /// <summary>
        /// An empty row.
        /// </summary>
        public ShortcutItemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A row holding the shortcut of the modifiers and key.
        /// </summary>
        public ShortcutItemControl(bool ctrl, bool alt, bool shift, string key)
            : this()
        {
            checkBoxCtrl.Checked = ctrl;
            checkBoxAlt.Checked = alt;
            checkBoxShift.Checked = shift;
            comboBoxKey.Text = key;
        }

        /// <summary>
        /// The action the shortcut runs.
        /// </summary>
        public ShortcutsEnums.ShortcutAction ActionName { get; set; }

        /// <summary>
        /// The group control the row belongs to.
        /// </summary>
        public ShortcutGroupControl GroupControlParent { get; set; }

        /// <summary>The Ctrl box.</summary>
        public CheckBox CheckBoxCtrl
        {
            get { return checkBoxCtrl; }
        }

        /// <summary>The Alt box.</summary>
        public CheckBox CheckBoxAlt
        {
            get { return checkBoxAlt; }
        }

        /// <summary>The Shift box.</summary>
        public CheckBox CheckBoxShift
        {
            get { return checkBoxShift; }
        }

        /// <summary>The key list.</summary>
        public ComboBox ComboBoxKey
        {
            get { return comboBoxKey; }
        }

        /// <summary>The action's text.</summary>
        public Label LblAction
        {
            get { return lblAction; }
        }

        /// <summary>The chosen shortcut's text.</summary>
        public Label LblChosenKey
        {
            get { return lblChosenKey; }
        }

        /// <summary>The default shortcut's text, shown by Show Default Shortcuts.</summary>
        public Label LblDefault
        {
            get { return lblDefault; }
        }

        /// <summary>The validation error, shown under the row.</summary>
        public Label LabelValidationError
        {
            get { return labelValidationError; }
        }

        /// <summary>
        /// Clears the modifiers and the key, then reports the change once.
        /// </summary>
        public void DoShortcutControlBlank()
        {
            mBlanking = true;
            checkBoxCtrl.Checked = false;
            checkBoxAlt.Checked = false;
            checkBoxShift.Checked = false;
            comboBoxKey.SelectedIndex = 0;
            mBlanking = false;
            shortcut_ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Takes the highlight off the row under the mouse, unless it is the selected row.
        /// </summary>
        public static void RemoveHoverRow()
        {
            if (m_HoverShortcutRow != null && m_HoverShortcutRow != m_selectedShortcutRow)
            {
                m_HoverShortcutRow.BackColor = Color.Transparent;
            }
            m_HoverShortcutRow = null;
        }

        /// <summary>
        /// Takes the highlight off the selected row.
        /// </summary>
        public static void RemoveSelectedRow()
        {
            if (m_selectedShortcutRow != null)
            {
                m_selectedShortcutRow.BackColor = Color.Transparent;
            }
            m_selectedShortcutRow = null;
        }

        /// <summary>
        /// The shortcut as text, "Ctrl+Alt+Shift+Key"; empty when there is none.
        /// </summary>
        public override string ToString()
        {
            if (!checkBoxCtrl.Checked && !checkBoxAlt.Checked && !checkBoxShift.Checked && comboBoxKey.Text.Length == 0)
            {
                return string.Empty;
            }
            return ShortcutHelper.getInstance().Format(checkBoxCtrl.Checked, checkBoxAlt.Checked, checkBoxShift.Checked, comboBoxKey.Text);
        }

        /// <summary>
        /// Orders rows by the action's text.
        /// </summary>
        public int CompareTo(object obj)
        {
            ShortcutItemControl other = obj as ShortcutItemControl;
            return other == null ? 1 : string.Compare(lblAction.Text, other.lblAction.Text, StringComparison.CurrentCulture);
        }

        private void shortcut_ValueChanged(object sender, EventArgs e)
        {
            if (!mBlanking && shortcutValueChanged != null)
            {
                shortcutValueChanged(this, EventArgs.Empty);
            }
        }

        private void row_MouseEnter(object sender, EventArgs e)
        {
            if (m_HoverShortcutRow != this)
            {
                RemoveHoverRow();
                m_HoverShortcutRow = this;
                if (this != m_selectedShortcutRow)
                {
                    BackColor = msHoverColor;
                }
            }
        }

        private void row_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_selectedShortcutRow != this)
            {
                RemoveSelectedRow();
                m_selectedShortcutRow = this;
                BackColor = msSelectedColor;
            }
        }

        private void InitializeComponent()
        {
            lblAction = new Label();
            checkBoxCtrl = new CheckBox();
            checkBoxAlt = new CheckBox();
            checkBoxShift = new CheckBox();
            comboBoxKey = new ComboBox();
            lblChosenKey = new Label();
            lblDefault = new Label();
            labelValidationError = new Label();
            SuspendLayout();

            lblAction.AutoEllipsis = true;
            lblAction.Location = new Point(3, 4);
            lblAction.Name = "lblAction";
            lblAction.Size = new Size(200, 17);

            checkBoxCtrl.Location = new Point(206, 2);
            checkBoxCtrl.Name = "checkBoxCtrl";
            checkBoxCtrl.Size = new Size(46, 20);
            checkBoxCtrl.Text = GUIIntercept.ApplyTranslation("Ctrl", true);

            checkBoxAlt.Location = new Point(252, 2);
            checkBoxAlt.Name = "checkBoxAlt";
            checkBoxAlt.Size = new Size(42, 20);
            checkBoxAlt.Text = GUIIntercept.ApplyTranslation("Alt", true);

            checkBoxShift.Location = new Point(294, 2);
            checkBoxShift.Name = "checkBoxShift";
            checkBoxShift.Size = new Size(52, 20);
            checkBoxShift.Text = GUIIntercept.ApplyTranslation("Shift", true);

            comboBoxKey.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxKey.Items.Add(string.Empty);
            comboBoxKey.Items.AddRange(Enumerable.Range('A', 26).Select(c => ((char)c).ToString())
                .Concat(Enumerable.Range(0, 10).Select(d => d.ToString()))
                .Concat(Enumerable.Range(1, 12).Select(f => "F" + f))
                .Concat(new string[] { "Page Up", "Page Down", "Home", "End", "Insert", "Delete", "*", "/", "-", "+" }).ToArray<object>());
            comboBoxKey.Location = new Point(348, 1);
            comboBoxKey.Name = "comboBoxKey";
            comboBoxKey.Size = new Size(80, 21);

            lblChosenKey.Location = new Point(436, 4);
            lblChosenKey.Name = "lblChosenKey";
            lblChosenKey.Size = new Size(132, 17);

            lblDefault.ForeColor = SystemColors.ControlDark;
            lblDefault.Location = new Point(572, 4);
            lblDefault.Name = "lblDefault";
            lblDefault.Size = new Size(130, 17);
            lblDefault.Visible = false;

            labelValidationError.ForeColor = Color.Red;
            labelValidationError.Location = new Point(206, 24);
            labelValidationError.Name = "labelValidationError";
            labelValidationError.Size = new Size(496, 17);
            labelValidationError.Visible = false;

            checkBoxCtrl.CheckedChanged += new EventHandler(shortcut_ValueChanged);
            checkBoxAlt.CheckedChanged += new EventHandler(shortcut_ValueChanged);
            checkBoxShift.CheckedChanged += new EventHandler(shortcut_ValueChanged);
            comboBoxKey.SelectedIndexChanged += new EventHandler(shortcut_ValueChanged);
            foreach (Control c in new Control[] { this, lblAction, lblChosenKey, lblDefault })
            {
                c.MouseEnter += new EventHandler(row_MouseEnter);
                c.MouseDown += new MouseEventHandler(row_MouseDown);
            }

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.AddRange(new Control[] { lblAction, checkBoxCtrl, checkBoxAlt, checkBoxShift, comboBoxKey, lblChosenKey, lblDefault, labelValidationError });
            Margin = new Padding(0);
            MinimumSize = new Size(705, 24);
            Name = "ShortcutItemControl";
            ResumeLayout(false);
        }
    }
}
