namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Copy and Paste both return an ICopyPaste and each has a matching CanBe query; Dispose is
    /// declared here as well.
    /// </summary>
    public interface ICopyPaste
    {
        bool CanBeCopied();
        bool CanBePasted();
        ICopyPaste Copy();
        ICopyPaste Paste();
        void Dispose();
    }
}
