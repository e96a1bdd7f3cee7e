namespace SmartAudio.Core
{
    /// <summary>
    /// Process-wide setting. Unset, it is Headphone_X, the first member.
    /// </summary>
    public static class AudioEnhancement
    {
        #region TechnologyVersion enum

        public enum TechnologyVersion
        {
            Headphone_X,
            Studio_1_0,
            PC_Music
        }

        #endregion

        /// <summary>
        /// Set by the application; ImageConverter picks the about box logo by it.
        /// </summary>
        public static TechnologyVersion EnhancementVersion { get; set; }
    }
}
