/*
 * Lists thirteen control kinds for the form designer host, covering date and time, numeric and
 * text entry, labels, combo boxes, check boxes and radio buttons, and a separator.
 */
using System;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host
{
    public enum ControlType
    {
        /// <summary>
        /// Values are implicit and start at 0, so reordering members changes their integers.
        /// </summary>
        DateTime,
        Time,
        Date,
        Numeric,
        TextBox,
        MultiLineTextBox,
        DataMappedLabel,
        ComboBox,
        TextBoxBrowser,
        CheckBox,
        RadioButton,
        MaskedTextBox,
        Seperator

    }
}
