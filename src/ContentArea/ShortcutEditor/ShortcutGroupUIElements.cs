/*
 * Adds a small warning-image button to Infragistics group box headers by acting as a UI element
 * creation filter. On the first header, it creates and styles the button and fixes its position
 * from that header's bounds. Later headers reuse the same button and coordinates.
 * VisibleErrorButton switches the image's alpha and dirties the parent so it repaints, so it needs
 * a button to exist first.
 */
using System;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using Appearance = Infragistics.Win.Appearance;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ShortcutEditor
{
	public class ShortcutGroupUIElements : IUIElementCreationFilter, IDisposable
	{
		private ButtonUIElement btnError = null;
		private IWin32Window mParentWindow;
		private const int SIZE = 17;
		private int yParentRect;
		private int xParentRect;

		public ShortcutGroupUIElements(IWin32Window parent)
		{
			mParentWindow = parent;
		}

		public bool VisibleErrorButton { set 
		{
			if (value)
			{
				btnError.Appearance.ImageBackgroundAlpha = Alpha.Default;
			}
			else
			{
				btnError.Appearance.ImageBackgroundAlpha = Alpha.Transparent;
			}
			btnError.Parent.DirtyChildElements(true);
		} }

		public void AfterCreateChildElements(UIElement parent)
		{
			if (btnError == null && parent is Infragistics.Win.Misc.GroupBoxHeaderUIElement)
			{
				Infragistics.Win.Misc.GroupBoxHeaderUIElement pBox = (Infragistics.Win.Misc.GroupBoxHeaderUIElement)parent;
				btnError = new ButtonUIElement(parent);

				Rectangle rc = parent.Rect;
				// Right-aligned with a 3-pixel margin: a header at X 10 and width 200 gives 10 +
				// 200 - 17 - 3 = 190.
				xParentRect = rc.X + rc.Width - SIZE- 3;
				yParentRect = rc.Y + 7;

				drawErrorButton();

				btnError.Text = "";
				btnError.Appearance = new Appearance();
				btnError.Appearance.BackColor = Color.Transparent;
				btnError.Appearance.BackColor2 = Color.Transparent;
				btnError.Appearance.BorderColor = Color.Transparent;
				btnError.Appearance.BorderColor2 = Color.Transparent;
				btnError.Appearance.BorderColor3DBase = Color.Transparent;
				
				btnError.Appearance.ThemedElementAlpha = Alpha.Transparent;
				btnError.Appearance.ImageBackground = Properties.Resources.configuration_warning;
				btnError.Appearance.ImageBackgroundAlpha = Alpha.Transparent;
				parent.ChildElements.Add(btnError);

			}
			else if (parent is Infragistics.Win.Misc.GroupBoxHeaderUIElement)
			{
				Rectangle rc = parent.RectInsideBorders;
				drawErrorButton();
				// Re-added on each rebuild, keeping the position computed at first creation.
				parent.ChildElements.Add(btnError);
			}
		}

		public bool BeforeCreateChildElements(UIElement parent)
		{
			// Returning false lets the element build its default children before
			// AfterCreateChildElements runs.
			return false;
		}

		public void Dispose()
		{
		}
		public void drawErrorButton()
		{
			btnError.Rect = new Rectangle(xParentRect, yParentRect, SIZE, SIZE);
		}
	}
}
