// Part of the stand-in for the Infragistics WinForms controls: the base of the text editors.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Base of the editors: a Windows Forms editing control filling the editor, with the
    /// ButtonsRight buttons beside it. Text, keys and focus events of the inner control are the
    /// editor's own.
    /// </summary>
    public abstract class TextEditorControlBase : UltraControlBase
    {
        private readonly EditorButtonsCollection mButtonsRight = new EditorButtonsCollection();
        private readonly List<EditorButtonControl> mButtonControls = new List<EditorButtonControl>();
        private Appearance mAppearance;
        private Control mEditControl;

        /// <summary>
        /// Creates the editor.
        /// </summary>
        protected TextEditorControlBase()
        {
            mButtonsRight.Changed += delegate { CreateButtons(); };
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// Raised when one of the push buttons is clicked.
        /// </summary>
        public event EditorButtonEventHandler EditorButtonClick;

        /// <summary>
        /// The buttons at the right of the editor.
        /// </summary>
        public EditorButtonsCollection ButtonsRight
        {
            get { return mButtonsRight; }
        }

        /// <summary>
        /// Colours and font of the editor.
        /// </summary>
        public Appearance Appearance
        {
            get
            {
                if (mAppearance == null)
                {
                    mAppearance = new Appearance();
                    mAppearance.Changed += delegate { ApplyAppearance(); };
                }
                return mAppearance;
            }
        }

        /// <summary>
        /// The border drawn around the editor.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>
        /// The text shown in the editor.
        /// </summary>
        public override string Text
        {
            get { return mEditControl != null ? mEditControl.Text : base.Text; }
            set
            {
                if (mEditControl != null)
                {
                    mEditControl.Text = value;
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// The inner Windows Forms control that does the editing.
        /// </summary>
        internal Control EditControl
        {
            get { return mEditControl; }
            set
            {
                mEditControl = value;
                mEditControl.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
                mEditControl.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
                mEditControl.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
                mEditControl.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
                mEditControl.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
                mEditControl.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
                mEditControl.Click += delegate { OnClick(EventArgs.Empty); };
                mEditControl.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
                mEditControl.GotFocus += delegate { OnGotFocus(EventArgs.Empty); };
                mEditControl.LostFocus += delegate { OnLostFocus(EventArgs.Empty); };
                Controls.Add(mEditControl);
                ApplyAppearance();
                PerformLayout();
            }
        }

        /// <summary>
        /// Raises EditorButtonClick and the button's own Click.
        /// </summary>
        internal void OnEditorButtonClick(EditorButton button)
        {
            EditorButtonEventArgs e = new EditorButtonEventArgs(button);
            button.OnClick(e);
            if (EditorButtonClick != null)
            {
                EditorButtonClick(this, e);
            }
        }

        /// <summary>
        /// Raised for a click on a spin button; overridden by editors that have spin events.
        /// </summary>
        internal virtual void OnSpinButtonClick(SpinEditorButton button, SpinButtonItem item)
        {
        }

        /// <summary>
        /// Focuses the inner control.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (mEditControl != null && !mEditControl.Focused)
            {
                mEditControl.Focus();
            }
        }

        /// <summary>
        /// Passes the enabled state to the inner control.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            foreach (EditorButtonControl b in mButtonControls)
            {
                b.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Places the inner control and the buttons.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int right = ClientSize.Width;
            for (int i = mButtonControls.Count - 1; i >= 0; i--)
            {
                EditorButtonControl b = mButtonControls[i];
                if (!b.Shown)
                {
                    continue;
                }
                right -= b.Width;
                b.SetBounds(right, 0, b.Width, ClientSize.Height);
            }
            if (mEditControl != null)
            {
                mEditControl.SetBounds(0, 0, Math.Max(0, right), ClientSize.Height);
            }
        }

        private void ApplyAppearance()
        {
            if (mAppearance != null && mEditControl != null)
            {
                mAppearance.ApplyTo(mEditControl);
            }
        }

        private void CreateButtons()
        {
            foreach (EditorButtonControl b in mButtonControls)
            {
                Controls.Remove(b);
                b.Dispose();
            }
            mButtonControls.Clear();
            foreach (EditorButtonBase button in mButtonsRight)
            {
                EditorButtonBase current = button;
                SpinEditorButton spin = button as SpinEditorButton;
                if (spin != null)
                {
                    AddButton("\u25B2", spin.Visible, delegate { OnSpinButtonClick(spin, SpinButtonItem.NextItem); });
                    AddButton("\u25BC", spin.Visible, delegate { OnSpinButtonClick(spin, SpinButtonItem.PreviousItem); });
                }
                else
                {
                    EditorButton push = (EditorButton)button;
                    EditorButtonControl b = AddButton(push.Text, push.Visible, delegate { OnEditorButtonClick(push); });
                    if (push.HasAppearance)
                    {
                        push.Appearance.ApplyTo(b);
                        b.Image = push.Appearance.GetImage(null);
                    }
                }
            }
            PerformLayout();
        }

        private EditorButtonControl AddButton(string text, bool visible, EventHandler click)
        {
            EditorButtonControl b = new EditorButtonControl();
            b.Text = text;
            b.Shown = visible;
            b.Visible = visible;
            b.Enabled = Enabled;
            b.Width = Math.Max(18, TextRenderer.MeasureText(text, Font).Width + 6);
            b.Click += click;
            mButtonControls.Add(b);
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// A small button at the side of an editor, drawn with its text and image centred.
        /// </summary>
        private class EditorButtonControl : Control
        {
            private bool mPressed;

            internal EditorButtonControl()
            {
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            }

            internal bool Shown { get; set; }

            internal Image Image { get; set; }

            protected override void OnPaint(PaintEventArgs e)
            {
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, mPressed ? ButtonState.Pushed : Enabled ? ButtonState.Normal : ButtonState.Inactive);
                if (Image != null)
                {
                    e.Graphics.DrawImage(Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
                }
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                mPressed = true;
                Invalidate();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                mPressed = false;
                Invalidate();
            }
        }
    }

    /// <summary>
    /// A text box editor.
    /// </summary>
    public class UltraTextEditor : TextEditorControlBase
    {
        private readonly TextBox mTextBox = new TextBox();

        /// <summary>
        /// Creates an empty text editor.
        /// </summary>
        public UltraTextEditor()
        {
            mTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            EditControl = mTextBox;
            Size = new Size(100, 21);
        }

        /// <summary>
        /// Character shown in place of each typed character; '\0' shows the text.
        /// </summary>
        public char PasswordChar
        {
            get { return mTextBox.PasswordChar; }
            set { mTextBox.PasswordChar = value; }
        }
    }
}
