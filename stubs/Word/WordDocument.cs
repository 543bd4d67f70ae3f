// Stands in for a Microsoft Word document: plain text with bookmarks, document variables and an
// attached template, kept as an RTF file that Word itself can open.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Word
{
    /// <summary>
    /// A named range of a document, from Start up to (not including) End.
    /// </summary>
    public class WordBookmark
    {
        /// <summary>Name of the bookmark.</summary>
        public string Name { get; set; }

        /// <summary>First character of the range.</summary>
        public int Start { get; set; }

        /// <summary>Character after the range.</summary>
        public int End { get; set; }
    }

    /// <summary>
    /// A document: its text (lines end in "\n"), bookmarks, variables and attached template.
    /// </summary>
    public class WordDocument
    {
        private StringBuilder mText = new StringBuilder();

        /// <summary>
        /// A new, empty document based on the normal template.
        /// </summary>
        public WordDocument()
        {
            Bookmarks = new List<WordBookmark>();
            Variables = new Dictionary<string, string>();
            AttachedTemplate = "Normal.dot";
            FullName = "";
        }

        /// <summary>The text of the document.</summary>
        public string Text
        {
            get { return mText.ToString(); }
        }

        /// <summary>The bookmarks of the document.</summary>
        public List<WordBookmark> Bookmarks { get; private set; }

        /// <summary>The document variables.</summary>
        public Dictionary<string, string> Variables { get; private set; }

        /// <summary>The template the document is based on.</summary>
        public string AttachedTemplate { get; set; }

        /// <summary>The file of the document; empty before it is first saved.</summary>
        public string FullName { get; set; }

        /// <summary>
        /// The bookmark of that name, or null.
        /// </summary>
        public WordBookmark Bookmark(string name)
        {
            return Bookmarks.FirstOrDefault(b => b.Name == name);
        }

        /// <summary>
        /// Replaces the text from start up to end. Bookmarks move with the text after it; text
        /// typed at the start of a bookmark, or into an empty one, becomes part of it.
        /// </summary>
        public void Replace(int start, int end, string text)
        {
            int removed = end - start;
            mText.Remove(start, removed);
            mText.Insert(start, text);
            foreach (WordBookmark bookmark in Bookmarks)
            {
                bookmark.Start = bookmark.Start >= end ? bookmark.Start - removed : Math.Min(bookmark.Start, start);
                bookmark.End = bookmark.End >= end ? bookmark.End - removed : Math.Min(bookmark.End, start);
                bool empty = bookmark.Start == bookmark.End;
                if (bookmark.Start > start)
                {
                    bookmark.Start += text.Length;
                }
                if (bookmark.End > start || (empty && bookmark.End == start))
                {
                    bookmark.End += text.Length;
                }
            }
        }

        /// <summary>
        /// Inserts the other document's text and bookmarks at the position and returns the
        /// bookmarks it added (their names may repeat names the document already has).
        /// </summary>
        public List<WordBookmark> InsertDocument(int position, WordDocument other)
        {
            Replace(position, position, other.Text);
            List<WordBookmark> added = other.Bookmarks.Select(b => new WordBookmark { Name = b.Name, Start = b.Start + position, End = b.End + position }).ToList();
            Bookmarks.AddRange(added);
            return added;
        }

        /// <summary>
        /// Reads the document from an RTF file.
        /// </summary>
        public static WordDocument Open(string fileName)
        {
            WordDocument document = FromRtf(File.ReadAllText(fileName, Encoding.ASCII));
            document.FullName = fileName;
            return document;
        }

        /// <summary>
        /// Writes the document to its file.
        /// </summary>
        public void Save()
        {
            File.WriteAllText(FullName, ToRtf(0, mText.Length), Encoding.ASCII);
        }

        /// <summary>
        /// Writes the document to the file, which becomes its file.
        /// </summary>
        public void SaveAs(string fileName)
        {
            FullName = fileName;
            Save();
        }

        #region RTF

        /// <summary>
        /// The part of the document from start up to end as RTF, with the bookmarks inside it
        /// and, for the whole document, its variables and template.
        /// </summary>
        public string ToRtf(int start, int end)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0\uc1{\fonttbl{\f0\fswiss Arial;}}");
            if (start == 0 && end == mText.Length)
            {
                rtf.Append(@"{\*\template ").Append(Escape(AttachedTemplate)).Append("}");
                rtf.Append(@"{\*\userprops");
                foreach (KeyValuePair<string, string> variable in Variables)
                {
                    rtf.Append(@"{\propname ").Append(Escape(variable.Key)).Append(@"}\proptype30{\staticval ").Append(Escape(variable.Value)).Append("}");
                }
                rtf.Append("}");
            }
            rtf.Append(@"\pard\f0\fs20 ");
            List<WordBookmark> inside = Bookmarks.Where(b => b.Start >= start && b.End <= end).ToList();
            for (int i = start; i <= end; i++)
            {
                foreach (WordBookmark bookmark in inside.Where(b => b.End == i && b.Start < i).OrderByDescending(b => b.Start))
                {
                    rtf.Append(@"{\*\bkmkend ").Append(Escape(bookmark.Name)).Append("}");
                }
                foreach (WordBookmark bookmark in inside.Where(b => b.Start == i))
                {
                    rtf.Append(@"{\*\bkmkstart ").Append(Escape(bookmark.Name)).Append("}");
                    if (bookmark.End == i)
                    {
                        rtf.Append(@"{\*\bkmkend ").Append(Escape(bookmark.Name)).Append("}");
                    }
                }
                if (i < end)
                {
                    rtf.Append(mText[i] == '\n' ? "\\par\r\n" : Escape(mText[i].ToString()));
                }
            }
            return rtf.Append("}").ToString();
        }

        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    escaped.Append('\\').Append(c);
                }
                else if (c == '\t')
                {
                    escaped.Append(@"\tab ");
                }
                else if (c > 127 || c < 32)
                {
                    escaped.Append(@"\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// The document an RTF text holds: its plain text, bookmarks, variables and template.
        /// Formatting, pictures and other destinations are left out.
        /// </summary>
        public static WordDocument FromRtf(string rtf)
        {
            WordDocument document = new WordDocument();
            Stack<string> destinations = new Stack<string>();
            string destination = "";
            StringBuilder value = new StringBuilder();
            string propertyName = null;
            int skip = 0;
            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i++];
                if (c == '{')
                {
                    destinations.Push(destination);
                }
                else if (c == '}')
                {
                    if (destination == "bkmkstart")
                    {
                        document.Bookmarks.Add(new WordBookmark { Name = value.ToString(), Start = document.mText.Length, End = -1 });
                    }
                    else if (destination == "bkmkend")
                    {
                        WordBookmark open = document.Bookmarks.LastOrDefault(b => b.Name == value.ToString() && b.End < 0);
                        if (open != null)
                        {
                            open.End = document.mText.Length;
                        }
                    }
                    else if (destination == "template")
                    {
                        document.AttachedTemplate = value.ToString();
                    }
                    else if (destination == "propname")
                    {
                        propertyName = value.ToString();
                    }
                    else if (destination == "staticval" && propertyName != null)
                    {
                        document.Variables[propertyName] = value.ToString();
                    }
                    value.Clear();
                    destination = destinations.Count > 0 ? destinations.Pop() : "";
                }
                else if (c == '\\')
                {
                    bool unicode;
                    string text;
                    i = ReadControl(rtf, i, ref destination, out text, out unicode);
                    if (text != null && skip > 0 && !unicode)
                    {
                        skip--;
                    }
                    else if (text != null)
                    {
                        Append(document, destination, value, text);
                        skip = unicode ? 1 : 0;
                    }
                }
                else if (c != '\r' && c != '\n')
                {
                    if (skip > 0)
                    {
                        skip--;
                    }
                    else
                    {
                        Append(document, destination, value, c.ToString());
                    }
                }
            }
            document.Bookmarks.RemoveAll(b => b.End < 0);
            return document;
        }

        private static void Append(WordDocument document, string destination, StringBuilder value, string text)
        {
            if (destination == "")
            {
                document.mText.Append(text);
            }
            else if (destination != "skip")
            {
                value.Append(text);
            }
        }

        /// <summary>
        /// Reads the control word or symbol after a backslash; returns the position after it and
        /// the text it stands for (null for none). Destinations other than those of bookmarks,
        /// document properties and the template are skipped.
        /// </summary>
        private static int ReadControl(string rtf, int i, ref string destination, out string text, out bool unicode)
        {
            text = null;
            unicode = false;
            if (i >= rtf.Length)
            {
                return i;
            }
            char c = rtf[i];
            if (!char.IsLetter(c))
            {
                if (c == '\'')
                {
                    byte code = byte.Parse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber);
                    text = Encoding.GetEncoding(28591).GetString(new byte[] { code });
                    return i + 3;
                }
                if (c == '*')
                {
                    destination = destination == "" ? "star" : destination;
                }
                else if (c == '~')
                {
                    text = "\u00a0";
                }
                else if (c == '\\' || c == '{' || c == '}')
                {
                    text = c.ToString();
                }
                return i + 1;
            }
            int start = i;
            while (i < rtf.Length && char.IsLetter(rtf[i]))
            {
                i++;
            }
            string word = rtf.Substring(start, i - start);
            int numberStart = i;
            if (i < rtf.Length && rtf[i] == '-')
            {
                i++;
            }
            while (i < rtf.Length && char.IsDigit(rtf[i]))
            {
                i++;
            }
            string number = rtf.Substring(numberStart, i - numberStart);
            if (i < rtf.Length && rtf[i] == ' ')
            {
                i++;
            }

            switch (word)
            {
                case "par":
                case "line":
                    text = "\n";
                    break;
                case "tab":
                    text = "\t";
                    break;
                case "u":
                    text = ((char)(short)int.Parse(number, CultureInfo.InvariantCulture)).ToString();
                    unicode = true;
                    break;
                case "bkmkstart":
                case "bkmkend":
                case "template":
                case "propname":
                case "staticval":
                case "userprops":
                    destination = word;
                    break;
                case "fonttbl":
                case "colortbl":
                case "stylesheet":
                case "info":
                case "pict":
                case "object":
                case "header":
                case "footer":
                case "generator":
                    destination = "skip";
                    break;
                default:
                    if (destination == "star")
                    {
                        destination = "skip";
                    }
                    break;
            }
            return i;
        }

        #endregion
    }
}
