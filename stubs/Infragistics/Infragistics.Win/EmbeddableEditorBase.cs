// Part of the stand-in for the Infragistics WinForms controls: the editors embedded in grid cells.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// The editor of a grid column or cell. It converts values through its data filter and, while
    /// a cell is edited, gives access to the editing control.
    /// </summary>
    public class EmbeddableEditorBase
    {
        private readonly Func<Control> mEditControl;

        /// <summary>
        /// Creates an editor whose editing control, while in edit mode, is given by editControl.
        /// </summary>
        internal EmbeddableEditorBase(Func<Control> editControl)
        {
            mEditControl = editControl;
        }

        /// <summary>
        /// Converts values between the data source, the editor and the display.
        /// </summary>
        public IEditorDataFilter DataFilter { get; set; }

        /// <summary>
        /// True while the editor's cell is being edited.
        /// </summary>
        public bool IsInEditMode
        {
            get { return EditControl != null; }
        }

        /// <summary>
        /// Caret position in the text being edited.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                TextBoxBase box = EditControl as TextBoxBase;
                return box != null ? box.SelectionStart : 0;
            }
            set
            {
                TextBoxBase box = EditControl as TextBoxBase;
                if (box != null)
                {
                    box.SelectionStart = value;
                    box.SelectionLength = 0;
                }
            }
        }

        /// <summary>
        /// Length of the text being edited.
        /// </summary>
        public int TextLength
        {
            get
            {
                Control control = EditControl;
                return control != null ? control.Text.Length : 0;
            }
        }

        internal Control EditControl
        {
            get { return mEditControl == null ? null : mEditControl(); }
        }

        /// <summary>
        /// Converts value in the given direction through the data filter; unchanged without one or
        /// when the filter does not handle it.
        /// </summary>
        internal object Convert(ConversionDirection direction, object value)
        {
            if (DataFilter == null)
            {
                return value;
            }
            EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(direction, value);
            object result = DataFilter.Convert(args);
            return args.Handled ? result : value;
        }
    }

    /// <summary>
    /// An editor that edits its value as text.
    /// </summary>
    public class EditorWithText : EmbeddableEditorBase
    {
        internal EditorWithText(Func<Control> editControl) : base(editControl)
        {
        }

        /// <summary>
        /// The text box being edited, or null outside edit mode.
        /// </summary>
        public TextBox TextBox
        {
            get { return EditControl as TextBox; }
        }
    }

    /// <summary>
    /// Converts the values an editor works with: from the data source (owner) to the editor and
    /// back, and from the editor to the displayed text and back.
    /// </summary>
    public interface IEditorDataFilter
    {
        /// <summary>
        /// Returns the converted value and sets args.Handled; unhandled conversions keep the value.
        /// </summary>
        object Convert(EditorDataFilterConvertArgs args);
    }

    /// <summary>
    /// The direction of a data filter conversion.
    /// </summary>
    public enum ConversionDirection
    {
        EditorToOwner,
        OwnerToEditor,
        EditorToDisplay,
        DisplayToEditor
    }

    /// <summary>
    /// One conversion asked of a data filter. For a check box the editor value is a CheckState.
    /// </summary>
    public class EditorDataFilterConvertArgs : EventArgs
    {
        internal EditorDataFilterConvertArgs(ConversionDirection direction, object value)
        {
            Direction = direction;
            Value = value;
            IsValid = true;
        }

        /// <summary>
        /// Which way the value is converted.
        /// </summary>
        public ConversionDirection Direction { get; private set; }

        /// <summary>
        /// The value to convert.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Set by the filter when it converted the value.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Set to false by the filter when the value cannot be converted.
        /// </summary>
        public bool IsValid { get; set; }
    }
}
