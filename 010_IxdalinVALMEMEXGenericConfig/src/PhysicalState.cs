namespace Ixdalin.VALMEMEX.GenericConfig
{
    /// <summary>
    /// Maps a physical state name to a logical state and a modifier; all three take part in
    /// equality.
    /// </summary>
    public class PhysicalState
    {
        private string m_Name = string.Empty;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private string m_LogicalState = string.Empty;
        public string LogicalState
        {
            get { return m_LogicalState; }
            set { m_LogicalState = value; }
        }

        private string m_LogicalStateModifier = string.Empty;
        public string LogicalStateModifier
        {
            get { return m_LogicalStateModifier; }
            set { m_LogicalStateModifier = value; }
        }

        /*************************************************
        *  Method: PhysicalState :: PhysicalState
        *  Description: Constructor for struct to encapsulate Physical State Mapping
        *  Parameters:
        *      string name - Name of the mapping.
        *      string logicalState - The logical state to set.
        *      string logicalStateModifier - The modifier to the logical state.
        ************************************************/
        public PhysicalState(string name, string logicalState, string logicalStateModifier)
        {
            // Values are stored as given, so a null argument replaces the empty-string default.
            m_Name = name;
            m_LogicalState = logicalState;
            m_LogicalStateModifier = logicalStateModifier;
        }


        /*************************************************
        *  Method: PhysicalState :: ToString
        *  Description: Creates a string representation of the PhysicalState object.
        *  Parameters: None
        *  Return Value: String representation of the PhysicalState object.
        ************************************************/
        public override string ToString()
        {
            return string.Format( "{0} -> {1} ({2})", m_Name, m_LogicalState, m_LogicalStateModifier);
        }

        /*************************************************
        *  Method: PhysicalState :: Equals
        *  Description: Checks for equality.
        *  Parameters: None
        *  Return Value: Whether or not two objects match.
        ************************************************/
        public override bool Equals(object obj)
        {
            // The as cast yields null for null or for any other type, so those compare unequal.
            PhysicalState p = obj as PhysicalState;

            if (p == null)
            {
                return false;
            }

            // Comparison is ordinal and case-sensitive on all three properties, matching the
            // fields GetHashCode uses.
            return Name == p.Name && LogicalState == p.LogicalState && LogicalStateModifier == p.LogicalStateModifier;

        }


        /*************************************************
        *  Method: PhysicalState :: GetHashCode
        *  Description: Gets a hash code for the object, based from the default hash code generation.
        *  Parameters: None
        *  Return Value: Hash code for the object.  Uses the xor of each property.
        ************************************************/
        public override int GetHashCode()
        {
            // Throws if any property is null. Equal objects give equal hashes; XOR also makes
            // swapped equal values collide, e.g. Name "A" and LogicalState "B" hash the same as
            // Name "B" and LogicalState "A".
            return this.Name.GetHashCode() ^ this.LogicalState.GetHashCode() ^ this.LogicalStateModifier.GetHashCode();
        }
    }


}
