using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Summary description for IPSpecificOutputFunction.
    /// </summary>
    public class IPSpecificOutputFunction : OutputFunction
    {
        #region Fields (1) 

        /// <summary>
        /// Starts as an empty bit set, so InternalProgramsBitMask can be read without a null check.
        /// </summary>
        private InternalProgramBitSet m_InternalPrograms = new InternalProgramBitSet();

        
        #endregion Fields 

        #region Properties (3) 

        /// <summary>
        /// Get or sets the IP numbers.
        /// </summary>
        /// <value>The IP numbers.</value>
        [System.ComponentModel.ReadOnly(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual InternalProgramBitSet InternalPrograms
        {
            get { return m_InternalPrograms; }
            set { m_InternalPrograms = value; }
        }


        /// <summary>
        /// Gets or sets the internal programs bit mask.
        /// </summary>
        /// <value>The internal programs bit mask.</value>
        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public virtual int InternalProgramsBitMask
        {
            // The mask reads and writes through the current InternalPrograms instance. Assigning a
            // new set changes which mask this property returns.
            get { return InternalPrograms.Value; }
            set { InternalPrograms.Value = value; }
        }


        /// <summary>
        /// Gets the scope.
        /// </summary>
        /// <value>The scope.</value>
        public override OutputFunctionScopeTypes Scope
        {
            // Scope is fixed to InternalProgramSpecific for every instance.
            get { return OutputFunctionScopeTypes.InternalProgramSpecific; }
        }
        #endregion Properties 

        #region Constructors (2) 

        /// <summary>
        /// For Ridl use only
        /// </summary>
        protected IPSpecificOutputFunction()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IPSpecificOutputFunction"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public IPSpecificOutputFunction(OutputFunctionType type)
            : base(type)
        {
        }

        #endregion Constructors 
    }
}
