/*
 * Immutable pair of type and subtype strings, printed as "Type/Subtype".
 */
using System;

namespace Ixdalin.VALMEMEX.GenericConfig
{
    public class DeviceType 
    {
        public readonly String Type;
        public readonly String Subtype;

        public DeviceType(String type, String subType)
        {
            Type = type;
            Subtype = subType;
        }

        /// <summary>
        /// For example, ("Panel", "A") formats as "Panel/A"; a null field prints as empty text.
        /// </summary>
        public override String ToString()
        {
            return String.Format("{0}/{1}", Type, Subtype);
        }
    }
}
