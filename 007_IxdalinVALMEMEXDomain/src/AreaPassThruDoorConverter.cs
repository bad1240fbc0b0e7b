/*
 * Three property-grid converters that build their choices from the panel currently held by
 * ValmemexSession, so each list reflects that panel's state at the moment it is requested. One
 * offers the panel's area time models. One offers connected points. The third maps time models to
 * and from their display text, and puts a null entry at the head of its list to stand for no time
 * model.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class AreaTimeModelCollectionConverter : IxdalinCollectionConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(ValmemexSession.CurrentPanel.AreaTimeModelListPP);
        }
    }

    // VisualHint Requires all converters have an empty constructor
    internal class AreaPointCollectionConverter : IxdalinCollectionConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<Device> deviceList = new List<Device>();
           
            foreach (Device device in ValmemexSession.CurrentPanel.GetConnectedPointList())
            {
                // A point is offered only when the thing it is connected to is visible and the
                // point already has an area, so points with no area assigned never appear.
                if (device.ConnectedTo.Visible && device.Area != null)
                {
                    deviceList.Add(device);
                }
            }
            return new StandardValuesCollection(deviceList);
        }
    }

    // VisualHint Requires all converters have an empty constructor
    internal class AreaTimeModelConverter : IxdalinTypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                // Text is matched against each time model's ToString output, and the first exact,
                // case-sensitive match wins. Find returns null when nothing matches, so unknown
                // text becomes no time model rather than an error.
                return ValmemexSession.CurrentPanel.TimeModelListPP.Find(
                        delegate(TimeModel at)
                        {
                            return at.ToString() == value.ToString();
                        }
                    );
            }
            else
            {
                return base.ConvertFrom(context, info, value);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context,
                CultureInfo culture, object value, Type destinationType)
        {
            // A null time model is shown as empty text, which pairs with the null entry offered
            // first by GetStandardValues.
            if ((destinationType == typeof(string)) && (value == null))
            {
                return string.Empty;
            }
            else
            {
                return base.ConvertTo(context, culture, value,
                    destinationType);
            }
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<object> list = new List<object>();
            // The leading null lets the user clear the selection, and ConvertTo renders it as
            // empty text.
            list.Add(null);

            foreach (TimeModel model in ValmemexSession.CurrentPanel.TimeModelListPP)
            {
                list.Add(model);
            }

            return new StandardValuesCollection(list);
        }
    }
}
