/*
 * Static helpers for string conversion (XOR, Base64, decimals written with a dot), accent removal
 * and slug building, file-name cleanup, paging arithmetic, WinForms field highlighting, and
 * starting processes. MaskString and UnmaskString are inverses: they apply Xor and the Base64
 * helpers in opposite order and fall back to DefaultXorKey when no key is passed. CreateProductId
 * runs RemoveAccent first, so letters are already ASCII before its regex replaces everything else.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Reflection;
using System.Security.Principal;
using System.Diagnostics;

namespace BrariVio
{
    public partial class Helper
    {
        public enum AuctionState
        {
            None = 0,
            Warning = 1,
            Ok = 2,
            Error = 3
        }

        /// <summary>
        /// XOR DefaultXorKey
        /// </summary>
        static string DefaultXorKey = "2NDY42389YNV8923";

        private static Regex _htmlRegex = new Regex("<.*?>", RegexOptions.Compiled);

        /// <summary>
        /// The lazy ".*?" stops each match at the first '&gt;', so "&lt;b&gt;x&lt;/b&gt;" becomes
        /// "x"; a null source throws from Regex.Replace.
        /// </summary>
        public static string StripTags(string source)
        {
            return Regex.Replace(source, "<.*?>", string.Empty);
        }

        /// <summary>
        /// XOR string
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Xor(string input, string key)
        {
            // Character i is XORed with key character i % key.Length, so a 3-char key is applied
            // at positions 0,1,2,0,1,... Applying Xor twice with the same key restores the input,
            // which UnmaskString depends on. An empty key throws DivideByZeroException on the
            // modulo.
            StringBuilder output = new StringBuilder();
            for (int i = 0; i < input.Length; i++)
                output.Append((char)(input[i] ^ key[i % key.Length]));

            return output.ToString();
        }

        /// <summary>
        /// Return defaultValue if null or DBNull
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object Coalesce(object obj, object defaultValue = null)
        {
            // DBNull is first turned into null, so database nulls and CLR nulls fall back alike;
            // when defaultValue is null, both come back as null.
            if (obj == DBNull.Value) obj = null;

            if (obj == null && defaultValue != null)
            {
                return defaultValue;
            }

            return obj;
        }

        public static bool IsNull(object obj)
        {
            return obj == DBNull.Value || obj == null;
        }

        public static string Base64_encode(string input)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
        }

        public static string DecimalToString(decimal value)
        {
            // Current-culture ToString may write a comma as the decimal separator; the replace
            // always gives dot form, e.g. "1,5" becomes "1.5". StringFromDecimal does the same.
            return value.ToString().Replace(',', '.');
        }

        public static string Base64_decode(string input)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(input));
        }

        public static decimal DecimalFromString(string s)
        {
            // Commas become dots before the invariant-culture parse, so "2,50" and "2.50" both
            // give 2.50; null or unparsable text throws.
            return decimal.Parse(s.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        public static string MaskString(string value, string XorKey = null)
        {
            if (XorKey == null) XorKey = DefaultXorKey;

            // XOR output can hold non-printable characters, so it is Base64-encoded last to give
            // storable text; UnmaskString decodes first and XORs second.
            value = Xor(value, XorKey);
            value = Base64_encode(value);

            return value;
        }

        public static string UnmaskString(string value, string XorKey = null)
        {
            if (XorKey == null) XorKey = DefaultXorKey;

            // Input that is not Base64 throws FormatException here; Settings.GetStringMasked
            // catches it and returns an empty string.
            value = Base64_decode(value);
            value = Xor(value, XorKey);

            return value;
        }

        public static void MarkFieldError(Control control)
        {
            // The highlight lasts until the control next gains focus, when control_GotFocus
            // restores the system window color; the handler stays attached, so every later focus
            // also resets the color.
            control.BackColor = Color.LightSalmon;
            control.GotFocus += control_GotFocus;
        }

        public static void control_GotFocus(object sender, EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Escapes braces
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string EscapeBraces(string str)
        {
            // Doubled braces let the text be used as a String.Format format string and print
            // literally: "{x}" becomes "{{x}}", which formats back to "{x}".
            return str.Replace("{", "{{").Replace("}", "}}");
        }

        public static string StringFromDecimal(decimal n)
        {
            return n.ToString().Replace(',', '.');
        }

        /// <summary>
        /// Creates safe product_id
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="product_id"></param>
        /// <returns></returns>
        public static string CreateProductId(string symbol, int product_id = 0)
        {
            // Trace: "Żółty Kubek!" becomes "Zolty Kubek!", then "zolty kubek!", then
            // "zolty-kubek-" after each non-alphanumeric character is replaced; runs of dashes are
            // collapsed to one and the outer ones are trimmed, giving "zolty-kubek".
            symbol = RemoveAccent(symbol).ToLower();
            Regex rgx = new Regex("[^a-zA-Z0-9]");
            symbol = rgx.Replace(symbol, "-");

            rgx = new Regex("[\\-]{2,}", RegexOptions.None);
            symbol = rgx.Replace(symbol, "-");

            symbol = symbol.Trim('-');

            // Only a positive id adds a prefix: 12 gives "12_zolty-kubek", while 0 or a negative
            // id leaves the slug bare.
            if (product_id > 0)
            {
                symbol = String.Format("{0}_{1}", product_id, symbol);
            }

            return symbol;
        }

        public static string GetAssemblyDir()
        {
            // A host without an entry assembly (a test runner) keeps the files in the domain's base directory.
            var entry = Assembly.GetEntryAssembly();
            return entry == null ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(entry.Location);
        }

        public static string RemoveAccent(string text)
        {
            // The explicit table also covers 'ł' and 'Ł', which have no Unicode decomposition and
            // so would pass the FormD step unchanged. Other accents are split off by FormD,
            // dropped as NonSpacingMark characters, and the text is recomposed with FormC: "é"
            // becomes "e".
            char[] diacs = new char[] { 'ą', 'ż', 'ś', 'ź', 'ć', 'ł', 'ó', 'ę', 'ń', 'Ą', 'Ż', 'Ś', 'Ź', 'Ł', 'Ó', 'Ę', 'Ń' };
            char[] nodiacs = new char[] { 'a', 'z', 's', 'z', 'c', 'l', 'o', 'e', 'n', 'A', 'Z', 'S', 'Z', 'L', 'O', 'E', 'N' };
            int position = 0;
            foreach (char diac in diacs)
            {
                text = text.Replace(diac, nodiacs[position]);
                position++;
            }

            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var c in normalizedString)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Create valid filename
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string MakeValidFileName(string name)
        {
            // The first alternative matches trailing dots (with any invalid characters before
            // them) at the end of the name; the second matches any run of invalid characters. Each
            // match becomes one "_": "a:b?.txt" gives "a_b_.txt" and "name." gives "name_".
            string invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            string invalidRegStr = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidChars);

            return Regex.Replace(name, invalidRegStr, "_");
        }

        public static int GetPagesCount(int totalCount, int pageSize)
        {
            // Decimal division before Ceiling rounds a partial page up: 25 items at 10 per page
            // gives 2.5, so 3 pages; 0 items gives 0; a pageSize of 0 throws
            // DivideByZeroException.
            return (int)Math.Ceiling((decimal)totalCount / pageSize);
        }

        public static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static void ElevateApp()
        {
            // The "runas" verb with UseShellExecute asks the shell to start a new elevated copy of
            // the entry executable. If the user declines the prompt, Process.Start throws before
            // Application.Exit is reached; otherwise this instance waits a second and closes its
            // message loops.
            System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo(Assembly.GetEntryAssembly().Location);
            processInfo.UseShellExecute = true;
            processInfo.Verb = "runas";
            Process p = Process.Start(processInfo);
            System.Threading.Thread.Sleep(1000);
            Application.Exit();
        }

        public static void OpenURLInDefaultBrowser(string url)
        {
            // A null, empty or whitespace URL does nothing.
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            // Prefer .NET API 
            try
            {
                // With UseShellExecute the shell opens the URL with its registered handler; any
                // exception falls through to the cmd route below.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };
                Process.Start(psi);
                return;
            }
            catch { }

            // Fallback: cmd start
            try
            {
                // Quotes are percent-encoded so the URL cannot end the quoted argument, and the
                // empty "" fills the window-title slot that start gives to its first quoted
                // argument. Failures here are also swallowed, so the method never reports whether
                // anything opened.
                string safe_url = url.Replace("\"", "%22");
                string args = "/c start \"\" \"" + safe_url + "\"";
                ProcessStartInfo psi = new ProcessStartInfo("cmd", args)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false
                };
                Process.Start(psi);
                return;
            }
            catch { }
        }

    }
}
