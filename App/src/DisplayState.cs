using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The display mode and licence level the windows are drawn for; Apply redraws the open
    /// windows after the display settings change.
    /// </summary>
    internal static class DisplayState
    {
        internal static bool Mode { get; set; }

        internal static Licensing.LicenseKind Level { get; set; }

        internal static void Apply()
        {
            foreach (Form form in Application.OpenForms)
            {
                form.Refresh();
            }
        }
    }
}
