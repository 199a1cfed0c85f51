using System.Configuration;

namespace MSDNKeys.Logic
{
    /// <summary>
    /// The program's settings, read from the appSettings of its App.config. A missing key reads as
    /// false.
    /// </summary>
    internal static class Settings
    {
        public static bool SkipDuplicateKeys { get; set; } = Read("SkipDuplicateKeys");
        public static bool SkipVLKs { get; set; } = Read("SkipVLKs");

        static bool Read(string key)
        {
            bool value;
            bool.TryParse(ConfigurationManager.AppSettings[key], out value);
            return value;
        }
    }
}
