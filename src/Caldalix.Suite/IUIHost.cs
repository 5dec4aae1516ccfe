namespace Caldalix.Suite
{
    using System.Windows.Forms;

    /// <summary>
    /// A program of the suite that builds its main window once the user has signed in.
    /// </summary>
    public interface IUIHost
    {
        void Initialize();

        void StartApp(ApplicationContext applicationContext);
    }
}
