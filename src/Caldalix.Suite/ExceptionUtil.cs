namespace Caldalix.Suite
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Decides which unhandled exceptions the user is not shown, by the fragments in the
    /// SuppressedExceptions appSetting, separated by '|'.
    /// </summary>
    public class ExceptionUtil
    {
        public bool ShouldSuppress(string text)
        {
            string setting = ConfigurationManager.AppSettings["SuppressedExceptions"];
            if (text == null || string.IsNullOrEmpty(setting))
            {
                return false;
            }
            foreach (string fragment in setting.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (text.Contains(fragment))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
