using System;
using System.Collections.Generic;
using System.Text;

namespace Velneto.RISr2.Lib.util
{
    /// <summary>
    /// Helpers for the parameter strings of RIS actions ("Key=Value;Key2=Value2").
    /// </summary>
    public static class UtilMethods
    {
        /// <summary>
        /// Splits an action parameter string into its values; keys and values are trimmed and keys
        /// compare without regard to case. A later duplicate key wins.
        /// </summary>
        public static Dictionary<string, string> parseActionParameters(string parameters)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(parameters))
            {
                return result;
            }
            foreach (string pair in parameters.Split(';'))
            {
                int equals = pair.IndexOf('=');
                string key = (equals < 0 ? pair : pair.Substring(0, equals)).Trim();
                if (key.Length == 0)
                {
                    continue;
                }
                result[key] = equals < 0 ? string.Empty : pair.Substring(equals + 1).Trim();
            }
            return result;
        }

        /// <summary>
        /// The parameters a GUI action runs with: for a system action ("Y") the site's override
        /// values replace or extend the system's; otherwise the action's own parameters.
        /// </summary>
        public static string mergeGUIActionsParams(string parameters, string overrideParameters, string system)
        {
            if (system != "Y" || overrideParameters == null)
            {
                return parameters ?? string.Empty;
            }
            Dictionary<string, string> merged = parseActionParameters(parameters);
            foreach (KeyValuePair<string, string> pair in parseActionParameters(overrideParameters))
            {
                merged[pair.Key] = pair.Value;
            }
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in merged)
            {
                if (result.Length > 0)
                {
                    result.Append(';');
                }
                result.Append(pair.Key).Append('=').Append(pair.Value);
            }
            return result.ToString();
        }
    }
}
