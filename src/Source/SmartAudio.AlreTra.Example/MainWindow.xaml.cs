/*
 * Subscribes the window to two mediator messages and writes the payload of whichever arrives last
 * into the LastMessage text block.
 */
namespace SmartAudio.AlreTra.Example
{
    using System.Windows;
    using SmartAudio.Core;
    using SmartAudio.Core.Client;
    using SmartAudio.Core.Mediator;

    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // Each lambda captures its own message value so ShowMessage can name it. Neither
            // callback is ever removed, so the singleton mediator holds this window for the life
            // of the process.
            ClientManager.Instance.Mediator.Register(Messages.MasterVolumeChanged, p => ShowMessage(Messages.MasterVolumeChanged, p));
            ClientManager.Instance.Mediator.Register(Messages.MasterPlaybackSliderChanged, p => ShowMessage(Messages.MasterPlaybackSliderChanged, p));
        }

        private void ShowMessage(Messages message, object args)
        {
            // A payload of another type throws InvalidCastException. A null payload passes the
            // cast and then throws on reading volume.
            GlobalDefinitions.MasterVolumeMute slider = (GlobalDefinitions.MasterVolumeMute)args;
            LastMessage.Text = message + ": volume " + slider.volume + ", changeLength " + slider.changeLength;
        }
    }
}
