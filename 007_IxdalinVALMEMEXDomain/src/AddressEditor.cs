/*
 * Lets a property grid edit an Address through a modal AddressEditorForm obtained from the grid's
 * editor service. When the dialog returns OK, the form's seven fields are copied back onto the
 * same Address. GetEditStyle asks for the modal style only when a context with an instance exists,
 * the same condition EditValue checks before it opens the dialog.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Edits an Address in the property grid through a modal AddressEditorForm.
	/// </summary>
    internal class AddressEditor : UITypeEditor
    {
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            if( context != null &&
                context.Instance != null &&
                provider != null )
            {
                IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService( typeof(IWindowsFormsEditorService) );

                if( service != null )
                {
                    Address address = (Address)value;
                    using( AddressEditorForm form = new AddressEditorForm( address ) )
                    {
                        // The fields are copied into the existing Address rather than into a new
                        // one, so the returned value is always the same reference. Cancel, a
                        // missing service or a missing context all return it unchanged.
                        if( service.ShowDialog( form ) == DialogResult.OK )
                        {
						                address.FirstAddressLine = form.Address1;
						                address.SecondAddressLine = form.Address2;
						                address.ThirdAddressLine = form.Address3;
						                address.City = form.City;
						                address.State = form.State;
						                address.PostalCode = form.PostalCode;
						                address.Country = form.Country;
                        }
                    }
                }
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if( context != null && context.Instance != null )
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle (context);
        }

    }
}
