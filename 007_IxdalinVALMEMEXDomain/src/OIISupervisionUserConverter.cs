/*
 * Lets a property grid pick an OII user from the current panel's user list, with an empty choice
 * offered first. A string converts back to a user by matching each user's ToString, and a null
 * value displays as an empty string.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

#endregion

namespace Ixdalin.VALMEMEX.Domain
{
    class OIISupervisionUserConverter : IxdalinTypeConverter
    {
        /// <summary>
        /// Returns the object for <see cref="PanelUser"/> from its string representation.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                // Returns null when no user's ToString equals the text; when several users match,
                // the first one wins.
                return ValmemexSession.CurrentPanel.PanelUserListPP.Find(panelUser => panelUser.ToString() == value.ToString());
            }
            else
            {
                return base.ConvertFrom(context, info, value);
            }
        }

        /// <summary>
        /// Returns the string representation of a type object.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value == null)
            {
                return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<object> lstSupervisionUsers = new List<object>();
            // The leading null gives an empty entry, which ConvertTo shows as an empty string.
            lstSupervisionUsers.Add(null);
            foreach (PanelUser user in ValmemexSession.CurrentPanel.PanelUserListPP)
            {
                // Only users with IsOIIUser set are offered.
                if (user.IsOIIUser)
                {
                    lstSupervisionUsers.Add(user);

                }
            }
            return new StandardValuesCollection(lstSupervisionUsers);
        }
    }
}
