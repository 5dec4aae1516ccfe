namespace Caldalix.Suite
{
    using System.Configuration;

    /// <summary>
    /// Settings of the whole suite, read from App.config's appSettings.
    /// </summary>
    public static class GlobalData
    {
        public static string Organization
        {
            get { return ConfigurationManager.AppSettings["Organization"]; }
        }

        public static string SupportPhone
        {
            get { return ConfigurationManager.AppSettings["SupportPhone"]; }
        }
    }
}
