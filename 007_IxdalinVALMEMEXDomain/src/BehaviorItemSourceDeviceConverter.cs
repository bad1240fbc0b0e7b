using System;
using System.Globalization;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converts a behavior item source device string to an object.
    /// </summary>
    class BehaviorItemSourceDeviceConverter : IxdalinTypeConverter
    {
        /// <summary>
        /// Converts the given object to the converter's native type.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="info">Culture.</param>
        /// <param name="value">Object.</param>
        /// <returns>Device list.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context,
           System.Globalization.CultureInfo info, Object value)
        {
            if (value is string)
            {
                // Without an OutputFunction instance the function type is null, and the panel list
                // is requested without a function type filter.
                OutputFunction function = (context.Instance as OutputFunction);
                OutputFunctionType functionType = (function != null ? function.FunctionType : null);
                return ValmemexSession.CurrentPanel.GetBehaviorItemSourceDeviceList(functionType).Find( 
                    delegate(Device d)
                    {
                        // Matching is by display text, so two devices with the same ToString give
                        // the first one, and an unmatched string returns null instead of throwing.
                        return d.ToString() == value.ToString();
                    }
               );
            }

            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// Returns a collection of standard values.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns>Collection of the standard values.</returns>
        public override TypeConverter.StandardValuesCollection 
            GetStandardValues(ITypeDescriptorContext context)
        {
            OutputFunction function = (context.Instance as OutputFunction);
            OutputFunctionType functionType = (function != null ? function.FunctionType : null);
            // The standard values must come from the same list as ConvertFrom, or a chosen entry
            // could fail to convert back.
            return new TypeConverter.StandardValuesCollection(ValmemexSession.CurrentPanel.GetBehaviorItemSourceDeviceList(functionType));
        }
    }
}
