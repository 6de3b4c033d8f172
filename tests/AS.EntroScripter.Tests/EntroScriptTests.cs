/*
 * Checks what the File tab's Export writes. For a script with text and for a null script, it
 * builds an EntroScript and splits its ToString() into lines. It then checks for the author and
 * description header lines, and for a single Base64 line framed by the BEGIN and END markers.
 */
using System;
using System.Text;
using Xunit;

namespace AS.EntroScripter.Tests
{
    /// <summary>
    /// Export, as the File tab writes EntroScript.ToString()
    /// </summary>
    public class EntroScriptTests
    {
        [Theory]
        [InlineData("print \"secret\"")]
        [InlineData(null)]
        public void ExportHasTheHeaderAndTheScriptEncryptedOnOneLine(string text)
        {
            EntroScript script = new EntroScript { Author = "the author", Description = "the description", Script = text };

            string[] lines = script.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Contains("Author : the author", lines);
            Assert.Contains("Description : the description", lines);
            int begin = Array.IndexOf(lines, "<<<<<BEGIN ENTROSCRIPT>>>>>");
            // The END marker two lines after BEGIN means the whole encrypted script sits on
            // exactly one line.
            Assert.Equal("<<<<<END ENTROSCRIPT>>>>>", lines[begin + 2]);
            byte[] encrypted = Convert.FromBase64String(lines[begin + 1]);
            // 32 bytes is ScriptEncryptor.Encrypt's 16-byte IV plus one 16-byte AES block. That is
            // the shortest output it gives, even for the null case, which it encrypts as empty
            // text.
            Assert.True(encrypted.Length >= 32);
            Assert.DoesNotContain("secret", Encoding.UTF8.GetString(encrypted));
        }
    }
}
