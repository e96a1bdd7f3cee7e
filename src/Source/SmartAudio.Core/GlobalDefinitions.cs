namespace SmartAudio.Core
{
    public static class GlobalDefinitions
    {
        /// <summary>
        /// What a master or endpoint HPSlider sends with its message.
        /// </summary>
        public class MasterVolumeMute
        {
            /// <summary>
            /// Only master sliders (3, 4) write changeLength; it is new minus previous master
            /// level.
            /// </summary>
            public double volume;
            public double changeLength;
            public bool allEndpointsMuted;
        }
    }
}
