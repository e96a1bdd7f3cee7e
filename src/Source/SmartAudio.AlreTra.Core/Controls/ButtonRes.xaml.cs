/*
 * Sizes a templated TextBlock's font to fit its surroundings when it loads. The handler climbs
 * three levels up the visual tree from the text and takes that ancestor's actual size, less 2
 * pixels each way. A font-size helper then picks the size from the text and the font settings.
 */
using SmartAudio.Core;

namespace SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using SmartAudio.Core.Handlers;

    /// <summary>
    /// Interaction logic for Button.xaml
    /// </summary>
    public partial class ButtonRes : ResourceDictionary
    {
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            _tb = sender as TextBlock;
            // Empty text keeps the template's font size.
            if (_tb != null && _tb.Text != string.Empty)
            {
                DependencyObject grid = VisualTreeHelper.GetParent((DependencyObject)e.OriginalSource);
                grid = VisualTreeHelper.GetParent(grid); // to the Control
                grid = VisualTreeHelper.GetParent(grid); // next parent

                int needToFitWidth = grid != null ? (int)((Control)grid).ActualWidth - 2 : 0;                
                int needToFitHeight = grid != null ? (int)((Control)grid).ActualHeight - 2 : 0;

                FontSizeHelper helper = new FontSizeHelper(_tb.Text, 14, needToFitHeight, needToFitWidth, _tb.FontFamily, _tb.FontStyle, _tb.FontWeight, _tb.FontStretch);
                _tb.FontSize = helper._return;
            }
        }

        TextBlock _tb;
    }
}
