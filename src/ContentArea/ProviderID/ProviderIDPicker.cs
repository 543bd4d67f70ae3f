/*
 * Modal multi-select picker over the provider ID lookup table. The constructor builds the layout
 * and lists every row whose key is not excluded, sorted by provider ID text, each labelled with
 * the description of its type. OK, whether from the button, Enter or a double-click, copies the
 * selected keys into SelectedProviderIDKeys and closes with OK. Cancel or Escape leaves the key
 * list as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ProviderID
{
    /// <summary>
    /// Picks provider IDs, shown as "&lt;provider id&gt; - &lt;type description&gt;", leaving out those
    /// already linked. OK gives the keys of the picked ones.
    /// </summary>
    public class ProviderIDPicker : Form
    {
        private readonly ListBox mListBox = new ListBox();
        /// <summary>
        /// Filled only by btnOK_Click. The property hands out this same list instance.
        /// </summary>
        private readonly List<decimal> mSelectedProviderIDKeys = new List<decimal>();

        /// <summary>
        /// List entry of one provider ID: its key and its text.
        /// </summary>
        private class ProviderIDItem
        {
            public decimal Key;
            public string Text;

            /// <summary>
            /// The ListBox shows ToString, so Text is the visible entry.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// A picker of every provider ID whose key is not in the list.
        /// </summary>
        public ProviderIDPicker(List<decimal> excludedProviderIDKeys)
        {
            Text = GUIIntercept.ApplyTranslation("Provider IDs", true);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 300);

            mListBox.Dock = DockStyle.Fill;
            mListBox.SelectionMode = SelectionMode.MultiExtended;
            // A double-click with nothing selected does nothing, so an empty pick cannot be
            // confirmed this way.
            mListBox.DoubleClick += delegate { if (mListBox.SelectedItems.Count > 0) { btnOK_Click(this, EventArgs.Empty); } };

            Button btnOK = new Button();
            btnOK.Text = GUIIntercept.ApplyTranslation("OK", true);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            // With RightToLeft flow, the first control added sits at the right edge, so Cancel is
            // rightmost and OK is to its left.
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(mListBox);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // Both tables come from the shared RISDataStore instance, looked up by the data set
            // name of a fresh empty instance. The cast requires the stored table to be of that
            // type.
            ProviderId providerIds = (ProviderId)RISDataStore.getInstance().getLookupTable(new ProviderId().DataSetName);
            ProviderIdType types = (ProviderIdType)RISDataStore.getInstance().getLookupTable(new ProviderIdType().DataSetName);
            // The exclusion check is List.Contains, one linear scan per row. Rows with a null
            // provider ID sort as empty text and so come first.
            foreach (ProviderId.PROVIDER_IDRow row in providerIds.PROVIDER_ID.Cast<ProviderId.PROVIDER_IDRow>()
                .Where(r => !excludedProviderIDKeys.Contains(r.PROVIDER_ID_KEY))
                .OrderBy(r => r.IsPROVIDER_IDNull() ? string.Empty : r.PROVIDER_ID))
            {
                // type stays null when the row has no type key or no type row matches it.
                ProviderIdType.PROVIDER_ID_TYPERow type = row.IsPROVIDER_ID_TYPE_KEYNull() ? null : types.PROVIDER_ID_TYPE.FindByPROVIDER_ID_TYPE_KEY(row.PROVIDER_ID_TYPE_KEY);
                ProviderIDItem item = new ProviderIDItem();
                item.Key = row.PROVIDER_ID_KEY;
                // Missing parts become empty text. ID "A7" with type "Local" shows "A7 - Local",
                // and with no type it shows "A7 - ".
                item.Text = (row.IsPROVIDER_IDNull() ? string.Empty : row.PROVIDER_ID) + " - " + (type == null || type.IsDESCRIPTIONNull() ? string.Empty : type.DESCRIPTION);
                mListBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Keys of the provider IDs picked, once the picker closed with OK.
        /// </summary>
        public List<decimal> SelectedProviderIDKeys
        {
            get { return mSelectedProviderIDKeys; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The list is cleared first so that repeated OK clicks do not accumulate keys.
            mSelectedProviderIDKeys.Clear();
            mSelectedProviderIDKeys.AddRange(mListBox.SelectedItems.Cast<ProviderIDItem>().Select(item => item.Key));
            // Setting DialogResult closes the modal form; the double-click handler also relies on
            // this.
            DialogResult = DialogResult.OK;
        }
    }
}
