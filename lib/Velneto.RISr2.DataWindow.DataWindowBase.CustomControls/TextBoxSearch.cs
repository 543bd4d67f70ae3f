using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls
{
    /// <summary>
    /// A text box that looks up a record through a search panel: Enter (or typing, with type
    /// ahead) opens the search control beside the box; the search control sets the text and
    /// <see cref="SelectedKey"/> of the record picked. Editing the text by hand drops the key.
    /// </summary>
    public class TextBoxSearch : TextBox
    {
        private Popup mPopup;

        /// <summary>
        /// An empty search box.
        /// </summary>
        public TextBoxSearch()
        {
            DisplayFormat = "{0}";
            PopupPlacement = Popup.ePlacement.Bottom;
        }

        /// <summary>The name of the search panel (a DataWindow search file without ".dws").</summary>
        [DefaultValue(null)]
        public string SearchPanel { get; set; }

        /// <summary>The control that runs the search panel; shown in the popup.</summary>
        [DefaultValue(null)]
        public Control SearchControl { get; set; }

        /// <summary>The search panel field the typed text goes into.</summary>
        [DefaultValue(null)]
        public string CriteriaFilter { get; set; }

        /// <summary>The DataSet the search panel reads.</summary>
        [DefaultValue(null)]
        public string DataSetName { get; set; }

        /// <summary>Format of the text shown for a picked record; {0}, {1} ... are its display values.</summary>
        [DefaultValue("{0}")]
        public string DisplayFormat { get; set; }

        /// <summary>Where the search popup opens.</summary>
        [DefaultValue(Popup.ePlacement.Bottom)]
        public Popup.ePlacement PopupPlacement { get; set; }

        /// <summary>Width of the popup when it should differ from the box (0: the search control's own).</summary>
        [DefaultValue(0)]
        public int AlternateWidth { get; set; }

        /// <summary>Inactive records may still be picked as defaults.</summary>
        [DefaultValue(false)]
        public bool AllowDefaultsToAddInactiveItems { get; set; }

        /// <summary>Rights item needed to add a record from the search.</summary>
        [DefaultValue(null)]
        public string AuthorizationForAddition { get; set; }

        /// <summary>DataWindow container that adds a record from the search.</summary>
        [DefaultValue(null)]
        public string DataWindowContainerForAddition { get; set; }

        /// <summary>Persons are filtered by their reference type.</summary>
        [DefaultValue(false)]
        public bool FilterByPersonReferenceTypeKey { get; set; }

        /// <summary>Keys the search panel handles itself.</summary>
        [DefaultValue(null)]
        public string SpecialKeyHandling { get; set; }

        /// <summary>Larger popup for touch screens.</summary>
        [DefaultValue(false)]
        public bool TouchScreenEnhanced { get; set; }

        /// <summary>The search opens while typing.</summary>
        [DefaultValue(false)]
        public bool TypeAheadEnabled { get; set; }

        /// <summary>The box does not search (plain text entry).</summary>
        [DefaultValue(false)]
        public bool DisableSearch { get; set; }

        /// <summary>The key of the picked record; null when none is picked.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedKey { get; set; }

        /// <summary>
        /// Clears the text and the picked record.
        /// </summary>
        public override void ResetText()
        {
            base.ResetText();
            SelectedKey = null;
        }

        /// <summary>
        /// Drops the picked record when the text is edited by hand; opens the search with type ahead.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (Focused)
            {
                SelectedKey = null;
                if (TypeAheadEnabled && Text.Length > 0)
                {
                    OpenSearch();
                }
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Enter opens the search.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && Text.Length > 0)
            {
                OpenSearch();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        private void OpenSearch()
        {
            if (DisableSearch || ReadOnly || !Enabled)
            {
                return;
            }
            if (SearchControl == null || (mPopup != null && mPopup.Visible))
            {
                return;
            }
            if (AlternateWidth > 0)
            {
                SearchControl.Width = AlternateWidth;
            }
            mPopup = new Popup(SearchControl);
            mPopup.Show(this, PopupPlacement);
        }
    }
}
