namespace Velneto.RISr2.r2Common.ControlIntercept
{
    /// <summary>
    /// Translation of the texts the screens show. This client has no translation table, so every
    /// text is shown as written.
    /// </summary>
    public static class GUIIntercept
    {
        /// <summary>
        /// When set, the studio's own texts are translated too.
        /// </summary>
        public static bool StudioTranslationFlag { get; set; }

        /// <summary>
        /// The translation of a text.
        /// </summary>
        public static string ApplyTranslation(string text)
        {
            return text;
        }

        /// <summary>
        /// The translation of a text; a studio text is translated only under
        /// <see cref="StudioTranslationFlag"/>.
        /// </summary>
        public static string ApplyTranslation(string text, bool studioText)
        {
            if (studioText && !StudioTranslationFlag)
            {
                return text;
            }
            return ApplyTranslation(text);
        }
    }
}
