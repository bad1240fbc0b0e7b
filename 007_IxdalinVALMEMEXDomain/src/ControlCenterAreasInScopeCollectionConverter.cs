/*
 * Supplies the drop-down choices for a keypad's areas-in-scope property. For a SystemKeypadDevice
 * with an Area set, it offers the current panel's visible areas minus the keypad's own; otherwise
 * it offers an empty list.
 */
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    class ControlCenterAreasInScopeCollectionConverter : IxdalinCollectionConverter
    {
        #region Public Methods
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<Area> list = new List<Area>();
            if (context.Instance is SystemKeypadDevice && (context.Instance as SystemKeypadDevice).Area != null)
            {
                SystemKeypadDevice keypad = (SystemKeypadDevice)(context.Instance);
                // FindAll keeps the panel's list order and drops only entries equal to
                // keypad.Area.
                list = ValmemexSession.CurrentPanel.GetAllVisibleAreaSortedList().FindAll(delegate(Area area) { return (area != keypad.Area); });
            }
            return new TypeConverter.StandardValuesCollection(list);
        }
        #endregion
    }
}
