namespace SmartAudio.Core.Client
{
    /// <summary>
    /// The client's settings, set by the application.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Names the skin assembly that App loads Images.xaml from.
        /// </summary>
        public string DefaultSkin { get; set; } = "SmartAudio.HP.DalmeRix";

        public bool UseSkinTheme2 { get; set; }

        public bool UseAlternateSkinImages { get; set; }

        public bool EnableDalmeRixBranding { get; set; }

        public bool AboutNORRELIXUseRALMEDEX { get; set; }
    }
}
