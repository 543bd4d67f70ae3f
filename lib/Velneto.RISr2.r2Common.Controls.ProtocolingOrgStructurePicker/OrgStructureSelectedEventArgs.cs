using System;

namespace Velneto.RISr2.r2Common.Controls.ProtocolingOrgStructurePicker
{
    /// <summary>
    /// The organization structure entry picked.
    /// </summary>
    public class OrgStructureSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// The entry of the key with its text.
        /// </summary>
        public OrgStructureSelectedEventArgs(decimal orgStructureKey, string text)
        {
            OrgStructureKey = orgStructureKey;
            Text = text;
        }

        /// <summary>ORG_STRUCTURE_KEY of the entry.</summary>
        public decimal OrgStructureKey { get; private set; }

        /// <summary>The entry's text.</summary>
        public string Text { get; private set; }
    }
}
