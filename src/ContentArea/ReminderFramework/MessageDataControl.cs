/*
 * Edits one reminder message for the delivery method held in DeliveyMethod: a title, a content box
 * and, for Broadcast only, a sender, priority, popup flag and expiry period. Load reads the
 * delivery method to drop the panels that method does not use, so the property must be set before
 * the control is loaded. Typing "{" or clicking an Insert data field link lets the user insert a
 * field name in braces into the text box held in m_currentTextBox, the one most recently clicked
 * or typed in. Edits set HasChanges and raise messageDataChanged. The header icon shows whether
 * the data is complete or holds "{***}" placeholders. getMsgXML and LoadMessageFields move the
 * values out as XML and back in from a dictionary.
 */
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.Lib.ReminderFramework;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static Velneto.RISr2.Lib.ReminderFramework.ReminderEnums;
using Infragistics.Win.Misc;
using ListItem = System.Web.UI.WebControls.ListItem;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReminderFramework
{
    public partial class MessageDataControl : UserControl
    {
        #region Members

        /// <summary>
        /// Header image the designer assigned, captured in the constructor; RemoveVImage puts it
        /// back to clear the check or X icon.
        /// </summary>
        private Image transparentImage;
        /// <summary>
        /// Decides which panels Load keeps and which fields are required, checked, loaded and
        /// serialized.
        /// </summary>
        private ReminderEnums.ReminderDeliveryMethod m_deliveyMethod;
        /// <summary>
        /// Target of data-field insertion. Mouse clicks, key presses and the insert links set it,
        /// so it stays null until the user first touches one of the two text boxes or links.
        /// </summary>
        private TextBoxBase m_currentTextBox = null;
        /// <summary>
        /// Set only by control_Changed while the editor is in Edit or New mode, and reset by
        /// clearControls; IsOneOfTheFieldsFull reads it.
        /// </summary>
        private bool hasChanges = false;
        /// <summary>
        /// Format for the title counter; {0} receives text such as "15/200".
        /// </summary>
        private string TitleLabel = GUIIntercept.ApplyTranslation("Title {0}");
        private string TitleContainsInvalidDataFieldsErrMsg = GUIIntercept.ApplyTranslation("The title contains data fields that do not exist in the current database view.");
        private string ContentContainsInvalidDataFieldsErrMsg = GUIIntercept.ApplyTranslation("The content contains data fields that do not exist in the current database view.");
        /// <summary>
        /// {0} receives the list of rejected signs; the same pattern is used for the content
        /// message below.
        /// </summary>
        private string InvalidSignsTitleBroadcastMessageErrMsg = GUIIntercept.ApplyTranslation("Invalid signs were entered to the message title ({0}). These signs will be automatically removed before sending.");
        private string InvalidSignsContentBroadcastMessageErrMsg = GUIIntercept.ApplyTranslation("Invalid signs were entered to the message content ({0}). These signs will be automatically removed before sending.");
        /// <summary>
        /// The Days and Hours strings are both the combo items and the values GetExpiryDays and
        /// SetExpiryDays compare against, so the comparisons match the items in every language.
        /// </summary>
        private string ExpiryHours = GUIIntercept.ApplyTranslation("Hours");
        private string ExpiryDays = GUIIntercept.ApplyTranslation("Days");

        #endregion

        #region Properties + Events

        public delegate void MessageDataEvent(object sender, EventArgs e);

        /// <summary>
        /// Raised by control_Changed after HasChanges has been set.
        /// </summary>
        [Browsable(true)]
        public event MessageDataEvent messageDataChanged;

        /// <summary>
        /// Raised by SetImageView, with null event args, each time it finds the message complete.
        /// </summary>
        [Browsable(true)]
        public event MessageDataEvent messageDataFilled;

        /// <summary>
        /// Must be assigned before Load runs; changing it later does not rebuild the layout.
        /// </summary>
        [Browsable(true)]
        public ReminderEnums.ReminderDeliveryMethod DeliveyMethod
        {
            get { return m_deliveyMethod; }
            set { m_deliveyMethod = value; }
        }

        public bool HasChanges
        {
            get { return hasChanges; }
            set { hasChanges = value; }
        }
        #endregion

        #region Close Implementation

        public MessageDataControl()
        {
            InitializeComponent();
            // Captured right after InitializeComponent, before addVimage or addXimage can replace
            // the header image.
            transparentImage = ultraExpandableGroupBox.HeaderAppearance.Image as Image;
        }

        private void MessageDataControl_Load(object sender, EventArgs e)
        {
            // The group header shows the translated display name of the delivery method.
            ultraExpandableGroupBox.Text = GUIIntercept.ApplyTranslation(m_deliveyMethod.DisplayName());
            if (m_deliveyMethod != ReminderDeliveryMethod.Broadcast)
            {
                // Non-broadcast messages lose the broadcast options group; e-mail messages also
                // lose the title panel, and the content panel moves into the title panel's old
                // place.
                ultraExpandableGroupBoxPanel.Controls.Remove(ultraGrpBroadcast);
                if (m_deliveyMethod == ReminderDeliveryMethod.EmailMessage)
                {
                    ultraExpandableGroupBoxPanel.Controls.Remove(panelTitle);
                    panelContent.Location = new Point(panelTitle.Location.X, panelTitle.Location.Y);
                }
                // The same height is subtracted whether or not the title panel was removed. With
                // the designer sizes this is 436 − 209 − 43 = 184.
                ultraExpandableGroupBox.Size = new Size(ultraExpandableGroupBox.Size.Width, ultraExpandableGroupBox.Size.Height - ultraGrpBroadcast.Size.Height - panelTitle.Height);
            }
            else
            {
                // Broadcast defaults: Normal priority, expiry numbers "1" to "99", and the Days
                // and Hours units. The expiry row stays hidden until its checkbox is ticked.
                radioButtonNormal.Checked = true;
                // The combo shows each ListItem by its text, so cmboExpiryNumber.Text reads back
                // as the plain number.
                cmboExpiryNumber.Items.AddRange(Enumerable.Range(1, 99).Select(x => new ListItem(x.ToString())).ToArray());
                cmboExpiryType.Items.Add(ExpiryDays);
                cmboExpiryType.Items.Add(ExpiryHours);
                flpExpiryDays.Visible = false;
            }
            // The group starts collapsed, with no status icon.
            ultraExpandableGroupBox.Expanded = false;
            RemoveVImage();
            // The change handlers are attached only after the defaults above are set, so Load's
            // own changes do not set HasChanges or raise messageDataChanged.
            rchTxtBoxContent.TextChanged += new System.EventHandler(control_Changed);
            txtBoxTitle.TextChanged += new System.EventHandler(control_Changed);
            txtBoxTitle.TextChanged += new System.EventHandler(titleText_Changed);
            txtSearchSender.TextChanged += new System.EventHandler(control_Changed);
            cbxEpiryDays.CheckStateChanged += new System.EventHandler(control_Changed);
            cmboExpiryNumber.SelectedIndexChanged += new System.EventHandler(control_Changed);
            cmboExpiryType.SelectedIndexChanged += new System.EventHandler(control_Changed);
            radioButtonNormal.CheckedChanged += new System.EventHandler(control_Changed);
            radioButtonHight.CheckedChanged += new System.EventHandler(control_Changed);
            cbxPopUp.CheckedChanged += new System.EventHandler(control_Changed);
            // Initial counter "Title 0/200"; 200 matches the title box's MaxLength.
            lblTitle.Text = string.Format(TitleLabel, "0/200");
        }
        #endregion

        #region Event Handlers
        private void titleText_Changed(object sender, EventArgs e)
        {
            // Recounts on every title change, e.g. 15 characters give "Title 15/200".
            lblTitle.Text = string.Format(TitleLabel, string.Format("{0}/200", txtBoxTitle.Text.Count().ToString()));
        }

        private void control_Changed(object sender, EventArgs e)
        {
            // Changes count only in Edit or New mode, so filling the fields while viewing leaves
            // HasChanges false.
            if (RemindersContentArea.ReminderEditorMode == RemindersContentArea.EditorMode.Edit || RemindersContentArea.ReminderEditorMode == RemindersContentArea.EditorMode.New)
            {
                HasChanges = true;
                if (messageDataChanged != null)
                    messageDataChanged(this, e);
            }
            
        }

        //This function is called to check if one of the fields is full
        public bool IsOneOfTheFieldsFull()
        {
            // Returns false only when nothing has changed and every required box is empty. The
            // title is ignored for e-mail and the sender for anything but Broadcast. For example,
            // an untouched e-mail message with empty content gives false, even if a title was
            // loaded.
            if (HasChanges == false && String.IsNullOrEmpty(rchTxtBoxContent.Text) && (String.IsNullOrEmpty(txtBoxTitle.Text) || m_deliveyMethod == ReminderDeliveryMethod.EmailMessage) &&
               (String.IsNullOrEmpty(txtSearchSender.Text) || m_deliveyMethod != ReminderDeliveryMethod.Broadcast))
                return false;
            return true;
        }

        private void ultraExpandableGroupBox_ExpandedStateChanged(object sender, EventArgs e)
        {
            // Expanded, the group sizes itself to its contents. Collapsed, AutoSize is turned off
            // so that it keeps its header-only size.
            if (ultraExpandableGroupBox.Expanded == true)
            {
                ultraExpandableGroupBox.AutoSize = true;
            }
            else
            {
                ultraExpandableGroupBox.AutoSize = false;
            }
        }

        //This function is called when you press an Insert data field link, and inserts the field chosen in the Insert Data Field window
        private void linkLblInsertField_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link that was clicked picks the target box. If the sender is neither link, the
            // previous target stays.
            if (sender == linkLblInsertFieldTitle)
            {
                m_currentTextBox = txtBoxTitle;
            }
            else if (sender == linkLblInsertFieldContent)
            {
                m_currentTextBox = rchTxtBoxContent;
            }
            // The modal dialog returns its choice through the static
            // InsertDataFieldForm.selectedField, which is read after ShowDialog returns.
            InsertDataFieldForm insertDataFieldForm = new InsertDataFieldForm();
            insertDataFieldForm.ShowDialog();
            String selectedField = InsertDataFieldForm.selectedField;
            Logger.Debug("linkLblInsertField_LinkClicked: The field that have been chose is" + selectedField);

            // A null or empty choice inserts nothing and leaves focus where it is.
            if (selectedField != null && selectedField != "")
            {
                insertFieldToTextBox(selectedField);

                m_currentTextBox.Focus();
            }
        }


        private void txtBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the title TextBox and the content RichTextBox are wired to this handler.
            m_currentTextBox = ((TextBoxBase)sender);
        }

        //This function is called when you press in the content message data or the title message data text box
        private void TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A TextBox sender is taken to be the title and a RichTextBox the content; each has
            // its own combo, label and error provider.
            Logger.Debug("TxtBox_KeyPress start");
            ComboBox cmboDataFieldsHelper = null;
            Label labelHelper = null;
            ErrorProvider errorProviderHelper = null;
            m_currentTextBox = ((TextBoxBase)sender);
            if (m_currentTextBox is TextBox)
            {
                cmboDataFieldsHelper = cmboDataFieldsTitle;
                labelHelper = lblTitle;
                errorProviderHelper = errorProvider;
            }
            else if (m_currentTextBox is RichTextBox)
            {
                cmboDataFieldsHelper = cmboDataFieldsContent;
                labelHelper = lblContent;
                errorProviderHelper = errorProvider2;
            }
            // "{" is swallowed and opens the field list, because insertFieldToTextBox adds both
            // braces itself. Any other key hides the list.
            if (e.KeyChar == Convert.ToChar("{"))
            {
                ShowComboDataFields(cmboDataFieldsHelper);
                e.Handled = true;
            }
            else cmboDataFieldsHelper.Visible = false;
            // Runs on every key press; clears the data-field error once no "{***}" remains.
            RemoveDBViewErrors(labelHelper, errorProviderHelper, m_currentTextBox);
            Logger.Debug("TxtBox_KeyPress end");
        }

        //This function is called to show the combo box with the field names in the current text box
        private void ShowComboDataFields(ComboBox cmboDataFields)
        {
            // Places the combo at the caret, in the coordinates of the parent panel the combo
            // shares with the text box.
            m_currentTextBox.Focus();
            m_currentTextBox.ScrollToCaret();
            using (Graphics g = Graphics.FromHwnd(m_currentTextBox.Handle))
            {
                // Measures from the character just before the caret. When the caret is at 0 or 1,
                // character 0 is used without adding its width.
                int cursorIndex = m_currentTextBox.SelectionStart > 0 ? m_currentTextBox.SelectionStart - 1 : 0;
                Point currentPoint = m_currentTextBox.GetPositionFromCharIndex(cursorIndex);
                if (cursorIndex != 0)
                {
                    string currentCharacter = m_currentTextBox.Text.Substring(cursorIndex, 1);
                    SizeF currentCharacterSize = g.MeasureString(currentCharacter, m_currentTextBox.Font);
                    // After a newline the point moves to the left margin of the next line;
                    // otherwise it moves one character width right, past the character.
                    if (currentCharacter == "\n")
                    {
                        currentPoint.X = m_currentTextBox.GetPositionFromCharIndex(0).X;
                        currentPoint.Y += (int)currentCharacterSize.Height;
                    }
                    else
                    {
                        currentPoint.X += (int)currentCharacterSize.Width;
                    }
                }
                // Converts from text-box coordinates to panel coordinates by adding the box's
                // location.
                currentPoint.X += m_currentTextBox.Location.X;
                currentPoint.Y += m_currentTextBox.Location.Y;

                // Clamps the combo inside the box's right edge. For the title box (x 6, width 325)
                // with the combo at width 158, a caret at panel x 256 gives 256 + 158 = 414 > 331,
                // so x becomes 331 − 158 = 173.
                if (currentPoint.X + cmboDataFields.Size.Width > m_currentTextBox.Location.X + m_currentTextBox.Size.Width)
                {
                    currentPoint.X = m_currentTextBox.Location.X + m_currentTextBox.Size.Width - cmboDataFields.Size.Width;
                }
                // Clamps against the bottom edge with one pixel of slack. For the title box (y 17,
                // height 20) and a combo of height 21, a point at y 18 gives 39 > 38, so y becomes
                // 16.
                if (currentPoint.Y + cmboDataFields.Size.Height > (m_currentTextBox.Location.Y + m_currentTextBox.Size.Height + 1))
                {
                    currentPoint.Y = m_currentTextBox.Location.Y + m_currentTextBox.Size.Height - cmboDataFields.Size.Height;
                    m_currentTextBox.ScrollToCaret();
                }
                cmboDataFields.Location = currentPoint;
                cmboDataFields.Visible = true;
                // Focus moves to the combo so the key handlers below receive Enter, Escape and the
                // arrow keys; showing the combo makes VisibleChanged fill it.
                cmboDataFields.Focus();
            }
        }


        //This function is called when you press on the comboboxDataField
        private void cmboDataFields_KeyPress(object sender, KeyPressEventArgs e)
        {
            ComboBox cmboDataField = sender as ComboBox;
            // Enter inserts the highlighted field and gives focus back to the text box.
            if (e.KeyChar == '\r')
            {
                insertFieldToTextBox(cmboDataField.Text);
                cmboDataField.Visible = false;
                m_currentTextBox.Focus();
            }
        }

        //This function is called when you press Keys on the combo box
        private void cmboDataFields_KeyDown(object sender, KeyEventArgs e)
        {
            ComboBox cmboDataField = sender as ComboBox;
            // Escape closes the list without inserting anything.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                m_currentTextBox.ScrollToCaret();
                cmboDataField.Visible = false;
                m_currentTextBox.Focus();
            }
            // The arrows step SelectedIndex in code and suppress the default handling. Setting
            // SelectedIndex in code does not raise SelectionChangeCommitted, so the highlight
            // moves without inserting anything until Enter is pressed or an item is clicked.
            if (e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (cmboDataField.SelectedIndex < cmboDataField.Items.Count - 1)
                    cmboDataField.SelectedIndex++;
            }
            if (e.KeyCode == Keys.Up)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (cmboDataField.SelectedIndex > 0)
                    cmboDataField.SelectedIndex--;
            }
        }

        //This function is called when the selection of the combo box is changed
        private void cmboDataFields_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A pick made by the user inserts the field at once and closes the list.
            ComboBox cmboDataField = sender as ComboBox;
            insertFieldToTextBox(cmboDataField.Text);
            cmboDataField.Visible = false;
            m_currentTextBox.Focus();
        }

        //This function is called when the visiablity of the combo box is changed
        private void cmboDataFields_VisibleChanged(object sender, EventArgs e)
        {
            ComboBox cmboDataField = sender as ComboBox;
            if (cmboDataField.Visible == true)
            {
                // Refilled each time it appears, from RemindersContentArea.viewDataFields, so the
                // list follows the current view. The first item is preselected so Enter works
                // right away.
                cmboDataField.Items.Clear();
                cmboDataField.Items.AddRange(RemindersContentArea.viewDataFields.ToArray());
                if (cmboDataField.Items.Count > 0)
                {
                    cmboDataField.SelectedIndex = 0;
                }

            }
        }

        //This function is called when the combo box loses focus
        private void cmboDataFields_LostFocus(object sender, EventArgs e)
        {
            // Clicking elsewhere dismisses the list.
            ComboBox cmboDataField = sender as ComboBox;
            if (cmboDataField.Visible == true)
            {
                cmboDataField.Visible = false;
            }
        }

        #endregion

        #region Private

        /// This function inserts a data field to the current textbox
        private void insertFieldToTextBox(string dataField)
        {
            // The title is capped at 200 characters and the content has no cap. A trailing space
            // is added only if the title stays under 200 with the braces. For example: at length
            // 190, "{Name} " makes 197; at 194, "{Name}" fits exactly at 200 without the space; at
            // 195 the insert is refused. The check uses the whole current length, including any
            // selected text that would be replaced.
            string preDefField = "{" + dataField + "}";
            if (m_currentTextBox == rchTxtBoxContent || (m_currentTextBox.Text.Length + preDefField.Length < 200))
            {
                preDefField = preDefField + " ";
            }
            if (m_currentTextBox == rchTxtBoxContent || (!(m_currentTextBox.Text.Length + preDefField.Length > 200)))
            {
                int currentPlace = m_currentTextBox.SelectionStart;
                // Sets the selection colour to black first, so that a field inserted next to a red
                // "{***}" is not typed in red, then reselects the same range.
                if(m_currentTextBox is RichTextBox)
                {
                   int selectedLength = (m_currentTextBox as RichTextBox).SelectionLength;
                    (m_currentTextBox as RichTextBox).SelectionColor = System.Drawing.Color.Black;
                    m_currentTextBox.Select(currentPlace, selectedLength);
                }
                // Replaces the selection and puts the caret just after the inserted text.
                m_currentTextBox.SelectedText = preDefField;
                m_currentTextBox.SelectionStart = currentPlace + preDefField.Length;
                m_currentTextBox.ScrollToCaret();
            }
            else
            {
                MessageBoxCS.Show("You cannot insert this data field because the total number of characters in the title will exceed 200.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Colours every occurrence of word, then restores the caret with an empty selection and
        /// black as the typing colour. Returns at once on an empty word.
        /// </summary>
        private void HighlightText(RichTextBox myRtb, string word, System.Drawing.Color color)
        {
            if (word == string.Empty)
                return;

            int s_start = myRtb.SelectionStart, startIndex = 0, index;

            while ((index = myRtb.Text.IndexOf(word, startIndex)) != -1)
            {
                myRtb.Select(index, word.Length);
                // rchTxtBoxContent_TextChanged is detached while colouring, because it turns the
                // character before the caret black and would undo the highlight.
                rchTxtBoxContent.TextChanged -= new System.EventHandler(rchTxtBoxContent_TextChanged);
                myRtb.SelectionColor = color;
                rchTxtBoxContent.TextChanged += new System.EventHandler(rchTxtBoxContent_TextChanged);
                // Searching resumes after the match, so overlapping occurrences are not coloured
                // twice.
                startIndex = index + word.Length;
            }

            myRtb.SelectionStart = s_start;
            myRtb.SelectionLength = 0;
            myRtb.SelectionColor = System.Drawing.Color.Black;
        }

        #endregion

        #region Public
        /// This function replaces an old data field with the text {***} in the text box
        public void ReplaceOldDataField(string oldDataField)
        {
            // Every occurrence of the field, in either box, becomes "{***}". The Text is set
            // before the error, so the TextChanged check in RemoveDBViewErrors still sees the
            // placeholder and keeps the red label and error. SetImageView then shows the X icon,
            // because "{***}" makes the data incomplete.
            if (txtBoxTitle.Text.Contains(oldDataField))
            {
                txtBoxTitle.Text = txtBoxTitle.Text.Replace(oldDataField, "{***}");
                lblTitle.ForeColor = Color.Red;
                errorProvider.SetError(txtBoxTitle, TitleContainsInvalidDataFieldsErrMsg);
            }
            if (rchTxtBoxContent.Text.Contains(oldDataField))
            {
                // Setting Text resets the box's colours, so the placeholders are highlighted
                // afterwards.
                rchTxtBoxContent.Text = rchTxtBoxContent.Text.Replace(oldDataField, "{***}");
                lblContent.ForeColor = Color.Red;
                HighlightText(rchTxtBoxContent, "{***}", System.Drawing.Color.Red);
                errorProvider2.SetError(rchTxtBoxContent, ContentContainsInvalidDataFieldsErrMsg);
            }
            SetImageView();
        }

        //This function is called to remove DB view errors from the message data control
        private void RemoveDBViewErrors(Label label, ErrorProvider errorProvider, TextBoxBase txtBox)
        {
            // The label and error are cleared only once no "{***}" is left in that box; the header
            // icon is then recomputed.
            if (!txtBox.Text.Contains("{***}"))
            {
                label.ForeColor = Color.Black;
                errorProvider.SetError(txtBox, string.Empty);
                SetImageView();
            }
        }

        #endregion

        #region Private

        //This function is called when the text in the title textbox is changed to check if there is an error
        private void txtBoxTitle_TextChanged(object sender, EventArgs e)
        {
            // The data-field error is attached to the text box and the broadcast sign warning to
            // the label, so both can show at once through the same provider.
            RemoveDBViewErrors(lblTitle, errorProvider, txtBoxTitle);
            if (m_deliveyMethod == ReminderDeliveryMethod.Broadcast)
            {
                //check if there are unauthorized signs in the title (<,>,&)
                if (Regex.Match(txtBoxTitle.Text, "<+|>+|&+").Length > 0)
                    errorProvider.SetError(lblTitle, string.Format(InvalidSignsTitleBroadcastMessageErrMsg, "<,>,&&"));
                else
                    errorProvider.SetError(lblTitle, string.Empty);
            }
        }

        //This function is called when the content of the text box richTxtBoxContent is changed to check if there is an error
        private void rchTxtBoxContent_TextChanged(object sender, EventArgs e)
        {
            // Outside View mode, the character just before the caret is recoloured black and the
            // caret restored, so typed text does not inherit red from a highlighted placeholder.
            RemoveDBViewErrors(lblContent, errorProvider2, rchTxtBoxContent);
            if (rchTxtBoxContent != null && RemindersContentArea.ReminderEditorMode != RemindersContentArea.EditorMode.View)
            {
                int cursor = rchTxtBoxContent.SelectionStart > 0 ? rchTxtBoxContent.SelectionStart - 1 : 0;
                int curserIndex = rchTxtBoxContent.SelectionStart;
                rchTxtBoxContent.Select(cursor, 1);
                rchTxtBoxContent.SelectionColor = System.Drawing.Color.Black;
                rchTxtBoxContent.Select(0, 0);
                rchTxtBoxContent.SelectionLength = 0;
                rchTxtBoxContent.SelectionStart = curserIndex;
            }

            // The broadcast content warning goes on lblContent through errorProvider, not
            // errorProvider2, which holds the content's data-field error.
            if (m_deliveyMethod == ReminderDeliveryMethod.Broadcast)
            {
                //check if there are unauthorized signs in the content (<,>,&)
                if (Regex.Match(rchTxtBoxContent.Text, "<+|>+|&+").Length > 0)
                    errorProvider.SetError(lblContent, string.Format(InvalidSignsContentBroadcastMessageErrMsg, "<,>,&&"));
                else
                    errorProvider.SetError(lblContent, string.Empty);
            }
        }

        #endregion

        #region Broadcast Message
        //This function is called when the the checkbox of the effecetive days is changed
        private void cbxEpiryDays_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking hides the row and clears both combos, so GetExpiryDays then returns "".
            if (cbxEpiryDays.Checked)
            {
                flpExpiryDays.Visible = true;
            }
            else
            {
                flpExpiryDays.Visible = false;
                cmboExpiryNumber.SelectedIndex = -1;
                cmboExpiryType.SelectedIndex = -1;
            }
        }

        //This function returns the number of days out of the combo boxes of days and hours, or an empty string when no expiry was chosen
        public string GetExpiryDays()
        {
            // Days returns the number text as it is; Hours returns it converted to days, e.g. 12
            // hours gives "0.5" and 36 gives "1.5". With no unit chosen, or Hours with no number,
            // the result is "".
            if (cmboExpiryType.Text == ExpiryDays)
            {
                return cmboExpiryNumber.Text;
            }
            else if (cmboExpiryType.Text == ExpiryHours && !string.IsNullOrEmpty(cmboExpiryNumber.Text))
            {
                return Convert.ToString(TimeSpan.FromHours(Convert.ToDouble(cmboExpiryNumber.Text)).TotalDays);
            }
            return "";
        }

        //This function gets the number of expiry days, calculate it to days and hours and set the combo boxes
        public void SetExpiryDays(string expiryDays)
        {
            // A whole number is shown as days and a fraction as hours, e.g. "2" gives Days 2 and
            // "0.5" gives Hours 12. An empty value changes nothing.
            if (!string.IsNullOrEmpty(expiryDays))
            {
                cbxEpiryDays.Checked = true;
                if (Convert.ToDouble(expiryDays) % 1 == 0)
                {
                    cmboExpiryType.Text = ExpiryDays;
                    cmboExpiryNumber.Text = expiryDays;
                }
                else
                {
                    cmboExpiryType.Text = ExpiryHours;
                    TimeSpan ts = TimeSpan.FromDays(Convert.ToDouble(expiryDays));
                    cmboExpiryNumber.Text = Convert.ToString(ts.TotalHours);
                }
            }
        }
        #endregion

        #region Common

        /// This function returns whether the only message controller has filled all it's fields
        public bool isMessageDataFilled()
        {
            // Content is always required, the title for every method except e-mail, and the sender
            // only for Broadcast; any "{***}" makes the data incomplete.
            Logger.Debug("isMessageDataFilled start");

            bool result = !string.IsNullOrEmpty(rchTxtBoxContent.Text);
            if (m_deliveyMethod != ReminderDeliveryMethod.EmailMessage)
            {
                result &= !string.IsNullOrEmpty(txtBoxTitle.Text);
                if (m_deliveyMethod == ReminderDeliveryMethod.Broadcast)
                {
                    result &= !string.IsNullOrEmpty(txtSearchSender.Text);
                }
            }
            result &= !isMessagesContainsInvalidDataFields();
            Logger.Debug(string.Format("isMessageDataFilled end with the result: {0} in the message data of: {1}",result,m_deliveyMethod.DisplayName()));
            return result;
        }

        /// This function checks if there is a data field in the wrong format {***}
        public bool isMessagesContainsInvalidDataFields()
        {
            // True if either box still holds a "{***}" placeholder.
            if ((!(String.IsNullOrEmpty(rchTxtBoxContent.Text)) && rchTxtBoxContent.Text.Contains("{***}")) ||
                (!(String.IsNullOrEmpty(txtBoxTitle.Text))) && txtBoxTitle.Text.Contains("{***}"))
            {
                return true;
            }
            return false;
        }

        /// This function sets the image of the view of the message depneds on errors in the message data
        private void SetImageView()
        {
            // Three states: complete raises messageDataFilled and shows the green check; a
            // placeholder shows the X; otherwise the icon is cleared.
            if (isMessageDataFilled())
            {
                if (messageDataFilled != null)
                    messageDataFilled(this,null);
                addVimage();
            }
            else if (isMessagesContainsInvalidDataFields())
            {
                addXimage();
            }
            else
            {
                RemoveVImage();
            }
        }

        /// This function adds an X image in the view of the message data, when there is an error in the message data
        private void addXimage()
        {
            // X icon, used while a "{***}" placeholder remains.
            this.ultraExpandableGroupBox.HeaderAppearance.Image = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.GroupIconNotDefined;
        }

        /// This function removes the V image in the view of the message data, when the message data have all correct data
        private void RemoveVImage()
        {
            Logger.Debug(string.Format("Remove V Image from: {0} message control", m_deliveyMethod.DisplayName()));
            // Restores the image captured in the constructor.
            this.ultraExpandableGroupBox.HeaderAppearance.Image = transparentImage;
        }

        /// This function adds a V image in the view of the message data, when the message data have all correct data
        private void addVimage()
        {
            Logger.Debug(string.Format("Add V Image from: {0} message control", m_deliveyMethod.DisplayName()));
            // Green check, shown while the data is complete.
            this.ultraExpandableGroupBox.HeaderAppearance.Image = Properties.Resources.GreenCheck;
        }

        /// This function is called when the control loses focus
        private void control_LostFocus(object sender, EventArgs e)
        {
            // The designer wires this handler only to the title, content and sender boxes; the
            // check keeps the icon refresh to those three.
            if (sender == txtBoxTitle || sender == rchTxtBoxContent || sender == txtSearchSender)
                SetImageView();
        }

        /// This function returns the message data controller's data in XML format
        public string getMsgXML()
        {
            Logger.Debug(string.Format("getMsgXML from the message data control of: {0}", m_deliveyMethod.DisplayName()));
            // Returns an empty string when the data is incomplete; otherwise fills a dictionary
            // keyed by ReminderMessageFields names and passes it to ReminderHelper with a newline
            // appended.
            if (isMessageDataFilled())
            {
                Dictionary<string, string> msgControlValues = new Dictionary<string, string>();
                msgControlValues[ReminderMessageFields.Content.ToString()] = rchTxtBoxContent.Text;
                if (m_deliveyMethod != ReminderDeliveryMethod.EmailMessage)
                {
                    msgControlValues[ReminderMessageFields.Title.ToString()] = txtBoxTitle.Text;
                    // Broadcast overwrites the raw title and content with copies stripped of "<",
                    // ">" and "&" and trimmed at the ends, e.g. "Hi <b> & bye" becomes "Hi b
                    // bye". Priority is "0" for Normal and "1" for High; popup is "Y" or "N".
                    if (m_deliveyMethod == ReminderDeliveryMethod.Broadcast)
                    {
                        //Remove these chars before sending
                        string cleantxtBoxTitle = Regex.Replace(txtBoxTitle.Text, "<+|>+|&+", "").Trim();
                        string cleanrchTxtBoxContent = Regex.Replace(rchTxtBoxContent.Text, "<+|>+|&+", "").Trim();
                        msgControlValues[ReminderMessageFields.Title.ToString()] = cleantxtBoxTitle;
                        msgControlValues[ReminderMessageFields.Content.ToString()] = cleanrchTxtBoxContent;
                        msgControlValues[ReminderMessageFields.SenderPersonKey.ToString()] = this.txtSearchSender.SelectedKey.ToString();
                        msgControlValues[ReminderMessageFields.Priority.ToString()] = radioButtonNormal.Checked == true ? "0" : "1";
                        msgControlValues[ReminderMessageFields.PopupMessage.ToString()] = cbxPopUp.Checked == true ? "Y" : "N";
                        msgControlValues[ReminderMessageFields.ExpiryDays.ToString()] = GetExpiryDays();
                    }
                }
                return ReminderHelper.BuildXMLMsgDataByDeliveryMethod(m_deliveyMethod, msgControlValues) + "\n";
            }
            Logger.Debug(string.Format("getMsgXML end. There is no XML message data for: {0}", m_deliveyMethod.DisplayName()));
            return string.Empty;
            
        }

        //This function returns a list of all the controllers on the screen
        private Control[] getViewControlsList()
        {
            // Controls switched by setMode; the labels and the data-field combos are not included.
            return new Control[] { txtBoxTitle, rchTxtBoxContent, linkLblInsertFieldContent, linkLblInsertFieldTitle, txtSearchSender, radioButtonHight, radioButtonNormal, cbxPopUp, cbxEpiryDays, cmboExpiryNumber, cmboExpiryType };
        }

        /// This function sets the on screen control set to View Only
        public void setMessageControlViewOnly()
        {
            Logger.Debug(string.Format("Set the mode to View Only in: {0} message data control", m_deliveyMethod.DisplayName()));
            // Complete data stays expandable but read-only; incomplete data disables the whole
            // group so it cannot be opened.
            if (isMessageDataFilled())
            {
                setMode(getViewControlsList(), false);
                ultraExpandableGroupBox.Enabled = true;
            }
            else
            {
                ultraExpandableGroupBox.Enabled = false;
            }
            SetImageView();
        }

        /// This function sets the on screen control set to Edit
        public void setMessageControlEditable()
        {
            Logger.Debug(string.Format("Set the mode to Edit in: {0} message data control", m_deliveyMethod.DisplayName()));
            this.ultraExpandableGroupBox.Enabled = true;
            // control_Changed is detached while the modes switch, so any TextChanged the content
            // box raises during setMode does not set HasChanges or raise messageDataChanged.
            this.rchTxtBoxContent.TextChanged -= new System.EventHandler(this.control_Changed);
            setMode(getViewControlsList(), true);
            this.rchTxtBoxContent.TextChanged += new System.EventHandler(this.control_Changed); 
            SetImageView();
        }

        /// This function sets the on screen control set 
        public void setMode(Control[] controlList, bool isEditMode)
        {
            // Text boxes become read-only and grey instead of disabled; every other control in the
            // list is enabled or disabled.
            foreach (var control in controlList)
            {
                if (control is TextBoxBase)
                {
                    (control as TextBoxBase).ReadOnly = !isEditMode;
                    (control as TextBoxBase).BackColor = isEditMode == true ? Color.White : SystemColors.Control;
                    (control as TextBoxBase).ForeColor = isEditMode == true ? SystemColors.WindowText : SystemColors.GrayText;
                }
                else
                control.Enabled = isEditMode;
            }
            // The sender box is always read-only, so a sender can only be picked through its
            // search, which is turned off outside edit mode.
            txtSearchSender.ReadOnly = true;
            txtSearchSender.DisableSearch = !isEditMode;
        }

        /// This function clears all the screen controls in the message control
        public void clearControls()
        {
            // Collapses the group, empties every input, restores the broadcast defaults and clears
            // both data-field errors and the icon.
            Logger.Debug(string.Format("Clear all the controls of: {0} message control", m_deliveyMethod.DisplayName()));
            ultraExpandableGroupBox.Expanded = false;
            txtBoxTitle.ResetText();
            rchTxtBoxContent.ResetText();
            txtSearchSender.ResetText();
            radioButtonNormal.Checked = true;
            cbxPopUp.Checked = false;
            cbxEpiryDays.Checked = false;
            cmboExpiryNumber.SelectedIndex = -1;
            cmboExpiryType.SelectedIndex = -1;
            this.RemoveVImage();
            lblContent.ForeColor = System.Drawing.Color.Black;
            lblTitle.ForeColor = System.Drawing.Color.Black;
            errorProvider.SetError(txtBoxTitle, string.Empty);
            errorProvider2.SetError(rchTxtBoxContent, string.Empty);
            // Reset last, because emptying the boxes above can run control_Changed and set it
            // again in Edit or New mode.
            HasChanges = false;
        }

        /// This function loads the message data fields to the message data controller
        public void LoadMessageFields(Dictionary<ReminderMessageFields, string> msgFieldDetails)
        {
            // Reads only the keys the delivery method needs; a missing key throws
            // KeyNotFoundException from the dictionary indexer. Setting the texts runs the
            // TextChanged handlers, which update the error state and can set HasChanges in Edit or
            // New mode.
            Logger.Debug(string.Format("LoadMessageFields start in: {0} message data control", m_deliveyMethod.DisplayName()));
            rchTxtBoxContent.Text = msgFieldDetails[ReminderMessageFields.Content];
            if (m_deliveyMethod != ReminderDeliveryMethod.EmailMessage)
            {
                txtBoxTitle.Text = msgFieldDetails[ReminderMessageFields.Title];
                if (m_deliveyMethod == ReminderDeliveryMethod.Broadcast)
                {
                    txtSearchSender.SelectedKey = msgFieldDetails[ReminderMessageFields.SenderPersonKey];
                    // "1" ticks High; any other value only unticks High.
                    radioButtonHight.Checked = msgFieldDetails[ReminderMessageFields.Priority] == "1" ? true : false;
                    cbxPopUp.Checked = msgFieldDetails[ReminderMessageFields.PopupMessage] == "Y" ? true : false;
                    // Expiry arrives in days and is shown in days or hours by SetExpiryDays.
                    SetExpiryDays(msgFieldDetails[ReminderMessageFields.ExpiryDays]);
                }
            }
            Logger.Debug(string.Format("LoadMessageFields end in: {0} message data control", m_deliveyMethod.DisplayName()));
        }

        #endregion
    }
}
