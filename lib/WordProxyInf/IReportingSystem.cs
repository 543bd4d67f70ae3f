using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using r2Common.Fields;

namespace WordProxyInf
{
    /// <summary>
    /// A report document open in the word processor: its text, the fields its document map
    /// describes (each marked by the bookmark "START" plus the field's Id) and the editor that
    /// shows it.
    /// </summary>
    public interface IReportingSystem : IDisposable
    {
        /// <summary>Raised after the user changed the document.</summary>
        event EventHandler WordDocumentChanged;

        /// <summary>Raised when the user asks, in the editor, for the document to be saved.</summary>
        event EventHandler DocumentSaveRequested;

        /// <summary>The fields of the document.</summary>
        DocumentMap DocumentMap { get; set; }

        /// <summary>File of the document; empty for a new document.</summary>
        string FileName { get; set; }

        /// <summary>Data window container whose data fills the document's data fields.</summary>
        string DWCName { get; set; }

        /// <summary>The open document, or null.</summary>
        object Document { get; }

        /// <summary>Whether the document has no changes since it was opened or saved.</summary>
        bool Saved { get; set; }

        /// <summary>The data nodes ("DataWindow.Control") the document's data fields may use.</summary>
        List<string> ValidNodes { get; set; }

        /// <summary>The template the document is based on.</summary>
        string BaseTemplate { get; }

        /// <summary>Opens a new, empty document with an empty map.</summary>
        void OpenNew();

        /// <summary>Opens the document file; a document not opened as editable is protected.</summary>
        void Open(string fileName, bool editable);

        /// <summary>Saves the document to its file.</summary>
        void Save();

        /// <summary>Saves the document to the file, which becomes its file.</summary>
        void SaveAs(string fileName);

        /// <summary>Closes the document without saving.</summary>
        void Close();

        /// <summary>Draws the editor again.</summary>
        void ReDraw();

        /// <summary>Protects the document against changes by the user.</summary>
        void Protect();

        /// <summary>The editor that shows the document.</summary>
        Control ProvideEditorControl();

        /// <summary>Fills the fields the user types, by name, from RTF texts.</summary>
        void SetUserInput(Hashtable values);

        /// <summary>The texts of the fields the user types, as RTF, by field name.</summary>
        Hashtable GetUserInputsAsRTF();

        /// <summary>Replaces the text of the field.</summary>
        void SetFieldValue(Field field, string value);

        /// <summary>Puts the cursor at the start of the field.</summary>
        void MoveToField(Field field);

        /// <summary>Id of the innermost field at the cursor, or 0.</summary>
        int GetParentFieldID();

        /// <summary>Inserts a document file at the cursor.</summary>
        void InsertFileOutsideEditor(string fileName);

        /// <summary>
        /// Renames the bookmarks of the old fields (last inserted) to those of the new fields at
        /// the same index.
        /// </summary>
        void RenameBookmarks(List<Field> oldFields, List<Field> newFields);

        /// <summary>Names of the map's fields that the document holds.</summary>
        List<string> GetFieldNamesInDocument();

        /// <summary>Names of the document's bookmarks.</summary>
        List<string> GetBookmarkIDs();
    }
}
