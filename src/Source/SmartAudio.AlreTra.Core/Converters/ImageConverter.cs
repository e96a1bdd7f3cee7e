/*
 * One-way binding converter that ignores the bound value and returns an ImageBrush chosen by the
 * converter parameter. Each call loads the current skin's image dictionary, builds a key from the
 * parameter, the skin and configuration flags, and looks it up. Any exception is logged and yields
 * null.
 */
namespace SmartAudio.AlreTra.Core.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using SmartAudio.Core;
    using SmartAudio.Core.Client;

    public class ImageConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The dictionary is reloaded on every call, with the skin name used as the
                // assembly part of the pack URI.
                ResourceDictionary images = new ResourceDictionary { Source = new Uri("pack://application:,,,/" + ClientManager.Instance.Configuration.DefaultSkin + ";component/Resources/en-US/Images.xaml", UriKind.RelativeOrAbsolute) };
                // Theme-2 keys apply only to one named skin, and only when UseSkinTheme2 is also
                // set.
                bool useSkinTheme2 = ClientManager.Instance.Configuration.DefaultSkin == "SmartAudio.HP.DalmeRix" && ClientManager.Instance.Configuration.UseSkinTheme2;
                // This key is kept when the parameter matches none of the cases below, after a
                // warning is logged.
                string imageKey = useSkinTheme2 ? "MainBackgroundBrushTheme2" : "MainBackgroundBrush"; // default

                if ((string)parameter == "MainBackground")
                {
                    // Returns at once; with theme 2 this looks up MainBackgroundBrushTheme2.
                    return images["MainBackgroundBrush" + (useSkinTheme2 ? "Theme2" : string.Empty)] as ImageBrush;
                }

                if ((string)parameter == "AboutBackground")
                {
                    imageKey = (useSkinTheme2 ? "AboutBackgroundBrushTheme2" : "AboutBackgroundBrush");
                    // The alternate-images flag overrides the plain about background but keeps the
                    // theme-2 choice.
                    if (ClientManager.Instance.Configuration.UseAlternateSkinImages)
                    {
                        imageKey = useSkinTheme2 ? "AlternateAboutBackgroundBrushTheme2" : "AlternateAboutBackgroundBrush";
                    }
                }
                else if ((string)parameter == "CloseNormalImage")
                {
                    imageKey = useSkinTheme2 ? "CloseNormalImageTheme2" : "CloseNormalImage";
                }
                else if ((string)parameter == "SetNormal")
                {
                    imageKey = useSkinTheme2 ? "SetNormalTheme2" : "SetNormal";
                }
                else if ((string)parameter == "SetCommChecked")
                {
                    imageKey = useSkinTheme2 ? "SetCommCheckedTheme2" : "SetCommChecked";
                }
                else if ((string)parameter == "SetDefaultChecked")
                {
                    imageKey = useSkinTheme2 ? "SetDefaultCheckedTheme2" : "SetDefaultChecked";
                }
                else if ((string)parameter == "RalmedexAboutBoxLogo")
                {
                    // The branding flags are checked in order: the first one set wins, and the
                    // last key applies when neither is set.
                    if (ClientManager.Instance.Configuration.EnableDalmeRixBranding)
                    {
                        imageKey = "AboutDalmeRixAudioBrush";
                    }
                    else if (ClientManager.Instance.Configuration.AboutNORRELIXUseRALMEDEX)
                    {
                        // Only Headphone_X gets its own key; every other enhancement version
                        // shares the studio key.
                        switch (AudioEnhancement.EnhancementVersion)
                        {
                            case AudioEnhancement.TechnologyVersion.Headphone_X:
                                imageKey = "AboutRalmedexSoundBrush";
                                break;
                            case AudioEnhancement.TechnologyVersion.Studio_1_0:
                            case AudioEnhancement.TechnologyVersion.PC_Music:
                                imageKey = "AboutRalmedexStudioSoundBrush";
                                break;
                            default:
                                imageKey = "AboutRalmedexStudioSoundBrush";
                                break;
                        }
                    }
                    else
                    {
                        imageKey = "AboutDalmeRixBrush";
                    }
                }
                else
                {
                    // Covers unknown and null parameters. A non-string parameter instead makes the
                    // cast throw and ends in the catch.
                    SmartAudioLog.Log("SmartAudio.AlreTra.Core.Converters.ImageConverter.Convert()", Severity.Warning, "Incorrect image specified, returning default image " + imageKey + " for " + parameter);
                }

                // A key missing from the dictionary, or a resource that is not an ImageBrush,
                // returns null.
                return images[imageKey] as ImageBrush;
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Converters.ImageConverter.Convert()", Severity.Error, ex);
            }

            return null;
        }

        /// <summary>
        /// No reverse conversion is done: it returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
