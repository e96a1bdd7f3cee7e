namespace SmartAudio.Core.Handlers
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Finds the largest whole font size, at most maxFontSize, at which a text fits in width x height.
    /// </summary>
    public class FontSizeHelper
    {
        /// <summary>
        /// The result: a font size between 1 and maxFontSize, or maxFontSize itself when that is 1
        /// or less.
        /// </summary>
        public int _return;

        public FontSizeHelper(string text, int maxFontSize, int height, int width, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, FontStretch fontStretch)
        {
            _return = maxFontSize;
            // Returns early only when both sides are non-positive. If just one is, nothing fits
            // and the loop runs down to 1.
            if (height <= 0 && width <= 0)
            {
                return; // no size to fit in
            }

            Typeface typeface = new Typeface(fontFamily, fontStyle, fontWeight, fontStretch);
            // Stops at 1 even if size 1 still does not fit.
            while (_return > 1)
            {
                // pixelsPerDip 1.0 measures in device-independent units.
                FormattedText formatted = new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, _return, Brushes.Black, 1.0);
                if (formatted.Width <= width && formatted.Height <= height)
                {
                    break;
                }

                _return--;
            }
        }
    }
}
