using System.Drawing;

namespace UserConsole.Properties
{
    /// <summary>
    /// The program's images. The original icon is not in the repository: a blank 16x16 icon drawn in code
    /// stands in for it.
    /// </summary>
    internal static class Resources
    {
        static Icon dialogGroup;

        internal static Icon DialogGroup_5846 => dialogGroup ?? (dialogGroup = Icon.FromHandle(new Bitmap(16, 16).GetHicon()));
    }
}
