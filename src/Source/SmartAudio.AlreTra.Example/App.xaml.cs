/*
 * Sets process-wide settings on startup, then merges the app's shared resource dictionaries and
 * loads the slider images for the configured skin. The skin string is used as an assembly name, so
 * each of its pack URIs resolves inside that assembly.
 */
namespace SmartAudio.AlreTra.Example
{
    using System;
    using System.Windows;
    using SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls;
    using SmartAudio.Core;
    using SmartAudio.Core.Client;

    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The application's settings, read by ImageConverter
            ClientManager.Instance.Configuration.AboutNORRELIXUseRALMEDEX = true;
            AudioEnhancement.EnhancementVersion = AudioEnhancement.TechnologyVersion.Headphone_X;

            // The last URI puts the skin in the assembly slot of a "/assembly;component/path" URI.
            // With skin "X" it becomes "/X;component/Resources/en-US/Images.xaml", so an assembly
            // with that name must be loadable.
            string skin = ClientManager.Instance.Configuration.DefaultSkin;
            string[] sources =
            {
                "/SmartAudio.AlreTra.Core;component/Resources/Themes/Skins/MainWindow/TabItem.xaml",
                "/SmartAudio.AlreTra.Core;component/Resources/Themes/Templates/Controls/Slider.xaml",
                "/SmartAudio.AlreTra.Core;component/Resources/Themes/Templates/Controls/Button.xaml",
                "/" + skin + ";component/Resources/en-US/Images.xaml"
            };
            foreach (string source in sources)
            {
                // Dictionaries are merged in array order. WPF searches merged dictionaries from
                // last to first, so a key defined both in Images.xaml and in an earlier entry
                // takes the Images.xaml value.
                Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(source, UriKind.Relative) });
            }

            // Gets the same skin string used for the image dictionary, plus the UseSkinTheme2
            // flag.
            SliderHP.LoadSliderImages(skin, ClientManager.Instance.Configuration.UseSkinTheme2);
        }
    }
}
