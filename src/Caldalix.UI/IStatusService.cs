namespace Caldalix.UI
{
    /// <summary>
    /// The status line of a form, registered in its ChamForm.ServiceContainer.
    /// </summary>
    public interface IStatusService
    {
        void ClearStatusText();
    }
}
