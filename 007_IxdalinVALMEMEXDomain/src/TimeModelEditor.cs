/*
 * Modal property-grid editor that opens TimeModelWizard and, on OK, returns the edited TimeModel's
 * Period as the new value; in every other case the incoming value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace Ixdalin.VALMEMEX.Domain
{
    class TimeModelEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (editorService != null)
                {
                    // The wizard works on the edited instance, context.Instance, rather than on
                    // the value passed in.
                    TimeModel tm = context.Instance as TimeModel;
                    using (TimeModelWizard form = new TimeModelWizard(tm))
                    {
                        if (editorService.ShowDialog(form) == System.Windows.Forms.DialogResult.OK)
                        {
                            return tm.Period;
                        }
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Modal style, which gives the property grid an ellipsis button, is used only when there
        /// is an instance to edit.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
        }
    }
}
