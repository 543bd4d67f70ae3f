// Part of the stand-in for the Infragistics WinForms controls: the date editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A date editor with a drop-down calendar that can also be empty: Value is a DateTime (today
    /// until set), or null when no date is set (the editor then shows NullText).
    /// </summary>
    public class UltraDateTimeEditor : TextEditorControlBase
    {
        private readonly DateTimePicker mPicker = new DateTimePicker();
        private object mValue = DateTime.Today;
        private string mMaskInput;
        private string mNullText = string.Empty;
        private bool mSetting;

        /// <summary>
        /// Creates a date editor showing today.
        /// </summary>
        public UltraDateTimeEditor()
        {
            mPicker.ValueChanged += Picker_ValueChanged;
            EditControl = mPicker;
            Size = new Size(100, 21);
            ShowValue();
        }

        /// <summary>
        /// Raised when Value changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The date, or null when none is set. DBNull is taken as null.
        /// </summary>
        [Bindable(true)]
        public object Value
        {
            get { return mValue; }
            set
            {
                object date = value == null || value is DBNull ? null : (object)Convert.ToDateTime(value);
                if (Equals(date, mValue))
                {
                    return;
                }
                mValue = date;
                ShowValue();
                OnValueChanged();
            }
        }

        /// <summary>
        /// The date as a DateTime; MinDate when no date is set.
        /// </summary>
        public DateTime DateTime
        {
            get { return mValue == null ? MinDate : (DateTime)mValue; }
            set { Value = value; }
        }

        /// <summary>
        /// The earliest date the editor accepts.
        /// </summary>
        public DateTime MinDate
        {
            get { return mPicker.MinDate; }
            set { mPicker.MinDate = value; }
        }

        /// <summary>
        /// The input mask; "{date}" edits the date only, a mask with time parts also the time.
        /// </summary>
        public string MaskInput
        {
            get { return mMaskInput; }
            set
            {
                mMaskInput = value;
                ShowValue();
            }
        }

        /// <summary>
        /// How the text is shown when the editor does not have the focus.
        /// </summary>
        public MaskMode MaskDisplayMode { get; set; }

        /// <summary>
        /// Text shown when no date is set.
        /// </summary>
        public string NullText
        {
            get { return mNullText; }
            set
            {
                mNullText = value ?? string.Empty;
                ShowValue();
            }
        }

        /// <summary>
        /// True when no date is set.
        /// </summary>
        public bool EditorTextIsNull()
        {
            return mValue == null;
        }

        /// <summary>
        /// Closes the drop-down calendar if it is open.
        /// </summary>
        public void CloseUp()
        {
            if (mPicker.Focused)
            {
                mPicker.Visible = false;
                mPicker.Visible = true;
            }
        }

        private void ShowValue()
        {
            mSetting = true;
            try
            {
                if (mValue == null)
                {
                    mPicker.Format = DateTimePickerFormat.Custom;
                    mPicker.CustomFormat = mNullText.Length == 0 ? " " : "'" + mNullText.Replace("'", "") + "'";
                }
                else
                {
                    bool time = mMaskInput != null && (mMaskInput.Contains("{time}") || mMaskInput.Contains("hh") || mMaskInput.Contains("mm"));
                    mPicker.Format = time ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
                    if (time)
                    {
                        mPicker.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " "
                            + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                    }
                    DateTime date = (DateTime)mValue;
                    if (date >= mPicker.MinDate && date <= mPicker.MaxDate)
                    {
                        mPicker.Value = date;
                    }
                }
            }
            finally
            {
                mSetting = false;
            }
        }

        private void Picker_ValueChanged(object sender, EventArgs e)
        {
            if (mSetting)
            {
                return;
            }
            mValue = mPicker.Value;
            ShowValue();
            OnValueChanged();
        }

        /// <summary>
        /// Delete or Backspace clears the date.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back))
            {
                Value = null;
                e.Handled = true;
            }
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
