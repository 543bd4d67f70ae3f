/*
 * Collects error texts from filters, exceptions and nested results, and joins them into one string
 * when asked.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Velneto.RISr2.DataWindow.FormDesigner.Utils.Build
{
    class PrebuildResult
    {
        private List<string> errors = new List<string>();
        public void Add(PrebuildResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("prebuild result can not be null");
            }
            // A nested result adds its whole joined Error text as one entry, or null when it
            // recorded nothing.
            this.errors.Add(result.Error);
        }

        public void Add(Exception result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("prebuild result can not be null");
            }
            // Exceptions are kept as their message followed by their stack trace.
            this.errors.Add(result.Message + Environment.NewLine + result.StackTrace);
        }

        public void Add(string result)
        {
            if (result==null)
            {
                throw new ArgumentNullException("prebuild result can not be null");
            }
            // Each string gets a line break here and another in Error. Add("a") followed by Error
            // therefore yields "a" and two line breaks, which leaves a blank line between
            // messages.
            this.errors.Add(result + Environment.NewLine);
        }

        public string Error
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (string error in errors)
                {
                    // Null and empty entries, such as those from empty nested results, are
                    // skipped.
                    if (!string.IsNullOrEmpty(error))
                    {
                        sb.Append(error + Environment.NewLine);
                    }
                }
                if (!sb.ToString().Equals(string.Empty))
                {
                    return sb.ToString();
                }
                // Null, rather than an empty string, signals that nothing was recorded.
                return null;
            }
        }

    }
}
