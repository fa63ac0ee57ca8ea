// The form images are not in the repository: blank placeholders drawn in code stand in for them.
using System.Drawing;

namespace VelneBex.Properties
{
    internal static class Resources
    {
        internal static Bitmap archive2 => new Bitmap(48, 48);

        internal static Icon integratory => BlankIcon();

        internal static Icon solvonix => BlankIcon();

        static Icon BlankIcon()
        {
            using (var bitmap = new Bitmap(32, 32))
                return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}
