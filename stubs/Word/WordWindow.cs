// Stands in for the Microsoft Word window that the reporting system hosts: edits the text of one
// document in place, keeping its bookmarks with their text; Ctrl+S asks the host to save.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Word
{
    /// <summary>
    /// Shows and edits a <see cref="WordDocument"/>. Bookmarked text is shown in blue.
    /// </summary>
    public class WordWindow : UserControl
    {
        private readonly RichTextBox mText = new RichTextBox();
        private WordDocument mDocument;
        private string mShownText = "";
        private bool mShowing;

        /// <summary>
        /// Raised after the user changed the document's text.
        /// </summary>
        public event EventHandler DocumentChanged;

        /// <summary>
        /// Raised when the user asks for the document to be saved (Ctrl+S).
        /// </summary>
        public event EventHandler SaveRequested;

        /// <summary>
        /// An empty window.
        /// </summary>
        public WordWindow()
        {
            mText.Dock = DockStyle.Fill;
            mText.AcceptsTab = true;
            mText.HideSelection = false;
            mText.Font = new Font(FontFamily.GenericSansSerif, 10f);
            mText.TextChanged += new EventHandler(mText_TextChanged);
            mText.KeyDown += new KeyEventHandler(mText_KeyDown);
            Controls.Add(mText);
            ShowDocument();
        }

        /// <summary>
        /// The document shown, or null.
        /// </summary>
        public WordDocument Document
        {
            get { return mDocument; }
            set
            {
                mDocument = value;
                ShowDocument();
            }
        }

        /// <summary>
        /// Whether the user may not change the text.
        /// </summary>
        public bool Protected
        {
            get { return mText.ReadOnly; }
            set { mText.ReadOnly = value; }
        }

        /// <summary>
        /// Position of the cursor in the document's text.
        /// </summary>
        public int SelectionStart
        {
            get { return Math.Min(mText.SelectionStart, mShownText.Length); }
        }

        /// <summary>
        /// Selects part of the text.
        /// </summary>
        public void Select(int start, int length)
        {
            mText.Select(start, length);
        }

        /// <summary>
        /// Shows the document's text again, after it was changed other than by typing.
        /// </summary>
        public void ShowDocument()
        {
            mShowing = true;
            try
            {
                int cursor = mText.SelectionStart;
                mText.Enabled = mDocument != null;
                mText.Text = mDocument == null ? "" : mDocument.Text;
                mShownText = mText.Text;
                if (mDocument != null)
                {
                    foreach (WordBookmark bookmark in mDocument.Bookmarks)
                    {
                        mText.Select(bookmark.Start, bookmark.End - bookmark.Start);
                        mText.SelectionColor = Color.Blue;
                    }
                }
                mText.Select(Math.Min(cursor, mShownText.Length), 0);
            }
            finally
            {
                mShowing = false;
            }
        }

        private void mText_TextChanged(object sender, EventArgs e)
        {
            if (mShowing || mDocument == null)
            {
                return;
            }
            string text = mText.Text;
            int prefix = 0;
            int limit = Math.Min(text.Length, mShownText.Length);
            while (prefix < limit && text[prefix] == mShownText[prefix])
            {
                prefix++;
            }
            int suffix = 0;
            while (suffix < limit - prefix && text[text.Length - 1 - suffix] == mShownText[mShownText.Length - 1 - suffix])
            {
                suffix++;
            }
            mDocument.Replace(prefix, mShownText.Length - suffix, text.Substring(prefix, text.Length - suffix - prefix));
            mShownText = text;
            if (DocumentChanged != null)
            {
                DocumentChanged(this, EventArgs.Empty);
            }
        }

        private void mText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                e.SuppressKeyPress = true;
                if (SaveRequested != null)
                {
                    SaveRequested(this, EventArgs.Empty);
                }
            }
        }
    }
}
