// Part of the stand-in for the Infragistics WinForms controls: the grid layout and its settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The layout of a grid: its bands with their columns, the default settings (Override), value
    /// lists and the grid-wide display settings. A layout made with new() or Clone() belongs to no
    /// grid; Load copies one layout's settings into another.
    /// </summary>
    public class UltraGridLayout
    {
        private readonly BandsCollection mBands;
        private readonly UltraGridOverride mOverride = new UltraGridOverride();
        private readonly ValueListsCollection mValueLists = new ValueListsCollection();
        private readonly GroupByBox mGroupByBox = new GroupByBox();
        private readonly AddNewBox mAddNewBox = new AddNewBox();
        private readonly RowSelectorImages mRowSelectorImages = new RowSelectorImages();
        private readonly BandsSerializer mBandsSerializer = new BandsSerializer();
        private Appearance mAppearance;
        private AutoFitStyle mAutoFitStyle;
        private ViewStyle mViewStyle;
        private int mMaxBandDepth = 100;

        /// <summary>
        /// Creates a layout that belongs to no grid.
        /// </summary>
        public UltraGridLayout() : this(null)
        {
        }

        internal UltraGridLayout(UltraGridBase grid)
        {
            Grid = grid;
            mBands = new BandsCollection(this);
            mOverride.Layout = this;
        }

        /// <summary>
        /// The grid the layout belongs to, or null.
        /// </summary>
        public UltraGridBase Grid { get; private set; }

        /// <summary>
        /// The bands: band 0 for the data source's rows, then one per child relation.
        /// </summary>
        public BandsCollection Bands
        {
            get { return mBands; }
        }

        /// <summary>
        /// The bands; the same collection as Bands.
        /// </summary>
        public BandsCollection SortedBands
        {
            get { return mBands; }
        }

        /// <summary>
        /// Bands set up by the designer, merged into the bands made for the data source.
        /// </summary>
        public BandsSerializer BandsSerializer
        {
            get { return mBandsSerializer; }
        }

        /// <summary>
        /// Default settings of all bands.
        /// </summary>
        public UltraGridOverride Override
        {
            get { return mOverride; }
        }

        /// <summary>
        /// The value lists the columns can refer to.
        /// </summary>
        public ValueListsCollection ValueLists
        {
            get { return mValueLists; }
        }

        /// <summary>
        /// The group-by box; grouping is not offered, so the box stays hidden.
        /// </summary>
        public GroupByBox GroupByBox
        {
            get { return mGroupByBox; }
        }

        /// <summary>
        /// The add-new box.
        /// </summary>
        public AddNewBox AddNewBox
        {
            get { return mAddNewBox; }
        }

        /// <summary>
        /// Images of the row selectors.
        /// </summary>
        public RowSelectorImages RowSelectorImages
        {
            get { return mRowSelectorImages; }
        }

        /// <summary>
        /// Background of the grid.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance ?? (mAppearance = new Appearance()); }
            set { mAppearance = value; OnChanged(false); }
        }

        /// <summary>
        /// How the columns fill the grid's width.
        /// </summary>
        public AutoFitStyle AutoFitStyle
        {
            get { return mAutoFitStyle; }
            set { mAutoFitStyle = value; OnChanged(true); }
        }

        /// <summary>
        /// Whether child bands are shown.
        /// </summary>
        public ViewStyle ViewStyle
        {
            get { return mViewStyle; }
            set { mViewStyle = value; OnChanged(true); }
        }

        /// <summary>
        /// The number of band levels made for the data source.
        /// </summary>
        public int MaxBandDepth
        {
            get { return mMaxBandDepth; }
            set { mMaxBandDepth = value; }
        }

        /// <summary>
        /// How far the grid scrolls.
        /// </summary>
        public ScrollBounds ScrollBounds { get; set; }

        /// <summary>
        /// How the grid scrolls while the thumb is dragged.
        /// </summary>
        public ScrollStyle ScrollStyle { get; set; }

        /// <summary>
        /// Which scroll bars are shown.
        /// </summary>
        public Scrollbars Scrollbars { get; set; }

        /// <summary>
        /// Number of column scroll regions the user may make.
        /// </summary>
        public int MaxColScrollRegions { get; set; }

        /// <summary>
        /// Number of row scroll regions the user may make.
        /// </summary>
        public int MaxRowScrollRegions { get; set; }

        /// <summary>
        /// Border of the grid.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>
        /// Whether the grid shows a caption.
        /// </summary>
        public DefaultableBoolean CaptionVisible { get; set; }

        /// <summary>
        /// Lines between parent and child rows.
        /// </summary>
        public RowConnectorStyle RowConnectorStyle { get; set; }

        /// <summary>
        /// How the bands are arranged.
        /// </summary>
        public ViewStyleBand ViewStyleBand { get; set; }

        /// <summary>
        /// Whether the user can open the column chooser from the row selector header.
        /// </summary>
        public DefaultableBoolean ColumnChooserEnabled { get; set; }

        /// <summary>
        /// Whether columns can be fixed at the left.
        /// </summary>
        public bool UseFixedHeaders { get; set; }

        /// <summary>
        /// Where the Tab key moves.
        /// </summary>
        public TabNavigation TabNavigation { get; set; }

        /// <summary>
        /// The top-level rows of the grid.
        /// </summary>
        public RowsCollection Rows
        {
            get { return Grid == null ? null : Grid.Rows; }
        }

        /// <summary>
        /// The active row of the grid.
        /// </summary>
        public UltraGridRow ActiveRow
        {
            get { return Grid == null ? null : Grid.ActiveRow; }
            set
            {
                if (Grid != null)
                {
                    Grid.ActiveRow = value;
                }
            }
        }

        /// <summary>
        /// The grid's element tree, for hit testing.
        /// </summary>
        public UIElement UIElement
        {
            get { return Grid == null ? null : Grid.RootElement; }
        }

        /// <summary>
        /// A copy of the layout's settings, bands and columns, belonging to no grid.
        /// </summary>
        public UltraGridLayout Clone()
        {
            UltraGridLayout copy = new UltraGridLayout();
            copy.Load(this, PropertyCategories.All);
            return copy;
        }

        /// <summary>
        /// Copies the settings of source into this layout: grid-wide settings, the override, and,
        /// band by band and column by column (matched by key), their settings and sort order.
        /// </summary>
        public void Load(UltraGridLayout source, PropertyCategories categories)
        {
            mOverride.CopyFrom(source.mOverride);
            mAutoFitStyle = source.mAutoFitStyle;
            mViewStyle = source.mViewStyle;
            mMaxBandDepth = source.mMaxBandDepth;
            ScrollBounds = source.ScrollBounds;
            ScrollStyle = source.ScrollStyle;
            Scrollbars = source.Scrollbars;
            BorderStyle = source.BorderStyle;
            CaptionVisible = source.CaptionVisible;
            ViewStyleBand = source.ViewStyleBand;
            UseFixedHeaders = source.UseFixedHeaders;
            mGroupByBox.Hidden = source.mGroupByBox.Hidden;
            foreach (ValueList list in source.mValueLists)
            {
                if (!mValueLists.Exists(list.Key))
                {
                    mValueLists.Add(list);
                }
            }
            for (int i = 0; i < source.mBands.Count; i++)
            {
                UltraGridBand from = source.mBands[i];
                UltraGridBand to = i < mBands.Count ? mBands[i] : null;
                if (to == null)
                {
                    to = new UltraGridBand(from.Key, from.ParentBand == null ? -1 : from.ParentBand.Index);
                    mBands.Add(to);
                }
                to.LoadFrom(from, Grid != null);
            }
            OnChanged(true);
            if (Grid != null)
            {
                Grid.SortAndFilter();
            }
        }

        /// <summary>
        /// Applies the column filters again.
        /// </summary>
        public void RefreshFilters()
        {
            if (Grid != null)
            {
                Grid.SortAndFilter();
            }
        }

        /// <summary>
        /// Tells the grid that a setting changed; structural changes rebuild its columns.
        /// </summary>
        internal void OnChanged(bool structural)
        {
            if (Grid != null)
            {
                Grid.LayoutChanged(structural);
            }
        }

        /// <summary>
        /// The value of a band setting: the band's own, else the layout's, else fallback.
        /// </summary>
        internal T Resolve<T>(UltraGridBand band, Func<UltraGridOverride, T> get, T fallback)
        {
            if (band != null && band.HasOverride)
            {
                T own = get(band.Override);
                if (!EqualityComparer<T>.Default.Equals(own, default(T)))
                {
                    return own;
                }
            }
            T value = get(mOverride);
            return EqualityComparer<T>.Default.Equals(value, default(T)) ? fallback : value;
        }

        /// <summary>
        /// The band's appearance of the given name, else the layout's, else null.
        /// </summary>
        internal Appearance ResolveAppearance(UltraGridBand band, string name)
        {
            Appearance app = band != null && band.HasOverride ? band.Override.Peek(name) : null;
            return app ?? mOverride.Peek(name);
        }
    }

    /// <summary>
    /// The bands of a layout.
    /// </summary>
    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> mBands = new List<UltraGridBand>();

        internal BandsCollection(UltraGridLayout layout)
        {
            Layout = layout;
        }

        /// <summary>
        /// The layout the bands belong to.
        /// </summary>
        public UltraGridLayout Layout { get; private set; }

        /// <summary>
        /// Number of bands.
        /// </summary>
        public int Count
        {
            get { return mBands.Count; }
        }

        /// <summary>
        /// The band at index.
        /// </summary>
        public UltraGridBand this[int index]
        {
            get
            {
                if (Layout.Grid != null)
                {
                    Layout.Grid.EnsureBound();
                }
                return mBands[index];
            }
        }

        /// <summary>
        /// The bands as an array.
        /// </summary>
        public object[] All
        {
            get { return mBands.ToArray(); }
        }

        internal void Add(UltraGridBand band)
        {
            band.Layout = Layout;
            mBands.Add(band);
        }

        internal void Clear()
        {
            mBands.Clear();
        }

        internal int IndexOf(UltraGridBand band)
        {
            return mBands.IndexOf(band);
        }

        /// <summary>
        /// Enumerates the bands.
        /// </summary>
        public IEnumerator<UltraGridBand> GetEnumerator()
        {
            if (Layout.Grid != null)
            {
                Layout.Grid.EnsureBound();
            }
            return new List<UltraGridBand>(mBands).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The bands set up at design time; when the grid is bound, the band at each index takes
    /// their settings.
    /// </summary>
    public class BandsSerializer
    {
        private readonly List<UltraGridBand> mBands = new List<UltraGridBand>();

        /// <summary>
        /// Adds a designed band.
        /// </summary>
        public void Add(UltraGridBand band)
        {
            mBands.Add(band);
        }

        internal IList<UltraGridBand> Bands
        {
            get { return mBands; }
        }
    }

    /// <summary>
    /// The area above the grid where columns are dropped to group by them.
    /// </summary>
    public class GroupByBox
    {
        private Appearance mAppearance;
        private Appearance mBandLabelAppearance;
        private Appearance mPromptAppearance;

        /// <summary>
        /// Creates the box, hidden.
        /// </summary>
        public GroupByBox()
        {
            Hidden = true;
        }

        /// <summary>
        /// Whether the box is hidden.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Border of the box.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>
        /// Look of the box.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance ?? (mAppearance = new Appearance()); }
            set { mAppearance = value; }
        }

        /// <summary>
        /// Look of the band labels in the box.
        /// </summary>
        public Appearance BandLabelAppearance
        {
            get { return mBandLabelAppearance ?? (mBandLabelAppearance = new Appearance()); }
            set { mBandLabelAppearance = value; }
        }

        /// <summary>
        /// Look of the prompt in the box.
        /// </summary>
        public Appearance PromptAppearance
        {
            get { return mPromptAppearance ?? (mPromptAppearance = new Appearance()); }
            set { mPromptAppearance = value; }
        }
    }

    /// <summary>
    /// The box of add buttons below the grid.
    /// </summary>
    public class AddNewBox
    {
        private Appearance mButtonAppearance;

        /// <summary>
        /// Look of the add buttons.
        /// </summary>
        public Appearance ButtonAppearance
        {
            get { return mButtonAppearance ?? (mButtonAppearance = new Appearance()); }
            set { mButtonAppearance = value; }
        }
    }

    /// <summary>
    /// The images the row selectors show.
    /// </summary>
    public class RowSelectorImages
    {
        /// <summary>
        /// Image shown in the selector of a row with unsaved changes.
        /// </summary>
        public Image DataChangedImage { get; set; }
    }

    /// <summary>
    /// The scrolled area of the rows.
    /// </summary>
    public class RowScrollRegion
    {
        private readonly UltraGridBase mGrid;

        internal RowScrollRegion(UltraGridBase grid)
        {
            mGrid = grid;
        }

        /// <summary>
        /// The first row shown; setting it scrolls.
        /// </summary>
        public UltraGridRow FirstRow
        {
            get { return mGrid.FirstDisplayedRow; }
            set { mGrid.FirstDisplayedRow = value; }
        }
    }

    /// <summary>
    /// Settings of a band, or the defaults of all bands of a layout. Values left at Default defer
    /// to the layout's override, then to the grid's own default.
    /// </summary>
    public class UltraGridOverride
    {
        private CellClickAction mCellClickAction;
        private HeaderClickAction mHeaderClickAction;
        private DefaultableBoolean mRowSelectors;
        private DefaultableBoolean mAllowRowFiltering;
        private SelectType mSelectTypeRow;
        private SelectType mSelectTypeCol;
        private SelectType mSelectTypeCell;
        private DefaultableBoolean mAllowDelete;
        private DefaultableBoolean mAllowUpdate;
        private AllowAddNew mAllowAddNew;
        private FilterUIType mFilterUIType;
        private UIElementBorderStyle mBorderStyleCell;
        private UIElementBorderStyle mBorderStyleRow;
        private int mCellPadding;
        private HeaderStyle mHeaderStyle;
        private SupportDataErrorInfo mSupportDataErrorInfo;
        private AllowColSwapping mAllowColSwapping;
        private AllowColMoving mAllowColMoving;
        private ShowExpansionIndicator mExpansionIndicator;
        private SummaryDisplayAreas mSummaryDisplayArea;
        private RowFilterMode mRowFilterMode;
        private DefaultableBoolean mActiveAppearancesEnabled;
        private TipStyle mTipStyleScroll;
        private AllowRowSummaries mAllowRowSummaries;
        private FilterClearButtonLocation mFilterClearButtonLocation;
        private RowFilterAction mRowFilterAction;
        private FilterOperatorDefaultValue mFilterOperatorDefaultValue;
        private RowSelectorHeaderStyle mRowSelectorHeaderStyle;
        private FilterEvaluationTrigger mFilterEvaluationTrigger;
        private ColumnAutoSizeMode mColumnAutoSizeMode;
        private int mDefaultColWidth;
        private FilterOperandStyle mFilterOperandStyle;
        private Appearance mActiveRowAppearance;
        private Appearance mActiveCellAppearance;
        private Appearance mCellAppearance;
        private Appearance mCardAreaAppearance;
        private Appearance mGroupByRowAppearance;
        private Appearance mHeaderAppearance;
        private Appearance mRowAppearance;
        private Appearance mTemplateAddRowAppearance;

        /// <summary>
        /// Creates settings with every value left at its default.
        /// </summary>
        public UltraGridOverride()
        {
        }

        /// <summary>
        /// The layout whose grid is told of changes.
        /// </summary>
        internal UltraGridLayout Layout { get; set; }

        /// <summary>
        /// What a click on a cell does.
        /// </summary>
        public CellClickAction CellClickAction
        {
            get { return mCellClickAction; }
            set { mCellClickAction = value; Changed(true); }
        }

        /// <summary>
        /// What a click on a column header does.
        /// </summary>
        public HeaderClickAction HeaderClickAction
        {
            get { return mHeaderClickAction; }
            set { mHeaderClickAction = value; Changed(true); }
        }

        /// <summary>
        /// Whether rows show a selector at their left.
        /// </summary>
        public DefaultableBoolean RowSelectors
        {
            get { return mRowSelectors; }
            set { mRowSelectors = value; Changed(true); }
        }

        /// <summary>
        /// Whether rows can be filtered.
        /// </summary>
        public DefaultableBoolean AllowRowFiltering
        {
            get { return mAllowRowFiltering; }
            set { mAllowRowFiltering = value; Changed(true); }
        }

        /// <summary>
        /// How many rows can be selected.
        /// </summary>
        public SelectType SelectTypeRow
        {
            get { return mSelectTypeRow; }
            set { mSelectTypeRow = value; Changed(true); }
        }

        /// <summary>
        /// How many columns can be selected.
        /// </summary>
        public SelectType SelectTypeCol
        {
            get { return mSelectTypeCol; }
            set { mSelectTypeCol = value; Changed(false); }
        }

        /// <summary>
        /// How many cells can be selected.
        /// </summary>
        public SelectType SelectTypeCell
        {
            get { return mSelectTypeCell; }
            set { mSelectTypeCell = value; Changed(false); }
        }

        /// <summary>
        /// Whether rows can be deleted through the grid.
        /// </summary>
        public DefaultableBoolean AllowDelete
        {
            get { return mAllowDelete; }
            set { mAllowDelete = value; Changed(true); }
        }

        /// <summary>
        /// Whether cells can be edited.
        /// </summary>
        public DefaultableBoolean AllowUpdate
        {
            get { return mAllowUpdate; }
            set { mAllowUpdate = value; Changed(true); }
        }

        /// <summary>
        /// Whether and where rows can be added through the grid.
        /// </summary>
        public AllowAddNew AllowAddNew
        {
            get { return mAllowAddNew; }
            set { mAllowAddNew = value; Changed(true); }
        }

        /// <summary>
        /// How rows are filtered through the grid.
        /// </summary>
        public FilterUIType FilterUIType
        {
            get { return mFilterUIType; }
            set { mFilterUIType = value; Changed(true); }
        }

        /// <summary>
        /// Border of the cells.
        /// </summary>
        public UIElementBorderStyle BorderStyleCell
        {
            get { return mBorderStyleCell; }
            set { mBorderStyleCell = value; Changed(false); }
        }

        /// <summary>
        /// Border of the rows.
        /// </summary>
        public UIElementBorderStyle BorderStyleRow
        {
            get { return mBorderStyleRow; }
            set { mBorderStyleRow = value; Changed(false); }
        }

        /// <summary>
        /// Space inside the cells.
        /// </summary>
        public int CellPadding
        {
            get { return mCellPadding; }
            set { mCellPadding = value; Changed(false); }
        }

        /// <summary>
        /// Look of the headers.
        /// </summary>
        public HeaderStyle HeaderStyle
        {
            get { return mHeaderStyle; }
            set { mHeaderStyle = value; Changed(false); }
        }

        /// <summary>
        /// Which data errors are shown.
        /// </summary>
        public SupportDataErrorInfo SupportDataErrorInfo
        {
            get { return mSupportDataErrorInfo; }
            set { mSupportDataErrorInfo = value; Changed(false); }
        }

        /// <summary>
        /// Whether columns can be swapped.
        /// </summary>
        public AllowColSwapping AllowColSwapping
        {
            get { return mAllowColSwapping; }
            set { mAllowColSwapping = value; Changed(false); }
        }

        /// <summary>
        /// Whether columns can be moved by dragging their headers.
        /// </summary>
        public AllowColMoving AllowColMoving
        {
            get { return mAllowColMoving; }
            set { mAllowColMoving = value; Changed(true); }
        }

        /// <summary>
        /// When rows show their expansion indicator.
        /// </summary>
        public ShowExpansionIndicator ExpansionIndicator
        {
            get { return mExpansionIndicator; }
            set { mExpansionIndicator = value; Changed(false); }
        }

        /// <summary>
        /// Where summaries are shown.
        /// </summary>
        public SummaryDisplayAreas SummaryDisplayArea
        {
            get { return mSummaryDisplayArea; }
            set { mSummaryDisplayArea = value; Changed(false); }
        }

        /// <summary>
        /// Whether filters apply to all rows of a band.
        /// </summary>
        public RowFilterMode RowFilterMode
        {
            get { return mRowFilterMode; }
            set { mRowFilterMode = value; Changed(false); }
        }

        /// <summary>
        /// Whether the active row and cell look different.
        /// </summary>
        public DefaultableBoolean ActiveAppearancesEnabled
        {
            get { return mActiveAppearancesEnabled; }
            set { mActiveAppearancesEnabled = value; Changed(false); }
        }

        /// <summary>
        /// Whether a tip shows while scrolling.
        /// </summary>
        public TipStyle TipStyleScroll
        {
            get { return mTipStyleScroll; }
            set { mTipStyleScroll = value; Changed(false); }
        }

        /// <summary>
        /// Whether row summaries can be shown.
        /// </summary>
        public AllowRowSummaries AllowRowSummaries
        {
            get { return mAllowRowSummaries; }
            set { mAllowRowSummaries = value; Changed(false); }
        }

        /// <summary>
        /// Where the filter row shows its clear buttons.
        /// </summary>
        public FilterClearButtonLocation FilterClearButtonLocation
        {
            get { return mFilterClearButtonLocation; }
            set { mFilterClearButtonLocation = value; Changed(false); }
        }

        /// <summary>
        /// What happens to rows a filter excludes.
        /// </summary>
        public RowFilterAction RowFilterAction
        {
            get { return mRowFilterAction; }
            set { mRowFilterAction = value; Changed(true); }
        }

        /// <summary>
        /// The comparison the filter row uses unless another is chosen.
        /// </summary>
        public FilterOperatorDefaultValue FilterOperatorDefaultValue
        {
            get { return mFilterOperatorDefaultValue; }
            set { mFilterOperatorDefaultValue = value; Changed(false); }
        }

        /// <summary>
        /// Look of the header above the row selectors.
        /// </summary>
        public RowSelectorHeaderStyle RowSelectorHeaderStyle
        {
            get { return mRowSelectorHeaderStyle; }
            set { mRowSelectorHeaderStyle = value; Changed(false); }
        }

        /// <summary>
        /// When a filter typed in the filter row is applied.
        /// </summary>
        public FilterEvaluationTrigger FilterEvaluationTrigger
        {
            get { return mFilterEvaluationTrigger; }
            set { mFilterEvaluationTrigger = value; Changed(false); }
        }

        /// <summary>
        /// Which rows an automatic column resize looks at.
        /// </summary>
        public ColumnAutoSizeMode ColumnAutoSizeMode
        {
            get { return mColumnAutoSizeMode; }
            set { mColumnAutoSizeMode = value; Changed(false); }
        }

        /// <summary>
        /// Width of columns that have none of their own; 0 for the default.
        /// </summary>
        public int DefaultColWidth
        {
            get { return mDefaultColWidth; }
            set { mDefaultColWidth = value; Changed(true); }
        }

        /// <summary>
        /// How the operand of a filter row cell is entered.
        /// </summary>
        public FilterOperandStyle FilterOperandStyle
        {
            get { return mFilterOperandStyle; }
            set { mFilterOperandStyle = value; Changed(false); }
        }

        /// <summary>
        /// Look of the active row.
        /// </summary>
        public Appearance ActiveRowAppearance
        {
            get { return mActiveRowAppearance ?? (mActiveRowAppearance = new Appearance()); }
            set { mActiveRowAppearance = value; Changed(false); }
        }

        /// <summary>
        /// Look of the active cell.
        /// </summary>
        public Appearance ActiveCellAppearance
        {
            get { return mActiveCellAppearance ?? (mActiveCellAppearance = new Appearance()); }
            set { mActiveCellAppearance = value; Changed(false); }
        }

        /// <summary>
        /// Look of the cells.
        /// </summary>
        public Appearance CellAppearance
        {
            get { return mCellAppearance ?? (mCellAppearance = new Appearance()); }
            set { mCellAppearance = value; Changed(false); }
        }

        /// <summary>
        /// Look of the card area.
        /// </summary>
        public Appearance CardAreaAppearance
        {
            get { return mCardAreaAppearance ?? (mCardAreaAppearance = new Appearance()); }
            set { mCardAreaAppearance = value; Changed(false); }
        }

        /// <summary>
        /// Look of group-by rows.
        /// </summary>
        public Appearance GroupByRowAppearance
        {
            get { return mGroupByRowAppearance ?? (mGroupByRowAppearance = new Appearance()); }
            set { mGroupByRowAppearance = value; Changed(false); }
        }

        /// <summary>
        /// Look of the column headers.
        /// </summary>
        public Appearance HeaderAppearance
        {
            get { return mHeaderAppearance ?? (mHeaderAppearance = new Appearance()); }
            set { mHeaderAppearance = value; Changed(false); }
        }

        /// <summary>
        /// Look of the rows.
        /// </summary>
        public Appearance RowAppearance
        {
            get { return mRowAppearance ?? (mRowAppearance = new Appearance()); }
            set { mRowAppearance = value; Changed(false); }
        }

        /// <summary>
        /// Look of the template add row.
        /// </summary>
        public Appearance TemplateAddRowAppearance
        {
            get { return mTemplateAddRowAppearance ?? (mTemplateAddRowAppearance = new Appearance()); }
            set { mTemplateAddRowAppearance = value; Changed(false); }
        }

        /// <summary>
        /// The appearance if one was set or read, else null.
        /// </summary>
        internal Appearance Peek(string name)
        {
            switch (name)
            {
                case "ActiveRowAppearance":
                    return mActiveRowAppearance;
                case "ActiveCellAppearance":
                    return mActiveCellAppearance;
                case "CellAppearance":
                    return mCellAppearance;
                case "CardAreaAppearance":
                    return mCardAreaAppearance;
                case "GroupByRowAppearance":
                    return mGroupByRowAppearance;
                case "HeaderAppearance":
                    return mHeaderAppearance;
                case "RowAppearance":
                    return mRowAppearance;
                case "TemplateAddRowAppearance":
                    return mTemplateAddRowAppearance;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Copies every setting from other.
        /// </summary>
        internal void CopyFrom(UltraGridOverride other)
        {
            mCellClickAction = other.mCellClickAction;
            mHeaderClickAction = other.mHeaderClickAction;
            mRowSelectors = other.mRowSelectors;
            mAllowRowFiltering = other.mAllowRowFiltering;
            mSelectTypeRow = other.mSelectTypeRow;
            mSelectTypeCol = other.mSelectTypeCol;
            mSelectTypeCell = other.mSelectTypeCell;
            mAllowDelete = other.mAllowDelete;
            mAllowUpdate = other.mAllowUpdate;
            mAllowAddNew = other.mAllowAddNew;
            mFilterUIType = other.mFilterUIType;
            mBorderStyleCell = other.mBorderStyleCell;
            mBorderStyleRow = other.mBorderStyleRow;
            mCellPadding = other.mCellPadding;
            mHeaderStyle = other.mHeaderStyle;
            mSupportDataErrorInfo = other.mSupportDataErrorInfo;
            mAllowColSwapping = other.mAllowColSwapping;
            mAllowColMoving = other.mAllowColMoving;
            mExpansionIndicator = other.mExpansionIndicator;
            mSummaryDisplayArea = other.mSummaryDisplayArea;
            mRowFilterMode = other.mRowFilterMode;
            mActiveAppearancesEnabled = other.mActiveAppearancesEnabled;
            mTipStyleScroll = other.mTipStyleScroll;
            mAllowRowSummaries = other.mAllowRowSummaries;
            mFilterClearButtonLocation = other.mFilterClearButtonLocation;
            mRowFilterAction = other.mRowFilterAction;
            mFilterOperatorDefaultValue = other.mFilterOperatorDefaultValue;
            mRowSelectorHeaderStyle = other.mRowSelectorHeaderStyle;
            mFilterEvaluationTrigger = other.mFilterEvaluationTrigger;
            mColumnAutoSizeMode = other.mColumnAutoSizeMode;
            mDefaultColWidth = other.mDefaultColWidth;
            mFilterOperandStyle = other.mFilterOperandStyle;
            mActiveRowAppearance = other.mActiveRowAppearance;
            mActiveCellAppearance = other.mActiveCellAppearance;
            mCellAppearance = other.mCellAppearance;
            mCardAreaAppearance = other.mCardAreaAppearance;
            mGroupByRowAppearance = other.mGroupByRowAppearance;
            mHeaderAppearance = other.mHeaderAppearance;
            mRowAppearance = other.mRowAppearance;
            mTemplateAddRowAppearance = other.mTemplateAddRowAppearance;
        }

        private void Changed(bool structural)
        {
            if (Layout != null)
            {
                Layout.OnChanged(structural);
            }
        }
    }
}
