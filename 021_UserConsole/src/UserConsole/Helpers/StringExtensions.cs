namespace UserConsole.Helpers
{
    /// <summary>
    /// Password settings are stored masked with BrariVio.Helper's default key.
    /// </summary>
    public static class StringExtensions
    {
        public static string MaskString(this string value)
        {
            return BrariVio.Helper.MaskString(value);
        }

        public static string UnmaskString(this string value)
        {
            return BrariVio.Helper.UnmaskString(value);
        }
    }
}
