namespace Ixdalin.MAP.Core
{
    /// <summary>
    /// Activity state of a point as the panel reports it.
    /// </summary>
    public enum ActivityStatusTypes
    {
        NoActivity
    }
}
