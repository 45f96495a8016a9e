/*
 * Holds the app's shared fonts and colors as static values, created once when the class is first
 * used, so every caller gets the same Font and Color objects.
 */
using System.Drawing;

namespace OLMFileExporter
{
    public static class AppTheme
    {
        public const string FontFamily = "Segoe UI";
        public const string MonoFontFamily = "Consolas";

        /// <summary>
        /// These Font objects are shared, so disposing one would break every control still drawing
        /// with it.
        /// </summary>
        public static readonly Font UIFont = new Font(FontFamily, 9f);
        public static readonly Font UIFontBold = new Font(FontFamily, 9, System.Drawing.FontStyle.Bold);
        /// <summary>
        /// At 9.75 points, this is slightly larger than the 9-point UIFont.
        /// </summary>
        public static readonly Font UIFontLarge = new Font(FontFamily, 9.75f);
        public static readonly Font UIFontTree = new Font(FontFamily, 9f);
        public static readonly Font UIFontTreeRoot = new Font(FontFamily, 10f);
        /// <summary>
        /// Fixed-width face at 9 points, for text that needs aligned columns.
        /// </summary>
        public static readonly Font MonoFont = new Font(MonoFontFamily, 9);

        // Text colors
        public static readonly Color PrimaryText = SystemColors.ControlText;
        public static readonly Color SecondaryText = Color.FromArgb(64, 64, 64);
        public static readonly Color AccentText = Color.FromArgb(0, 102, 204);
        public static readonly Color DisabledText = Color.Gray;

        // Background colors
        public static readonly Color PanelHeaderBack = Color.FromArgb(245, 245, 245);
        public static readonly Color FormBack = Color.White;
        public static readonly Color BorderAccent = Color.FromArgb(180, 180, 180);
    }
}
