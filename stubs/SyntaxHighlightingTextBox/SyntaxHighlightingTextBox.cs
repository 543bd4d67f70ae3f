// Stands in for UrielGuy.SyntaxHighlightingTextBox, a source-only rich text box that colours
// keywords, comments and strings as the text is typed.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UrielGuy.SyntaxHighlightingTextBox
{
    /// <summary>How far a highlighted token reaches.</summary>
    public enum DescriptorType
    {
        /// <summary>The word itself.</summary>
        Word,
        /// <summary>From the token to the end of its line.</summary>
        ToEOL,
        /// <summary>From the token to its close token.</summary>
        ToCloseToken
    }

    /// <summary>How a token is recognised in the text.</summary>
    public enum DescriptorRecognition
    {
        /// <summary>The token is a whole word between separators.</summary>
        WholeWord,
        /// <summary>A word or text that starts with the token.</summary>
        StartsWith
    }

    /// <summary>A token and the colour and font it is shown in.</summary>
    public class HighlightDescriptor
    {
        /// <summary>Describes a token that reaches as far as <paramref name="descriptorType"/> says.</summary>
        public HighlightDescriptor(string token, Color color, Font font, DescriptorType descriptorType,
            DescriptorRecognition descriptorRecognition, bool useForAutoComplete)
            : this(token, null, color, font, descriptorType, descriptorRecognition, useForAutoComplete)
        {
        }

        /// <summary>Describes a token that reaches to its close token.</summary>
        public HighlightDescriptor(string token, string closeToken, Color color, Font font, DescriptorType descriptorType,
            DescriptorRecognition descriptorRecognition, bool useForAutoComplete)
        {
            Token = token;
            CloseToken = closeToken;
            Color = color;
            Font = font;
            DescriptorType = descriptorType;
            DescriptorRecognition = descriptorRecognition;
            UseForAutoComplete = useForAutoComplete;
        }

        /// <summary>The text that starts the highlighted part.</summary>
        public string Token { get; private set; }
        /// <summary>The text that ends a ToCloseToken part.</summary>
        public string CloseToken { get; private set; }
        /// <summary>The colour of the part.</summary>
        public Color Color { get; private set; }
        /// <summary>The font of the part; null keeps the box's font.</summary>
        public Font Font { get; private set; }
        /// <summary>How far the part reaches.</summary>
        public DescriptorType DescriptorType { get; private set; }
        /// <summary>How the token is recognised.</summary>
        public DescriptorRecognition DescriptorRecognition { get; private set; }
        /// <summary>Whether the token is offered as a completion.</summary>
        public bool UseForAutoComplete { get; private set; }
    }

    /// <summary>
    /// A rich text box that colours its text by its highlight descriptors each time the text changes.
    /// </summary>
    public class SyntaxHighlightingTextBox : RichTextBox
    {
        private bool mbPainting;

        /// <summary>The tokens to colour, tried in the order added.</summary>
        public List<HighlightDescriptor> HighlightDescriptors { get; } = new List<HighlightDescriptor>();

        /// <summary>The characters that end a word.</summary>
        public List<char> Seperators { get; } = new List<char>();

        /// <summary>Whether tokens match only with the same case.</summary>
        public bool CaseSensitive { get; set; }

        /// <summary>Whether completions are limited to the descriptors marked for auto-complete.</summary>
        public bool FilterAutoComplete { get; set; }

        /// <summary>Number of edits that can be undone.</summary>
        public int MaxUndoRedoSteps { get; set; }

        /// <summary>Takes the focus when clicked (Mono's rich text box does not after a modal dialog closed).</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused)
            {
                Focus();
            }
            base.OnMouseDown(e);
        }

        /// <summary>Colours the text again after it changed.</summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            if (!mbPainting)
            {
                Highlight();
            }
            base.OnTextChanged(e);
        }

        private void Highlight()
        {
            mbPainting = true;
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            try
            {
                string text = Text;
                SelectAll();
                SelectionColor = ForeColor;
                SelectionFont = Font;
                int i = 0;
                while (i < text.Length)
                {
                    int length = 0;
                    HighlightDescriptor found = null;
                    foreach (HighlightDescriptor descriptor in HighlightDescriptors)
                    {
                        length = MatchLength(text, i, descriptor);
                        if (length > 0)
                        {
                            found = descriptor;
                            break;
                        }
                    }
                    if (found == null)
                    {
                        i++;
                        continue;
                    }
                    Select(i, length);
                    SelectionColor = found.Color;
                    SelectionFont = found.Font ?? Font;
                    i += length;
                }
            }
            finally
            {
                Select(selectionStart, selectionLength);
                SelectionColor = ForeColor;
                mbPainting = false;
            }
        }

        private int MatchLength(string text, int start, HighlightDescriptor descriptor)
        {
            string token = descriptor.Token;
            if (string.IsNullOrEmpty(token) || string.Compare(text, start, token, 0, token.Length, !CaseSensitive) != 0 ||
                (descriptor.DescriptorType == DescriptorType.Word && start > 0 && !Seperators.Contains(text[start - 1])))
            {
                return 0;
            }
            int end = start + token.Length;
            switch (descriptor.DescriptorType)
            {
                case DescriptorType.ToEOL:
                    int eol = text.IndexOf('\n', end);
                    return (eol < 0 ? text.Length : eol) - start;
                case DescriptorType.ToCloseToken:
                    int close = text.IndexOf(descriptor.CloseToken ?? token, end, CaseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase);
                    return (close < 0 ? text.Length : close + (descriptor.CloseToken ?? token).Length) - start;
                default:
                    int wordEnd = end;
                    while (wordEnd < text.Length && !Seperators.Contains(text[wordEnd]))
                    {
                        wordEnd++;
                    }
                    if (descriptor.DescriptorRecognition == DescriptorRecognition.WholeWord && wordEnd != end)
                    {
                        return 0;
                    }
                    return wordEnd - start;
            }
        }
    }
}
