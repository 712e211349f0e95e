using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace BradaBex
{
    /// <summary>
    /// Helpers for turning exceptions and stored multilingual titles into something the screens can
    /// use.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The caller attributes are filled in by the compiler at each call site, so callers pass
        /// only the exception. Writes one line to the standard error stream, which Android routes
        /// to its log: the caller's file name, member and line, and the exception's type and message.
        /// </summary>
        public static void LogException(this Exception ex,
           [CallerFilePath]string filePath = "",
           [CallerMemberName]string member = "",
           [CallerLineNumber]int line = 0)
        {
            Console.Error.WriteLine(System.IO.Path.GetFileName(filePath) + " " + member + " line " + line + ": " + ex.GetType().FullName + ": " + ex.Message);
        }

        /// <summary>
        /// Get preferred language text
        /// </summary>
        public static String ToPreferredLanguage(this String objTitle)
        {
            String strTitle = String.Empty;
            try
            {
                if (!String.IsNullOrEmpty(objTitle))
                {

                    // The title is expected to be a JSON object keyed by language code. Any parse
                    // failure, or a missing "en" key, lands in the catch and returns the input
                    // unchanged. A title that is plain text therefore passes straight through.
                    JObject sampleObj = JObject.Parse(objTitle);
                    strTitle = sampleObj.SelectToken("en").ToString();
                }
                else
                {
                    // Null stays null here, so callers get back exactly what they passed for empty
                    // input.
                    strTitle = objTitle;
                }

            }
            catch (Exception)
            {
                strTitle = objTitle;
            }

            return strTitle;

        }
    }
}
