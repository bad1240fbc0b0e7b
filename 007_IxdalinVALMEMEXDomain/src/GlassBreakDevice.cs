using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for GlassBreakDevice.
    /// </summary>
    public class GlassBreakDevice : GBS2036Device
    {
        #region Constructors

        /// <summary>
        /// The parameterless constructor is kept for the persistence layer and subclasses.
        /// </summary>
        protected GlassBreakDevice()
            : base()
        {
        }

        public GlassBreakDevice(string name, MapSecurityPanel panel) : base(name, panel)
        { }

        #endregion


        #region AddrDevice Overrides

        /// <summary>
        /// Gets the supervision type for this device.  This
        /// type dictates the state definitions of this device.
        /// </summary>
        /// <value></value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        [ReadOnly(true)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            // This device reports only the walk-test and bypassed state bits, which replaces the
            // base class mask.
            get { return BinaryStateMaskBits.WalkTest | BinaryStateMaskBits.Bypassed;  }
        }

        #endregion AddrDevice Overrides 
    }
}
