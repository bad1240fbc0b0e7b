/*
 * Property grid converters fill a drop-down with the items of the panel that
 * ValmemexSession.CurrentPanel holds at the time of the call, and turn the picked text back into
 * that item. PanelItemConverter does the matching and the listing, and each subclass only chooses
 * the list in GetItems and whether a blank null leads it. Two more converters, not tied to a
 * panel, give the text shown beside a button: one keeps TypeConverter's text, the other joins the
 * texts of a list's items.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Offers the items of the current panel in a property grid drop-down and maps the chosen
    /// text back to the item. With a blank, a leading null lets the user clear the selection.
    /// </summary>
    internal abstract class PanelItemConverter : IxdalinTypeConverter
    {
        /// <summary>
        /// When true, a null heads the standard values and ConvertTo shows it as empty text, so the
        /// user can clear the property. Subclasses that must always hold an item return false.
        /// </summary>
        protected virtual bool HasBlank
        {
            get { return true; }
        }

        protected abstract IEnumerable GetItems(MapSecurityPanel panel);

        /// <summary>
        /// A string is matched against each item's ToString with a case-sensitive compare. Any
        /// value that isn't a string, null included, goes to the base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                // Matched by display text; the first match wins, no match gives null.
                foreach (object item in GetItems(ValmemexSession.CurrentPanel))
                {
                    if (item != null && item.ToString() == value.ToString())
                    {
                        return item;
                    }
                }
                // Text that matches no item gives null. The empty text of the blank entry is one
                // such case, unless an item itself shows as empty.
                return null;
            }
            return base.ConvertFrom(context, info, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value == null))
            {
                return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<object> list = new List<object>();
            if (HasBlank)
            {
                // The null is added before any item, so the blank always heads the drop-down.
                list.Add(null);
            }
            foreach (object item in GetItems(ValmemexSession.CurrentPanel))
            {
                list.Add(item);
            }
            return new StandardValuesCollection(list);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true makes the list exclusive: the grid accepts only the listed values,
            // not text the user types in.
            return true;
        }
    }

    internal class AreaConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.GetAllVisibleAreaSortedList();
        }
    }

    /// <summary>
    /// This shows the same area list as AreaConverter, without the leading blank.
    /// </summary>
    internal class AreaWithoutBlankConverter : AreaConverter
    {
        protected override bool HasBlank
        {
            get { return false; }
        }
    }

    internal class AccessProfileConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.AccessProfileListPP;
        }
    }

    internal class SmartkeyProfileConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.SmartkeyProfileListPP;
        }
    }

    internal class OperationSetConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.OperationSetListPP;
        }
    }

    internal class PrinterDeviceConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.GetConnectedPrinterList();
        }
    }

    internal class IPReceiverConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.IPCommunicator.IPReceiverListPP;
        }
    }

    internal class IPReceiverWirelessConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.GetReceiversWithWirelessModemPathList();
        }
    }

    internal class SystemKeypadConverter : PanelItemConverter
    {
        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.GetConnectedInstallerControlCenterList();
        }
    }

    /// <summary>
    /// Unlike SystemKeypadConverter, this lists the panel's connected control centers through
    /// GetConnectedControlCenterList, not GetConnectedInstallerControlCenterList, and it offers no
    /// blank.
    /// </summary>
    internal class SystemKeypadWithoutBlankConverter : PanelItemConverter
    {
        protected override bool HasBlank
        {
            get { return false; }
        }

        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.GetConnectedControlCenterList();
        }
    }

    internal class UserWithoutBlankConverterWithoutBlank : PanelItemConverter
    {
        protected override bool HasBlank
        {
            get { return false; }
        }

        protected override IEnumerable GetItems(MapSecurityPanel panel)
        {
            return panel.GetPanelUserSortedList(true);
        }
    }

    /// <summary>
    /// Shows the value as the text beside the button that opens its wizard.
    /// </summary>
    internal class WizardButtonConverter : TypeConverter
    {
    }

    /// <summary>
    /// Shows a list as its items' texts beside the button that opens its editor.
    /// </summary>
    internal class EditButtonConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            // A string is itself an IEnumerable of chars, so it is left out here and keeps the
            // base text.
            if (destinationType == typeof(string) && value is IEnumerable && !(value is string))
            {
                List<string> texts = new List<string>();
                foreach (object item in (IEnumerable)value)
                {
                    // Convert.ToString turns a null item into empty text, so a null leaves an
                    // empty slot between separators.
                    texts.Add(System.Convert.ToString(item, culture));
                }
                // For example, items A and B give "A; B", and an empty list gives empty text.
                return string.Join("; ", texts.ToArray());
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
