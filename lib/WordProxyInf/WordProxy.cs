/*
 * Keeps one report document together with its field map and shows it in a lazily made Word window,
 * which ReportEditor wraps with its tool bar. Show is the one place that swaps the document: it
 * resets protection, the saved flag and the bookmarks from the last inserted file, and passes them
 * to a live window, while a window made later picks them up in the Window getter. Each map field
 * is tied to its text by a bookmark named BookmarkPrefix plus the field id, and every lookup,
 * insert, removal or value change goes through that name. Only user edits clear the saved flag and
 * raise WordDocumentChanged; these are edits in the window or through InsertField and
 * RemoveFieldAtCursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using r2Common.Fields;
using Word;

namespace WordProxyInf
{
    /// <summary>
    /// A report document in Word, with its document map, shown in a Word window under a bar for
    /// inserting and removing fields.
    /// </summary>
    internal class WordProxy : IReportingSystem
    {
        internal const string BodyFieldName = "Body";
        internal const string JumpPointFieldName = "JumpPoint";
        private const string DWCNameVariable = "DWCName";
        private const string BookmarkPrefix = "START";

        private WordDocument mDocument;
        private WordWindow mWindow;
        private ReportEditor mEditor;
        /// <summary>
        /// Holds the bookmarks brought in by the last InsertFileOutsideEditor. RenameBookmarks
        /// looks here first and drops each one it renames, and Show clears the list.
        /// </summary>
        private List<WordBookmark> mInsertedBookmarks = new List<WordBookmark>();
        private string mDWCName = "";
        private bool mSaved = true;
        private bool mProtected;

        /// <summary>Raised after the user changed the document.</summary>
        public event EventHandler WordDocumentChanged;

        /// <summary>Raised when the user asks, in the editor, for the document to be saved.</summary>
        public event EventHandler DocumentSaveRequested;

        public WordProxy()
        {
            ValidNodes = new List<string>();
            DocumentMap = new DocumentMap();
            FileName = "";
        }

        #region Properties

        public DocumentMap DocumentMap { get; set; }

        public string FileName { get; set; }

        public List<string> ValidNodes { get; set; }

        public string DWCName
        {
            get { return mDWCName; }
            set { mDWCName = value ?? ""; }
        }

        public object Document
        {
            get { return mDocument; }
        }

        public bool Saved
        {
            // Reports true whenever there is no document, whatever mSaved holds.
            get { return mDocument == null || mSaved; }
            set { mSaved = value; }
        }

        public string BaseTemplate
        {
            get { return mDocument == null ? "" : mDocument.AttachedTemplate; }
        }

        internal WordWindow Window
        {
            get
            {
                // A disposed window, such as one disposed along with its ReportEditor parent, is
                // replaced by a new one. The new window takes the current document and protection
                // and gets its own event handlers.
                if (mWindow == null || mWindow.IsDisposed)
                {
                    mWindow = new WordWindow();
                    mWindow.Document = mDocument;
                    mWindow.Protected = mProtected;
                    mWindow.DocumentChanged += new EventHandler(mWindow_DocumentChanged);
                    mWindow.SaveRequested += new EventHandler(mWindow_SaveRequested);
                }
                return mWindow;
            }
        }

        #endregion

        #region Opening and saving

        public void OpenNew()
        {
            Show(new WordDocument(), false);
            DocumentMap = new DocumentMap();
            FileName = "";
        }

        public void Open(string fileName, bool editable)
        {
            Show(WordDocument.Open(fileName), !editable);
            // Unlike OpenNew, this keeps any DocumentMap already set and only makes an empty one
            // when there is none.
            if (DocumentMap == null)
            {
                DocumentMap = new DocumentMap();
            }
            // A document without the variable keeps the DWCName already set.
            if (mDocument.Variables.ContainsKey(DWCNameVariable))
            {
                DWCName = mDocument.Variables[DWCNameVariable];
            }
            FileName = fileName;
        }

        public void Save()
        {
            if (mDocument == null || string.IsNullOrEmpty(FileName))
            {
                throw new InvalidOperationException("There is no document file to save.");
            }
            // DWCName is written into the document variables just before saving, and Open reads it
            // back from there.
            mDocument.Variables[DWCNameVariable] = DWCName;
            mDocument.SaveAs(FileName);
            mSaved = true;
        }

        public void SaveAs(string fileName)
        {
            // FileName changes before Save runs, so it stays changed even when Save throws because
            // there is no document.
            FileName = fileName;
            Save();
        }

        public void Close()
        {
            Show(null, false);
            FileName = "";
        }

        public void Dispose()
        {
            Close();
            if (mEditor != null)
            {
                mEditor.Dispose();
            }
            if (mWindow != null)
            {
                mWindow.Dispose();
            }
        }

        private void Show(WordDocument document, bool isProtected)
        {
            mDocument = document;
            mProtected = isProtected;
            mSaved = true;
            mInsertedBookmarks.Clear();
            if (mWindow != null && !mWindow.IsDisposed)
            {
                mWindow.Document = document;
                mWindow.Protected = isProtected;
            }
        }

        #endregion

        #region Editor

        public Control ProvideEditorControl()
        {
            if (mEditor == null || mEditor.IsDisposed)
            {
                mEditor = new ReportEditor(this);
            }
            return mEditor;
        }

        public void ReDraw()
        {
            if (mEditor != null && !mEditor.IsDisposed)
            {
                mEditor.Invalidate(true);
                mEditor.Update();
            }
        }

        public void Protect()
        {
            mProtected = true;
            // Going through the Window getter makes a window now if there is none, so the flag
            // reaches it at once.
            Window.Protected = true;
        }

        private void mWindow_DocumentChanged(object sender, EventArgs e)
        {
            OnUserChange();
        }

        private void mWindow_SaveRequested(object sender, EventArgs e)
        {
            if (DocumentSaveRequested != null)
            {
                DocumentSaveRequested(this, EventArgs.Empty);
            }
        }

        private void OnUserChange()
        {
            mSaved = false;
            if (WordDocumentChanged != null)
            {
                WordDocumentChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds the field to the map, under the field at the cursor, and marks its place in the
        /// document with its name; a change by the user.
        /// </summary>
        internal void InsertField(Field field)
        {
            // The position and the parent id are both read before the new field enters the map or
            // the document, so the field cannot count as its own parent.
            int position = Window.SelectionStart;
            DocumentMap.AddField(field, GetParentFieldID());
            // The bookmark starts empty at the cursor, and the field name in guillemets is then
            // written at that same place.
            WordBookmark bookmark = new WordBookmark { Name = BookmarkPrefix + field.Id, Start = position, End = position };
            mDocument.Bookmarks.Add(bookmark);
            mDocument.Replace(position, position, "\u00ab" + field.Name + "\u00bb");
            Window.ShowDocument();
            Window.Select(bookmark.End, 0);
            OnUserChange();
        }

        /// <summary>
        /// Removes the field at the cursor, with its text, from the document and the map; a
        /// change by the user.
        /// </summary>
        internal void RemoveFieldAtCursor()
        {
            // GetParentFieldID gives the innermost field around the cursor, or 0. When no map
            // field has that id, nothing changes.
            Field field = DocumentMap.Fields.FirstOrDefault(f => f.Id == GetParentFieldID());
            if (field == null)
            {
                return;
            }
            WordBookmark bookmark = mDocument.Bookmark(BookmarkPrefix + field.Id);
            mDocument.Bookmarks.Remove(bookmark);
            // The field's text is cleared over the range its bookmark spanned, and then the field
            // leaves the map.
            mDocument.Replace(bookmark.Start, bookmark.End, "");
            DocumentMap.DeleteField(field);
            Window.ShowDocument();
            OnUserChange();
        }

        #endregion

        #region Fields

        public void SetFieldValue(Field field, string value)
        {
            WordBookmark bookmark = FieldBookmark(field);
            // Windows line breaks become single line feeds, so "a\r\nb" is written as "a\nb".
            // Unlike the editor actions, this does not pass through OnUserChange, so Saved stays
            // as it was. A missing bookmark makes FieldBookmark throw.
            mDocument.Replace(bookmark.Start, bookmark.End, (value ?? "").Replace("\r\n", "\n"));
            Window.ShowDocument();
        }

        public void MoveToField(Field field)
        {
            Window.Select(FieldBookmark(field).Start, 0);
        }

        public int GetParentFieldID()
        {
            if (mDocument == null)
            {
                return 0;
            }
            int cursor = Window.SelectionStart;
            Field innermost = null;
            // The shortest bookmark whose range holds the cursor wins, with both ends included; on
            // equal lengths, the first in map order stays. With ranges 10–50 and 20–30 and the
            // cursor at 25 or at 20, the inner field is returned.
            int length = int.MaxValue;
            foreach (Field field in DocumentMap.Fields)
            {
                WordBookmark bookmark = mDocument.Bookmark(BookmarkPrefix + field.Id);
                if (bookmark != null && bookmark.Start <= cursor && cursor <= bookmark.End && bookmark.End - bookmark.Start < length)
                {
                    innermost = field;
                    length = bookmark.End - bookmark.Start;
                }
            }
            return innermost == null ? 0 : innermost.Id;
        }

        public void InsertFileOutsideEditor(string fileName)
        {
            // The file goes in at the cursor, and the bookmarks it brought replace
            // mInsertedBookmarks, ready for RenameBookmarks. Like SetFieldValue, this does not
            // clear the saved flag.
            mInsertedBookmarks = mDocument.InsertDocument(Window.SelectionStart, WordDocument.Open(fileName));
            Window.ShowDocument();
        }

        public void RenameBookmarks(List<Field> oldFields, List<Field> newFields)
        {
            // Fields pair by index up to the shorter list, so old field i's bookmark takes new
            // field i's id. Because a renamed bookmark leaves mInsertedBookmarks, a second lookup
            // of the same old name falls through to the document.
            for (int i = 0; i < oldFields.Count && i < newFields.Count; i++)
            {
                string oldName = BookmarkPrefix + oldFields[i].Id;
                WordBookmark bookmark = mInsertedBookmarks.FirstOrDefault(b => b.Name == oldName) ?? mDocument.Bookmark(oldName);
                if (bookmark != null)
                {
                    mInsertedBookmarks.Remove(bookmark);
                    bookmark.Name = BookmarkPrefix + newFields[i].Id;
                }
            }
        }

        public Hashtable GetUserInputsAsRTF()
        {
            Hashtable values = new Hashtable();
            foreach (Field field in InputFields())
            {
                WordBookmark bookmark = FieldBookmark(field);
                // Values are keyed by field name, so when two input fields share a name, the later
                // one in map order wins.
                values[field.Name] = mDocument.ToRtf(bookmark.Start, bookmark.End);
            }
            return values;
        }

        public void SetUserInput(Hashtable values)
        {
            foreach (Field field in InputFields().Where(f => values.ContainsKey(f.Name)))
            {
                WordBookmark bookmark = FieldBookmark(field);
                // Only the plain text of each RTF value is written back. Fields whose names are
                // not keys in the table are left alone.
                mDocument.Replace(bookmark.Start, bookmark.End, WordDocument.FromRtf((string)values[field.Name]).Text);
            }
            Window.ShowDocument();
        }

        public List<string> GetFieldNamesInDocument()
        {
            if (mDocument == null)
            {
                return new List<string>();
            }
            // Only fields still bookmarked in the document count, and a name shared by several
            // fields appears once.
            return DocumentMap.Fields.Where(f => mDocument.Bookmark(BookmarkPrefix + f.Id) != null).Select(f => f.Name).Distinct().ToList();
        }

        public List<string> GetBookmarkIDs()
        {
            return mDocument == null ? new List<string>() : mDocument.Bookmarks.Select(b => b.Name).ToList();
        }

        private IEnumerable<Field> InputFields()
        {
            // Input fields are those that are not DataFields and still have a bookmark; with no
            // document, the list is empty.
            return mDocument == null ? new Field[0] : DocumentMap.Fields.Where(f => !(f is DataField) && mDocument.Bookmark(BookmarkPrefix + f.Id) != null).ToList();
        }

        private WordBookmark FieldBookmark(Field field)
        {
            // This is used where a field must be present: a missing bookmark becomes an
            // ArgumentException naming the field.
            WordBookmark bookmark = mDocument.Bookmark(BookmarkPrefix + field.Id);
            if (bookmark == null)
            {
                throw new ArgumentException("The document has no field " + field.Name + ".");
            }
            return bookmark;
        }

        #endregion
    }
}
