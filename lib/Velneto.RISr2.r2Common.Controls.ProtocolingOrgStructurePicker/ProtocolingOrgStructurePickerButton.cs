using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;

namespace Velneto.RISr2.r2Common.Controls.ProtocolingOrgStructurePicker
{
    /// <summary>
    /// A button that picks an organization structure entry that allows protocols
    /// (ALLOW_PROTOCOLS = 'Y') from the organization tree.
    /// </summary>
    public class ProtocolingOrgStructurePickerButton : Button
    {
        /// <summary>
        /// Handles the picking of an entry.
        /// </summary>
        public delegate void OrgStructureSelected(object sender, OrgStructureSelectedEventArgs e);

        /// <summary>
        /// Raised when an entry was picked.
        /// </summary>
        public event OrgStructureSelected OnOrgStructureSelected;

        /// <summary>The key of the entry picked last; null before.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal? SelectedOrgStructureKey { get; set; }

        /// <summary>
        /// Opens the tree and reports the entry picked.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            string[] current = SelectedOrgStructureKey == null ? new string[0] : new string[] { SelectedOrgStructureKey.Value.ToString(CultureInfo.InvariantCulture) };
            using (OrgStructureMultiSelect picker = new OrgStructureMultiSelect(current, false, row => !row.IsALLOW_PROTOCOLSNull() && row.ALLOW_PROTOCOLS == "Y"))
            {
                if (picker.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }
                foreach (KeyValuePair<string, string> entry in picker.SelectedOrgStructure)
                {
                    SelectedOrgStructureKey = decimal.Parse(entry.Key, CultureInfo.InvariantCulture);
                    OrgStructureSelected handler = OnOrgStructureSelected;
                    if (handler != null)
                    {
                        handler(this, new OrgStructureSelectedEventArgs(SelectedOrgStructureKey.Value, entry.Value));
                    }
                }
            }
        }
    }
}
