/*
 * Lets a property grid edit a list of time intervals in a modal DayModelForm. GetEditStyle asks
 * for a modal editor only when a component instance is being edited. EditValue opens the form
 * through IWindowsFormsEditorService and returns the form's list on OK, or the incoming value
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class DayModelEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(
            ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        // Called by the SmartPropertyGrid to display a popup editor.
        public override object EditValue(ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            // Use the provided context to get the IWindowsFormsEditorService.
            if (context != null && context.Instance != null && provider != null)
            {
                IWindowsFormsEditorService svc =
                    (IWindowsFormsEditorService)provider.GetService(
                    typeof(IWindowsFormsEditorService));
                if (svc != null)
                {
                    using (var form = new DayModelForm())
                    {
                        form.TimeIntervals = value as List<TimeInterval>;
                        if (svc.ShowDialog(form) == DialogResult.OK)
                        {
                            // The form builds its own list of new TimeInterval objects, so on OK
                            // the property receives a different list from the one passed in. On
                            // Cancel or any other result the original object is returned, unedited
                            // by the form.
                            value = form.TimeIntervals; //Update the property
                        }
                    }
                }
            }

            return value;
        }
    }
}
