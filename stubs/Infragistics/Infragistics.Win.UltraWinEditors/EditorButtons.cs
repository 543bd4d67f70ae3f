// Part of the stand-in for the Infragistics WinForms controls: the buttons of the editors.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Base of the buttons shown at the side of an editor.
    /// </summary>
    public abstract class EditorButtonBase : KeyedSubObjectBase
    {
        private Appearance mAppearance;
        private bool mVisible = true;

        internal event EventHandler Changed;

        /// <summary>
        /// How the button looks.
        /// </summary>
        public Appearance Appearance
        {
            get { return mAppearance ?? (mAppearance = new Appearance()); }
            set { mAppearance = value; OnChanged(); }
        }

        internal bool HasAppearance
        {
            get { return mAppearance != null; }
        }

        /// <summary>
        /// Whether the button is shown.
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; OnChanged(); }
        }

        /// <summary>
        /// The editor the button was last clicked in: the grid cell's editor inside a grid.
        /// </summary>
        public EmbeddableEditorBase Editor { get; internal set; }

        internal void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A push button at the side of an editor.
    /// </summary>
    public class EditorButton : EditorButtonBase
    {
        private string mText;

        /// <summary>
        /// Raised when the button is clicked.
        /// </summary>
        public event EditorButtonEventHandler Click;

        /// <summary>
        /// Text on the button.
        /// </summary>
        public string Text
        {
            get { return mText ?? string.Empty; }
            set { mText = value; OnChanged(); }
        }

        internal void OnClick(EditorButtonEventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }
    }

    /// <summary>
    /// A pair of up/down buttons at the side of an editor.
    /// </summary>
    public class SpinEditorButton : EditorButtonBase
    {
    }

    /// <summary>
    /// The buttons at one side of an editor.
    /// </summary>
    public class EditorButtonsCollection : KeyedSubObjectsCollectionBase<EditorButtonBase>
    {
        internal event EventHandler Changed;

        /// <summary>
        /// Adds a push button.
        /// </summary>
        public EditorButton Add(EditorButton button)
        {
            AddButton(button);
            return button;
        }

        /// <summary>
        /// Adds a spin button.
        /// </summary>
        public SpinEditorButton Add(SpinEditorButton button)
        {
            AddButton(button);
            return button;
        }

        private void AddButton(EditorButtonBase button)
        {
            mItems.Add(button);
            button.Changed += delegate { OnChanged(); };
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Arguments of a click on an editor button.
    /// </summary>
    public class EditorButtonEventArgs : EventArgs
    {
        internal EditorButtonEventArgs(EditorButtonBase button)
        {
            Button = button;
        }

        /// <summary>
        /// The button clicked.
        /// </summary>
        public EditorButtonBase Button { get; private set; }
    }

    /// <summary>
    /// Arguments of a click on a spin button.
    /// </summary>
    public class SpinButtonClickEventArgs : EventArgs
    {
        internal SpinButtonClickEventArgs(SpinEditorButton button, SpinButtonItem buttonType)
        {
            Button = button;
            ButtonType = buttonType;
        }

        /// <summary>
        /// The spin button clicked.
        /// </summary>
        public SpinEditorButton Button { get; private set; }

        /// <summary>
        /// Which half was clicked.
        /// </summary>
        public SpinButtonItem ButtonType { get; private set; }
    }

    /// <summary>
    /// The halves of a spin button.
    /// </summary>
    public enum SpinButtonItem
    {
        NextItem,
        PreviousItem
    }

    /// <summary>
    /// Handler of editor button clicks.
    /// </summary>
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    /// <summary>
    /// Handler of spin button clicks.
    /// </summary>
    public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);
}
