namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// The place where ISMToolBarObjects are opened.
    /// </summary>
    public interface ISMToolBarDockSite
    {
        void Launch(ISMToolBarObject launchObj);
    }
}
