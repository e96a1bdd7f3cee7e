/*
 * Derives from the WPF TabItem without adding members or behavior.
 */
namespace SmartAudio.Core.Controls
{
    using System.Windows.Controls;

    public class SmartAudioTabItem : TabItem
    {
    }
}
