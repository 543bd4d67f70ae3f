/*
 * A fixed-size list dialog over RemindersContentArea.viewDataFields. Its result passes through the
 * static selectedField, which every new instance resets, so only the last dialog's pick is held.
 */
using System;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReminderFramework
{
    /// <summary>
    /// Picks one of the data fields of the reminder's database view to insert into a message.
    /// </summary>
    public class InsertDataFieldForm : Form
    {
        /// <summary>
        /// The field picked when the dialog last closed with OK; null otherwise.
        /// </summary>
        public static string selectedField;

        private readonly ListBox mLstFields = new ListBox();
        private readonly Button mBtnOK = new Button();
        private readonly Button mBtnCancel = new Button();

        public InsertDataFieldForm()
        {
            // The reset makes a cancelled or closed dialog leave null behind, instead of an
            // earlier pick.
            selectedField = null;
            Text = GUIIntercept.ApplyTranslation("Insert Data Field", true);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 300);
            mLstFields.SetBounds(10, 10, 240, 245);
            // The field names are added when the form is built, so later changes to viewDataFields
            // do not show in an open dialog.
            mLstFields.Items.AddRange(RemindersContentArea.viewDataFields.ToArray());
            // PerformClick runs mBtnOK_Click and, through DialogResult OK, closes the dialog. This
            // also happens with nothing selected, giving OK with a null field.
            mLstFields.DoubleClick += (s, e) => mBtnOK.PerformClick();
            mBtnOK.SetBounds(94, 265, 75, 25);
            mBtnOK.Text = GUIIntercept.ApplyTranslation("OK", true);
            mBtnOK.DialogResult = DialogResult.OK;
            mBtnOK.Click += new EventHandler(mBtnOK_Click);
            mBtnCancel.SetBounds(175, 265, 75, 25);
            mBtnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);
            mBtnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { mLstFields, mBtnOK, mBtnCancel });
            AcceptButton = mBtnOK;
            CancelButton = mBtnCancel;
        }

        private void mBtnOK_Click(object sender, EventArgs e)
        {
            // The result is null when nothing is selected.
            selectedField = mLstFields.SelectedItem as string;
        }
    }
}
