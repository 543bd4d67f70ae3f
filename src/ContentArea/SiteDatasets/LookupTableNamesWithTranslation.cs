/*
 * Pairs a display name with an underlying name, so lists can show and sort entries by the cleaned
 * display name while GetRealName returns the other one.
 */
using System;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    public class LookupTableNamesWithTranslation : IComparable
    {
        private string mTranslatedName;
        private string mOriginalName;

        public string TranslatedName
        {
            get { return mTranslatedName; }
            set { mTranslatedName = value; }
        }
        public string OriginalName
        {
            get { return mOriginalName; }
            set { mOriginalName = value; }
        }

        public LookupTableNamesWithTranslation(string aTranslatedName, string aOriginalName)
        {
            // Every '<' is removed first and every '>' then becomes "<>", so "<Codes>" is stored
            // as "Codes<>"; a null translated name throws here.
            TranslatedName = aTranslatedName.Replace("<","").Replace(">","<>");
            OriginalName = aOriginalName;
        }

        public int CompareTo(object obj)
        {
            if (obj is LookupTableNamesWithTranslation)
            {
                LookupTableNamesWithTranslation ltn = (LookupTableNamesWithTranslation)obj;
                // Trailing '>' and spaces and leading '<' and spaces are ignored, so "Codes<>"
                // sorts as "Codes<" using culture-sensitive string ordering.
                return TranslatedName.TrimEnd('>',' ').TrimStart('<',' ').CompareTo(ltn.TranslatedName.TrimEnd('>',' ').TrimStart('<',' '));
            }
            else
            {
                // Null also lands here, because the type test fails for null.
                throw new ArgumentException("Object is not a LookupTableNamesWithTranslation.");
            }
        }

        public override string ToString()
        {
            return TranslatedName.ToString();
        }

        public string GetRealName()
        {
            return OriginalName.ToString();
        }
    }
}
