/*
 * Translates IPCProtocolFormatTypes between display text, configuration tokens and a drop-down
 * list. Display conversion goes through GlobalizedResourceManager. Configuration conversion uses
 * two mirrored switch tables whose default is VdS2465_s2, and the IEnumConverter members delegate
 * to the static methods. IPCProtocolFormatConverter builds its offered values from the IPReceiver
 * being edited rather than from the base class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
    public class IPCProtocolFormatOptions : IEnumConverter
    {
        /// <summary>
        /// Token spellings differ from the enum names: SIA_DC_09 is stored as "SIA", Contact_ID as
        /// "ContactID", and VdsSecureIP as "VdS-SecurIP". The case labels reuse these constants, so
        /// each spelling lives in one place.
        /// </summary>
        private const string VDS2465_s2 = "VdS2465_s2";
        private const string SIA = "SIA";
        private const string CONTACTID = "ContactID";
        private const string VDSSECUREIP = "VdS-SecurIP";
        public string ToString(Enum value)
        {
            return IPCProtocolFormatOptions.ConvertToString((IPCProtocolFormatTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCProtocolFormatOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCProtocolFormatTypes);
        }

        public static string ConvertToString(IPCProtocolFormatTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }
        public static IPCProtocolFormatTypes ConvertFromString(string value)
        {
            // VdS2465_s2 is passed as the fallback argument for display text that does not match.
            return (IPCProtocolFormatTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCProtocolFormatOptions), IPCProtocolFormatTypes.VdS2465_s2);
        }

        /// <summary>
        /// Four formats have their own token. Anything else, such as an undefined numeric cast,
        /// becomes "VdS2465_s2".
        /// </summary>
        public static string ConvertToConfigString(IPCProtocolFormatTypes value)
        {

            switch (value)
            {
                case IPCProtocolFormatTypes.VdS2465_s2:
                    return VDS2465_s2;
                case IPCProtocolFormatTypes.SIA_DC_09:
                    return SIA;
                case IPCProtocolFormatTypes.Contact_ID:
                    return CONTACTID;
                case IPCProtocolFormatTypes.VdsSecureIP:
                    return VDSSECUREIP;
                default:
                    return VDS2465_s2;
            }

        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "sia", an empty string or null falls through to
        /// VdS2465_s2.
        /// </summary>
        public static IPCProtocolFormatTypes ConvertFromConfigString(string value)
        {

            switch (value)
            {
                case VDS2465_s2:
                    return IPCProtocolFormatTypes.VdS2465_s2;                   
                case SIA:
                    return IPCProtocolFormatTypes.SIA_DC_09;  
                case CONTACTID:
                    return IPCProtocolFormatTypes.Contact_ID; 
                 case VDSSECUREIP:
                    return IPCProtocolFormatTypes.VdsSecureIP; 
                default:
                    return IPCProtocolFormatTypes.VdS2465_s2;
            }

        }

       
    }

    internal class IPCProtocolFormatConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCProtocolFormatOptions);
            }

        }

        /// <summary>
        /// The values come from the edited IPReceiver's GetIPCProtocolFormatdStrings, so the
        /// choices can differ from one receiver to another. base.GetStandardValues is never
        /// consulted here.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            StandardValuesCollection collection = null;

            if (context != null && context.Instance != null && context.Instance is IPReceiver)
            {
                IPReceiver rec = context.Instance as IPReceiver;
                if (rec != null)
                    collection = new StandardValuesCollection(rec.GetIPCProtocolFormatdStrings());
            }

            // The result stays null when there is no context, no instance, or the instance is not
            // an IPReceiver. In those cases callers get null rather than an empty collection.
            return collection;
        }
    }
}
