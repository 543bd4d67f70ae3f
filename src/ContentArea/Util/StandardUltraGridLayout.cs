/*
 * Sets up column sizing and scrolling on an UltraGrid, and turns raw field names into header
 * captions. The setup method sets the auto-fit style and scrollbars, a default column width of
 * 300, and a 400 maximum on the columns of band 0. The auto-resize overloads size columns to fit
 * their visible rows, either by name in band 0 or for every visible column of every visible band.
 * The caption helper stands alone and keeps no state.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Linq;
using System.Text;
using Infragistics.Shared;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util
{
    public class StandardUltraGridLayout
    {
        #region Methods
        /// <summary>
        /// Uses ExtendLastColumn as the auto-fit style.
        /// </summary>
        public static void ApplyGridColumnResizeProperties(UltraGrid ug)
        {
            ApplyGridColumnResizeProperties(ug, AutoFitStyle.ExtendLastColumn);
        }

        public static void ApplyGridColumnResizeProperties(UltraGrid ug, AutoFitStyle aGridStyle)
        {
            ug.DisplayLayout.AutoFitStyle = aGridStyle;
            ug.DisplayLayout.Scrollbars = Scrollbars.Both;
            ug.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            ug.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            ug.DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.VisibleRows;
            ug.DisplayLayout.Override.DefaultColWidth = 300;
            // Only the columns that band 0 holds at call time get the 400 cap, so columns added
            // later are left uncapped.
            foreach (UltraGridColumn acol in ug.DisplayLayout.Bands[0].Columns)
            {
                acol.MaxWidth = 400;
            }
        }

        public static void PerformColumnAutoResize(UltraGrid ug, string[] ColumnNames)
        {
            int GridColCount = ColumnNames.Length;

            for (int GridColIdx = 0; GridColIdx < GridColCount; GridColIdx++)
            {
                // Each name must be a column key in band 0.
                ug.DisplayLayout.Bands[0].Columns[ColumnNames[GridColIdx]].PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
            }
        }

        public static void PerformColumnAutoResize(UltraGrid ug)
        {
            // Unlike the named overload, this walks every band and skips hidden bands and hidden
            // columns.
            foreach (UltraGridBand aBand in ug.DisplayLayout.Bands.All)
            {
                if (aBand.Hidden == false)
                {
                    foreach (UltraGridColumn acol in aBand.Columns.All)
                    {
                        if (acol.Hidden == false)
                        {
                            acol.PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
                        }
                    }
                }
            }
        }

        public static string FixUltraGridHeaderCaption(string p)
        {
            if (p.Contains("_KEY"))
            {
                // Removes every "_KEY", not only a trailing one; for example "ORDER_KEY_ID"
                // becomes "ORDER_ID".
                p = p.Replace("_KEY", "");
            }

            p = p.Replace('_', ' ');

            var result = new StringBuilder(p.Length);
            // Starting with a space makes the first letter count as a word start, so the result
            // begins with a space.
            char last = ' ';
            string AdjString = p.ToLower();

            for (int i = 0; i < AdjString.Length; i++)
            {
                char aChar = AdjString[i];

                if (aChar != ' ')
                {
                    if (last == ' ')
                    {
                        // we are at the start of a word
                        result.Append(' ');
                        result.Append(char.ToUpper(aChar));
                    }
                    else
                    {
                        result.Append(aChar);
                    }
                }

                // Because only a non-space after a space opens a word, runs of spaces collapse:
                // "ORDER__NO_KEY" becomes " Order No".
                last = aChar;
            }

            return result.ToString();
        }
        #endregion Methods
    }
}
