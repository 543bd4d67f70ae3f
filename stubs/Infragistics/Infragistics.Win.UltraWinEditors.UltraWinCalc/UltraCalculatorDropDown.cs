// Part of the stand-in for the Infragistics WinForms controls: the numeric calculator editor.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// A numeric editor whose spin buttons raise EditorSpinButtonClick; the button's Editor is a
    /// CalcDropDownEditor over the value being edited (the editor's own, or a grid cell's).
    /// </summary>
    public class UltraCalculatorDropDown : TextEditorControlBase
    {
        private readonly TextBox mTextBox = new TextBox();

        /// <summary>
        /// Creates an empty editor.
        /// </summary>
        public UltraCalculatorDropDown()
        {
            mTextBox.TextAlign = HorizontalAlignment.Right;
            EditControl = mTextBox;
            Size = new Size(100, 21);
        }

        /// <summary>
        /// Raised when a half of a spin button is clicked.
        /// </summary>
        public event SpinButtonClickEventHandler EditorSpinButtonClick;

        internal override void OnSpinButtonClick(SpinEditorButton button, SpinButtonItem item)
        {
            button.Editor = new CalcDropDownEditor(() => mTextBox.Text, v => mTextBox.Text = Convert.ToString(v, CultureInfo.CurrentCulture), () => mTextBox);
            RaiseSpinButtonClick(button, item);
        }

        /// <summary>
        /// Raises EditorSpinButtonClick for button, whose Editor is already set.
        /// </summary>
        internal void RaiseSpinButtonClick(SpinEditorButton button, SpinButtonItem item)
        {
            if (EditorSpinButtonClick != null)
            {
                EditorSpinButtonClick(this, new SpinButtonClickEventArgs(button, item));
            }
        }
    }

    /// <summary>
    /// The editor of a calculator drop-down: reads and writes the value it edits.
    /// </summary>
    public class CalcDropDownEditor : EditorWithText
    {
        private readonly Func<object> mGetValue;
        private readonly Action<object> mSetValue;

        internal CalcDropDownEditor(Func<object> getValue, Action<object> setValue, Func<Control> editControl) : base(editControl)
        {
            mGetValue = getValue;
            mSetValue = setValue;
        }

        /// <summary>
        /// The value edited.
        /// </summary>
        public object Value
        {
            get { return mGetValue(); }
            set { mSetValue(value); }
        }

        /// <summary>
        /// True when the value is empty or a number.
        /// </summary>
        public bool IsValid
        {
            get
            {
                object value = mGetValue();
                if (value == null || value is DBNull)
                {
                    return true;
                }
                decimal number;
                return value is IConvertible && !(value is string) || decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out number) || value.ToString().Trim().Length == 0;
            }
        }
    }
}
