/*
 * Keys the mediator keeps separate callback lists for.
 */
namespace SmartAudio.Core.Mediator
{
    public enum Messages
    {
        EndpointMasterLevelChanged,
        EqSliderChanged,
        MasterPlaybackSliderChanged,
        MasterCaptureSliderChanged,
        MasterVolumeChanged,
        MasterMicChanged
    }
}
