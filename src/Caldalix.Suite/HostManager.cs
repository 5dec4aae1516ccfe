namespace Caldalix.Suite
{
    /// <summary>
    /// Kept by the host for the length of the program; it has nothing to manage yet.
    /// </summary>
    public class HostManager
    {
    }
}
