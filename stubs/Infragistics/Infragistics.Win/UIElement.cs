// Part of the stand-in for the Infragistics WinForms controls: the element tree the controls lay out and draw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// A rectangular part of a control (a header, a row, an item, a button ...). Controls build a
    /// tree of elements when they lay themselves out, give a creation filter the chance to change
    /// it, then draw and hit-test from it.
    /// </summary>
    public abstract class UIElement
    {
        private readonly UIElementsCollection mChildElements;

        /// <summary>
        /// Creates an element below parent (null for the root of a control).
        /// </summary>
        protected UIElement(UIElement parent)
        {
            Parent = parent;
            Enabled = true;
            mChildElements = new UIElementsCollection(this);
        }

        /// <summary>
        /// The element this one lies in; null for the root.
        /// </summary>
        public UIElement Parent { get; internal set; }

        /// <summary>
        /// Bounds in the control's client coordinates.
        /// </summary>
        public Rectangle Rect { get; set; }

        /// <summary>
        /// The bounds less a one-pixel border.
        /// </summary>
        public Rectangle RectInsideBorders
        {
            get
            {
                Rectangle r = Rect;
                r.Inflate(-1, -1);
                return r;
            }
        }

        /// <summary>
        /// The elements inside this one.
        /// </summary>
        public UIElementsCollection ChildElements
        {
            get { return mChildElements; }
        }

        /// <summary>
        /// False when the element does not react to the mouse.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// The object this element shows (a row, a cell, an item ...), if any.
        /// </summary>
        internal object Context { get; set; }

        /// <summary>
        /// The control the element tree belongs to.
        /// </summary>
        internal Control Control
        {
            get
            {
                UIElement e = this;
                while (e.Parent != null)
                {
                    e = e.Parent;
                }
                return e.OwnerControl;
            }
        }

        /// <summary>
        /// Set on the root element: the control that owns the tree.
        /// </summary>
        internal Control OwnerControl { get; set; }

        /// <summary>
        /// The innermost element under point (client coordinates), or this one.
        /// </summary>
        public virtual UIElement ElementFromPoint(Point point)
        {
            for (int i = mChildElements.Count - 1; i >= 0; i--)
            {
                UIElement child = mChildElements[i];
                if (child.Rect.Contains(point))
                {
                    return child.ElementFromPoint(point);
                }
            }
            return this;
        }

        /// <summary>
        /// The object of the given type this element or one of its ancestors shows, or null.
        /// </summary>
        public object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
            {
                if (e.Context != null && type.IsInstanceOfType(e.Context))
                {
                    return e.Context;
                }
            }
            return null;
        }

        /// <summary>
        /// This element or its nearest ancestor of the given type, or null.
        /// </summary>
        public UIElement GetAncestor(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
            {
                if (type.IsInstanceOfType(e))
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// Marks the children as out of date; the control lays them out again and, when invalidate
        /// is true, repaints.
        /// </summary>
        public void DirtyChildElements(bool invalidate)
        {
            Control control = Control;
            if (control != null && invalidate)
            {
                control.Invalidate();
            }
        }

        /// <summary>
        /// Draws this element, then its children.
        /// </summary>
        internal void Draw(Graphics g)
        {
            DrawSelf(g);
            foreach (UIElement child in mChildElements)
            {
                child.Draw(g);
            }
        }

        /// <summary>
        /// Draws this element's own content; nothing by default.
        /// </summary>
        internal virtual void DrawSelf(Graphics g)
        {
        }
    }

    /// <summary>
    /// The child elements of an element.
    /// </summary>
    public class UIElementsCollection : IEnumerable<UIElement>
    {
        private readonly UIElement mOwner;
        private readonly List<UIElement> mItems = new List<UIElement>();

        internal UIElementsCollection(UIElement owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// Number of children.
        /// </summary>
        public int Count
        {
            get { return mItems.Count; }
        }

        /// <summary>
        /// The child at index.
        /// </summary>
        public UIElement this[int index]
        {
            get { return mItems[index]; }
        }

        /// <summary>
        /// Adds an element as a child.
        /// </summary>
        public void Add(UIElement element)
        {
            element.Parent = mOwner;
            mItems.Add(element);
        }

        internal void Clear()
        {
            mItems.Clear();
        }

        /// <summary>
        /// Enumerates the children.
        /// </summary>
        public IEnumerator<UIElement> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Base of button elements: draws its appearance's background image and text.
    /// </summary>
    public abstract class ButtonUIElementBase : UIElement
    {
        private Appearance mAppearance;

        /// <summary>
        /// Creates a button element below parent.
        /// </summary>
        protected ButtonUIElementBase(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// How the button looks.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance ?? (mAppearance = new Appearance()); }
            set { mAppearance = value; }
        }

        internal virtual string ButtonText
        {
            get { return null; }
        }

        internal override void DrawSelf(Graphics g)
        {
            Appearance app = Appearance;
            if (!app.BackColor.IsEmpty && app.BackColor.A > 0)
            {
                using (Brush b = new SolidBrush(app.BackColor))
                {
                    g.FillRectangle(b, Rect);
                }
            }
            if (app.ImageBackground != null && app.ImageBackgroundAlpha != Alpha.Transparent)
            {
                g.DrawImage(app.ImageBackground, Rect);
            }
            if (!string.IsNullOrEmpty(ButtonText))
            {
                TextRenderer.DrawText(g, ButtonText, Control != null ? Control.Font : Control.DefaultFont, Rect,
                    app.ForeColor.IsEmpty ? SystemColors.ControlText : app.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>
    /// A push button element, e.g. one a creation filter adds to a header.
    /// </summary>
    public class ButtonUIElement : ButtonUIElementBase
    {
        /// <summary>
        /// Creates a button element below parent.
        /// </summary>
        public ButtonUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Text on the button.
        /// </summary>
        public string Text { get; set; }

        internal override string ButtonText
        {
            get { return Text; }
        }
    }

    /// <summary>
    /// An element that only draws text, used for captions inside other elements.
    /// </summary>
    internal class TextUIElement : UIElement
    {
        internal TextUIElement(UIElement parent, string text) : base(parent)
        {
            Text = text;
        }

        internal string Text { get; set; }
    }

    /// <summary>
    /// What a draw filter gets about the element being drawn.
    /// </summary>
    public struct UIElementDrawParams
    {
        internal UIElementDrawParams(UIElement element)
        {
            Element = element;
        }

        /// <summary>
        /// The element being drawn.
        /// </summary>
        public UIElement Element { get; private set; }
    }

    /// <summary>
    /// Arguments of the events about one element (mouse entering or leaving it).
    /// </summary>
    public class UIElementEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for element.
        /// </summary>
        public UIElementEventArgs(UIElement element)
        {
            Element = element;
        }

        /// <summary>
        /// The element concerned.
        /// </summary>
        public UIElement Element { get; private set; }
    }

    /// <summary>
    /// Handler of the events about one element.
    /// </summary>
    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    /// <summary>
    /// Lets the program change the child elements a control creates.
    /// </summary>
    public interface IUIElementCreationFilter
    {
        /// <summary>
        /// Called after the children of parent were created; may add, move or remove them.
        /// </summary>
        void AfterCreateChildElements(UIElement parent);

        /// <summary>
        /// Called before the children of parent are created; true skips the control's own children.
        /// </summary>
        bool BeforeCreateChildElements(UIElement parent);
    }

    /// <summary>
    /// Lets the program take over drawing of elements.
    /// </summary>
    public interface IUIElementDrawFilter
    {
        /// <summary>
        /// Draws the element in the given phase; true when the filter did the drawing.
        /// </summary>
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);

        /// <summary>
        /// The phases of the element the filter wants to draw.
        /// </summary>
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
    }
}
