/*
 * Swaps the slider thumb's image brush between normal, hover and pressed looks. LoadSliderImages
 * must run first; it fills static brushes from a skin's image dictionary, and GetBrush then hands
 * them out. The mouse handlers find the owning custom slider by walking up the visual tree and
 * track the pressed state in an instance flag, so hover changes pause during a drag. On release
 * they search down for the border named ThumbBorder to restore its look. Entering the thumb also
 * sets a tooltip that shows the rounded value.
 */
using System;
using SmartAudio.Core;

namespace SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using SmartAudio.Core.Client;
    using SmartAudio.Core.Mediator;
    using SmartAudio.Core.Handlers;
    
    /// <summary>
    /// Interaction logic for Slider.xaml
    /// </summary>
    public partial class SliderHP : ResourceDictionary
    {
        #region BrushType enum

        public enum BrushType
        {
            Normal,
            Hover,
            Press
        }

        #endregion

        /// <summary>
        /// Held per dictionary instance, so every thumb that uses the same dictionary shares one
        /// pressed state.
        /// </summary>
        private bool _isPressed;

        /// <summary>
        /// Static and shared by every instance; the brushes stay null until LoadSliderImages
        /// succeeds.
        /// </summary>
        private static ResourceDictionary _images;

        private static ImageBrush _normal;
        private static ImageBrush _hover;
        private static ImageBrush _press;

        /// <summary>
        /// imagePath names the assembly that holds the images. If loading the dictionary throws,
        /// the error is logged and the earlier brushes stay in place.
        /// </summary>
        public static void LoadSliderImages(string imagePath, bool useTheme2ForSliders)
        {
            try
            {
                _images = new ResourceDictionary { Source = new Uri("pack://application:,,,/" + imagePath + ";component/Resources/en-US/Images.xaml", UriKind.RelativeOrAbsolute) };

                _normal = _images["SliderThumbNormalBrush"] as ImageBrush;
                _hover = _images["SliderThumbHoverBrush"] as ImageBrush;
                _press = _images["SliderThumbPressBrush"] as ImageBrush;
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls.LoadSliderImages()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// Hands back the cached brush for the state, the same object to every caller; an undefined
        /// enum value falls through to null.
        /// </summary>
        public static ImageBrush GetBrush(BrushType brush, int parameter)
        {
            try
            {
                switch(brush)
                {
                    case BrushType.Normal:
                        return _normal;
                    case BrushType.Hover:
                        return _hover;
                    case BrushType.Press:
                        return _press;
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls.GetBrush()", Severity.Error, ex);
            }
            
            return null;
        }

        /// <summary>
        /// Only a Border sender is handled. Pressing sets the shared flag, so enter and leave stop
        /// repainting until release.
        /// </summary>
        public void Slider_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Border button = sender as Border;
                if (button != null)
                {
                    _isPressed = true;
                    int alternateColor = 0;
                    HPSlider slider = FindParentSlider<HPSlider>(button);
                    if (slider != null)
                    {
                        alternateColor = slider.AlternateColor;
                    }

                    button.Background = GetBrush(BrushType.Press, alternateColor);
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls.Slider_MouseDown()", Severity.Error, ex);
            }            
        }

        public void Slider_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _isPressed = false;

                // The sender is searched downward for the element named ThumbBorder; a sender that
                // is not a Control yields null and nothing changes.
                Border thumb = FindChild<Border>(sender as Control, "ThumbBorder");
                if (thumb != null)
                {
                    HPSlider slider = FindParentSlider<HPSlider>(thumb);
                    if (slider != null)
                    {
                        // Release restores the hover brush if the pointer is still over the thumb,
                        // and the normal brush otherwise.
                        thumb.Background = thumb.IsMouseOver ? GetBrush(BrushType.Hover, slider.AlternateColor) : GetBrush(BrushType.Normal, slider.AlternateColor);
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls.Slider_MouseDown()", Severity.Error, ex);
            }            
        }

        public void Slider_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Skipped while pressed, so the press brush stays in place during a drag.
                if (!_isPressed)
                {
                    Border thumb = sender as Border;
                    if (thumb != null)
                    {
                        HPSlider slider = FindParentSlider<HPSlider>(thumb);
                        if (slider != null)
                        {
                            thumb.Background = GetBrush(BrushType.Hover, slider.AlternateColor);
                            // The tooltip sits left of a vertical slider and above a horizontal
                            // one.
                            thumb.SetValue(ToolTipService.PlacementProperty, slider.Orientation == Orientation.Vertical
                                ? PlacementMode.Left
                                : PlacementMode.Top);
                            // Math.Round uses banker's rounding: 42.6 shows 43, but 42.5 shows 42.
                            thumb.ToolTip = Math.Round(slider.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls.Slider_MouseDown()", Severity.Error, ex);
            }            
        }

        public void Slider_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (!_isPressed)
                {
                    Border thumb = sender as Border;
                    if (thumb != null)
                    {
                        HPSlider slider = FindParentSlider<HPSlider>(thumb);
                        if (slider != null)
                        {
                            thumb.Background = GetBrush(BrushType.Normal, slider.AlternateColor);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls.Slider_MouseDown()", Severity.Error, ex);
            }            
        }

        /// <summary>
        /// Depth-first, pre-order search that tests the node itself before its children, so the
        /// first match in child order wins; it returns null when nothing matches.
        /// </summary>
        public T FindChild<T>(DependencyObject depObj, string childName) where T : DependencyObject
        {
            if (depObj == null)
            {
                return null;
            }

            if (depObj is T && ((FrameworkElement)depObj).Name == childName)
            {
                return (T)depObj;
            }

            int count = VisualTreeHelper.GetChildrenCount(depObj);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                T childOfChild = FindChild<T>(child, childName);
                if (childOfChild != null)
                {
                    return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks up one parent at a time and matches only the exact custom slider type, not
        /// subclasses. It returns null once the search passes the tree root.
        /// </summary>
        public T FindParentSlider<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null)
            {
                return null;
            }

            Type objType = ((FrameworkElement)depObj).GetType();

            if (depObj is T && objType == typeof(HPSlider))
            {
                return (T)depObj;
            }

            DependencyObject parent = VisualTreeHelper.GetParent(depObj);
            return FindParentSlider<T>(parent);
        }
    }
}
