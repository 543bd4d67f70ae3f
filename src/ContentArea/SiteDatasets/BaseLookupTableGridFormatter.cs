/*
 * Supplies a grid-formatting step that does nothing unless a subclass overrides it, and reports a
 * fixed identifier string through IFactorable.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Lib;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    public class BaseLookupTableGridFormatter : IFactorable
    {
        public static readonly string FactoryIdentifier = "~BaseLookupTableGridFormatter";

        #region Public Interface
        /// <summary>
        /// The body is empty, so a plain instance leaves the grid unchanged.
        /// </summary>
        public virtual void FormatUltraGrid(UltraGrid ug)
        {
        }

        #endregion Public Interface

        #region IFactorable Methods
        /// <summary>
        /// Returns the static key, which subclasses inherit unless they override this method.
        /// </summary>
        public virtual String getFactoryIdentifier()
        {
            return FactoryIdentifier;
        }
        #endregion
    }
}
