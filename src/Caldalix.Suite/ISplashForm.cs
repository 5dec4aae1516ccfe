namespace Caldalix.Suite
{
    /// <summary>
    /// The splash window shown while a program starts; sign-in closes it.
    /// </summary>
    public interface ISplashForm
    {
        void Close();
    }
}
