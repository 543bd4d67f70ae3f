// Part of the stand-in for the Infragistics WinForms controls: the column chooser.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Lists the columns of a grid's band with check boxes; clearing one hides the column,
    /// ticking it shows it again.
    /// </summary>
    public class UltraGridColumnChooser : UserControl
    {
        private readonly CheckedListBox mList = new CheckedListBox();
        private UltraGrid mSourceGrid;
        private UltraGridBand mCurrentBand;
        private bool mFilling;

        /// <summary>
        /// Creates an empty chooser.
        /// </summary>
        public UltraGridColumnChooser()
        {
            mList.Dock = DockStyle.Fill;
            mList.CheckOnClick = true;
            mList.ItemCheck += List_ItemCheck;
            Controls.Add(mList);
        }

        /// <summary>
        /// The grid whose columns are listed.
        /// </summary>
        public UltraGrid SourceGrid
        {
            get { return mSourceGrid; }
            set
            {
                mSourceGrid = value;
                Fill();
            }
        }

        /// <summary>
        /// The band whose columns are listed; band 0 of the source grid when not set.
        /// </summary>
        public UltraGridBand CurrentBand
        {
            get { return mCurrentBand ?? (mSourceGrid != null && mSourceGrid.DisplayLayout.Bands.Count > 0 ? mSourceGrid.DisplayLayout.Bands[0] : null); }
            set
            {
                mCurrentBand = value;
                Fill();
            }
        }

        /// <summary>
        /// Which columns are listed.
        /// </summary>
        public ColumnChooserStyle Style { get; set; }

        /// <summary>
        /// How several bands are offered.
        /// </summary>
        public MultipleBandSupport MultipleBandSupport { get; set; }

        private void Fill()
        {
            mFilling = true;
            try
            {
                mList.Items.Clear();
                UltraGridBand band = CurrentBand;
                if (band == null)
                {
                    return;
                }
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (column.ExcludeFromColumnChooser != ExcludeFromColumnChooser.True)
                    {
                        mList.Items.Add(new ColumnItem(column), !column.Hidden);
                    }
                }
            }
            finally
            {
                mFilling = false;
            }
        }

        private void List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!mFilling)
            {
                ((ColumnItem)mList.Items[e.Index]).Column.Hidden = e.NewValue != CheckState.Checked;
            }
        }

        /// <summary>
        /// A column as listed, by its caption.
        /// </summary>
        private class ColumnItem
        {
            internal ColumnItem(UltraGridColumn column)
            {
                Column = column;
            }

            internal UltraGridColumn Column { get; private set; }

            public override string ToString()
            {
                return Column.Header.Caption;
            }
        }
    }

    /// <summary>
    /// A dialog holding a column chooser.
    /// </summary>
    public class ColumnChooserDialog : Form
    {
        /// <summary>
        /// Creates the dialog.
        /// </summary>
        public ColumnChooserDialog() : this(1f)
        {
        }

        /// <summary>
        /// Creates the dialog; scale enlarges its font.
        /// </summary>
        public ColumnChooserDialog(float scale)
        {
            ColumnChooserControl = new UltraGridColumnChooser();
            ColumnChooserControl.Dock = DockStyle.Fill;
            Controls.Add(ColumnChooserControl);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            if (scale > 0 && scale != 1f)
            {
                Font = new Font(Font.FontFamily, Font.SizeInPoints * scale);
            }
        }

        /// <summary>
        /// The chooser shown.
        /// </summary>
        public UltraGridColumnChooser ColumnChooserControl { get; private set; }
    }
}
