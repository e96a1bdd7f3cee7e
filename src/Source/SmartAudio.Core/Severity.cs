/*
 * Written into each log line by its enum name.
 */
namespace SmartAudio.Core
{
    public enum Severity
    {
        Warning,
        Error
    }
}
