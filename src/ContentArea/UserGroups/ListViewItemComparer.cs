using System;
using System.Collections;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
	/// <summary>
	/// Implements the IComparer interface, which is used by sorting algorithms and list-ordering classes in the framework.
	/// This class compares two list view items' sub-item indicated by a column number, based on the ascending or
	/// descending ordering and then indicates which item should be closer to the start of the order.
	/// The class implements column sorting the ListView control and it basically compares the text (a list view item's
	/// sub item) in two different columns.
	/// </summary>
	class ListViewItemComparer: IComparer
	{
		private int col;
		private SortOrder order;

		/// <summary>
		/// Sorts on the first column in ascending order.
		/// </summary>
		public ListViewItemComparer()
		{
			col = 0;
			order = SortOrder.Ascending;
		}

		/// <summary>
		/// Initialises the column index and sort order variables when the constructor is called.
		/// </summary>
		public ListViewItemComparer(int column, SortOrder order)
		{
			// The column must exist in every compared item, or SubItems throws.
			col = column;
			this.order = order;
		}

		/// <summary>
		/// Compares two objects using the framework's string comparer which is done by retrieving the text from the
		/// specified sub item and then indicating which should come first or second based on whether the sort order is
		/// ascending or descending.
		/// </summary>
		public int Compare(object x, object y)
		{
			var returnVal = -1;
			// Culture-sensitive and case-sensitive, so "10" sorts before "9".
			returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
							 ((ListViewItem)y).SubItems[col].Text);
			// Only Descending reverses the order. SortOrder.None sorts ascending, the same as
			// Ascending.
			if (order == SortOrder.Descending)
			{
				returnVal *= -1;
			}
			return returnVal;
		}
	}
}
