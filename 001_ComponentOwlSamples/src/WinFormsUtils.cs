using System.Drawing;

namespace ComponentOwl.Samples
{
    /// <summary>
    /// Creates fonts with the values the list view uses for its items.
    /// </summary>
    public static class WinFormsUtils
    {
        private const string FontFamilyName = "Segoe UI";
        private const float FontSize = 9f;

        public static Font CreateFont()
        {
            return CreateFont(FontSize, FontStyle.Regular);
        }

        public static Font CreateFont(FontStyle style)
        {
            return CreateFont(FontSize, style);
        }

        public static Font CreateFont(float emSize)
        {
            return CreateFont(emSize, FontStyle.Regular);
        }

        public static Font CreateFont(float emSize, FontStyle style)
        {
            // Where the family is not installed, GDI+ falls back to the message box font's family.
            FontFamily family;
            try
            {
                family = new FontFamily(FontFamilyName);
            }
            catch (System.ArgumentException)
            {
                family = SystemFonts.MessageBoxFont.FontFamily;
            }

            return new Font(family, emSize, style);
        }
    }
}
