namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// An admin module, found in the assemblies beside the program.
    /// </summary>
    public interface IAdminModule
    {
        /// <summary>
        /// False keeps the module off the front page.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// False keeps the open module from being closed.
        /// </summary>
        bool CanClose();
    }
}
