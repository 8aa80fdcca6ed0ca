/*
 * Every caller of Default gets the same instance, which starts with the values shown. A change
 * made through it, as the tests make, is seen by all the code in the process.
 */
namespace SeldeTra.Properties
{
    /// <summary>
    /// The program's settings, with their default values.
    /// </summary>
    public sealed class Settings
    {
        private static readonly Settings DefaultInstance = new Settings();

        public static Settings Default
        {
            get { return DefaultInstance; }
        }

        public string Editor { get; set; } = "notepad.exe";

        public bool AsyncTasking { get; set; } = true;

        public bool ShowExceptionsOnClose { get; set; } = true;

        public bool NoiseAlerts { get; set; } = true;
    }
}
