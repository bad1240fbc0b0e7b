/*
 * Designer for the time glider control that removes a fixed list of inherited properties from
 * those the design-time property grid shows.
 */
using System.Collections;
using System.Windows.Forms.Design;

namespace AdminX.UI.MapPlugIn.Designers
{
    class TimeGliderDesigner : ControlDesigner
    {
        /// <summary>
        /// Runs after the base designer has gathered the property descriptors. IDictionary.Remove
        /// leaves the dictionary unchanged for a missing key, so a listed name the control lacks is
        /// harmless.
        /// </summary>
        protected override void PostFilterProperties(IDictionary properties)
        {
            properties.Remove("ApplicationSettings");
            properties.Remove("DataBindings");
            properties.Remove("AccessibleDescription");
            properties.Remove("AccessibleName");
            properties.Remove("AccessibleRole");
            properties.Remove("AllowDrop");
            properties.Remove("BackgroundImage");
            properties.Remove("BackgroundImageLayout");
            properties.Remove("Colors");
            properties.Remove("ContextMenuStrip");
            properties.Remove("Cursor");
            properties.Remove("IconAlignment");
            properties.Remove("IconPadding");
            properties.Remove("ImeMode");
            properties.Remove("RightToLeft");
            properties.Remove("Tag");
            properties.Remove("UseWaitCursor");
        }
    }
}
