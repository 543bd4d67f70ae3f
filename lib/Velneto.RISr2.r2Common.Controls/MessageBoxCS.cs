using System;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// The program's message boxes: the text and caption are translated unless the caller passes
    /// translate = false (the text is then shown as given).
    /// </summary>
    public static class MessageBoxCS
    {
        private const string csDefaultCaption = "Vue RIS";

        /// <summary>Shows a message.</summary>
        public static DialogResult Show(string text)
        {
            return Show(null, text, csDefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.None, true);
        }

        /// <summary>Shows a message.</summary>
        public static DialogResult Show(string text, bool translate)
        {
            return Show(null, text, csDefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.None, translate);
        }

        /// <summary>Shows a message.</summary>
        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, true);
        }

        /// <summary>Shows a message.</summary>
        public static DialogResult Show(string text, string caption, bool translate)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, translate);
        }

        /// <summary>Shows a question.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, true);
        }

        /// <summary>Shows a question.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, bool translate)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, translate);
        }

        /// <summary>Shows a question.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, true);
        }

        /// <summary>Shows a question.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool translate)
        {
            return Show(null, text, caption, buttons, icon, translate);
        }

        /// <summary>Shows a question with the given default button.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(GUIIntercept.ApplyTranslation(text), GUIIntercept.ApplyTranslation(caption), buttons, icon, defaultButton);
        }

        /// <summary>Shows a question.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxExIcon icon)
        {
            return Show(null, text, caption, buttons, ToIcon(icon), true);
        }

        /// <summary>Shows a question.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxExIcon icon, bool translate)
        {
            return Show(null, text, caption, buttons, ToIcon(icon), translate);
        }

        /// <summary>Shows a message over the owner.</summary>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, csDefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.None, true);
        }

        /// <summary>Shows a message over the owner.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, true);
        }

        /// <summary>Shows a message over the owner.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, bool translate)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, translate);
        }

        /// <summary>Shows a question over the owner.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None, true);
        }

        /// <summary>Shows a question over the owner.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, true);
        }

        /// <summary>Shows a question over the owner.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool translate)
        {
            if (translate)
            {
                text = GUIIntercept.ApplyTranslation(text);
                caption = GUIIntercept.ApplyTranslation(caption);
            }
            if (owner == null)
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        /// <summary>Shows an error and writes it to the log.</summary>
        public static void ShowException(Exception exception)
        {
            ShowException(null, exception, csDefaultCaption, string.Empty, true);
        }

        /// <summary>Shows an error with the caller's explanation and writes it to the log.</summary>
        public static void ShowException(IWin32Window owner, Exception exception, string caption, string text)
        {
            ShowException(owner, exception, caption, text, true);
        }

        /// <summary>Shows an error with the caller's explanation and writes it to the log.</summary>
        public static void ShowException(IWin32Window owner, Exception exception, string caption, string text, bool translate)
        {
            Logger.Error(text, exception);
            if (translate)
            {
                text = GUIIntercept.ApplyTranslation(text);
                caption = GUIIntercept.ApplyTranslation(caption);
            }
            string message = exception == null ? text : (string.IsNullOrEmpty(text) ? exception.Message : text + Environment.NewLine + Environment.NewLine + exception.Message);
            Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, false);
        }

        private static MessageBoxIcon ToIcon(MessageBoxExIcon icon)
        {
            switch (icon)
            {
                case MessageBoxExIcon.Error:
                    return MessageBoxIcon.Error;
                case MessageBoxExIcon.Exclamation:
                    return MessageBoxIcon.Exclamation;
                default:
                    return MessageBoxIcon.Information;
            }
        }
    }
}
