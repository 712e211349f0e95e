/*
 * Checks two helpers. ToPreferredLanguage takes the English entry from a JSON language map and
 * returns other text, null and the empty string unchanged. LogException writes the caller's file,
 * member, line and the exception to standard error.
 */
using System;
using System.IO;
using Xunit;

namespace BradaBex.Tests
{
    /// <summary>Job 16: the library's helpers.</summary>
    public class ExtensionsTests
    {
        [Fact]
        public void ToPreferredLanguage_GivesTheEnglishTitleAndPassesOtherTextThrough()
        {
            Assert.Equal("Rice", "{\"en\":\"Rice\",\"te\":\"వరి\"}".ToPreferredLanguage());
            Assert.Equal("వరి/Rice", Strings.Rice.ToPreferredLanguage());
            Assert.Null(((string)null).ToPreferredLanguage());
            Assert.Equal("", "".ToPreferredLanguage());
        }

        [Fact]
        public void LogException_WritesTheCallerAndTheExceptionToStandardError()
        {
            var error = new StringWriter();
            // Standard error is redirected to a StringWriter so the test can read what
            // LogException wrote. The pattern is anchored at both ends, so it allows exactly one
            // line of output during the call.
            Console.SetError(error);

            new InvalidOperationException("boom").LogException();

            Assert.Matches(@"^ExtensionsTests\.cs LogException_WritesTheCallerAndTheExceptionToStandardError line \d+: System\.InvalidOperationException: boom\r?\n$", error.ToString());
        }
    }
}
