namespace SmartAudio.AlreTra.Core.Resources.Themes.Skins.MainWindow
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TabItem.xaml
    /// </summary>
    public partial class TabItemRes : ResourceDictionary
    {
    }
}
