namespace Ixdalin.VALMEMEX.Application
{
    /// <summary>
    /// Handler for the status changed event.
    /// </summary>
    public delegate void StatusChangedHandler(object sender, StatusChangedEventArgs e);
}
