/*
 * Modal property-grid editor for list-valued properties: it shows a ListManagementForm with the
 * current items on one side and the remaining allowed items on the other. EditValue takes the
 * candidates from the property converter's standard values, drops those already in the list, then
 * applies per-property filters chosen by the property descriptor's name. Selection limits come
 * from the constructor but are adjusted per property before the form opens. On OK it builds a new
 * collection of the same runtime type from the form's result; on cancel, or if the context or
 * editor service is missing, it returns the original value.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using System.Collections;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class ListManagementEditor : UITypeEditor
    {
        #region Private Members        
        /// <summary>
        /// Lower and upper selection counts handed to the ListManagementForm constructor; EditValue
        /// always reassigns the maximum and sometimes the minimum, and those values remain on this
        /// instance for later edits.
        /// </summary>
        private int m_MinimumSelectedCount;
        private int m_MaximumSelectedCount;        
        #endregion Private Members
        
        #region Constructor

        /// <summary>
        /// Default editor with a minimum selection count of 0.
        /// </summary>
        public ListManagementEditor()
            : this(0)
        {
        }
        
        public ListManagementEditor( int minimumSelectedCount )
        {
            m_MinimumSelectedCount = minimumSelectedCount; 
        }

        /// <summary>
        /// Sets both bounds directly; EditValue still replaces the maximum before opening the form.
        /// </summary>
        public ListManagementEditor( int minimumSelectedCount, int maximumSelectedCount )
        {
		    m_MinimumSelectedCount = minimumSelectedCount;
            m_MaximumSelectedCount = maximumSelectedCount; 
        }
        
        #endregion Constructor

        #region UITypeEditor Members

        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            // Without an instance, a descriptor context or a service provider, the value is
            // returned untouched and no dialog opens.
            if ( context != null && context.Instance != null && provider != null )
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );

                if ( editorService != null )
                {
                    //for all properites, set select as many as possible
                    m_MaximumSelectedCount = -1;

                    // Language selection must keep between one and three entries.
                    if (context.PropertyDescriptor.Name == "Languageselected")
                    {
                        m_MinimumSelectedCount = 1;
                        m_MaximumSelectedCount = 3;
                    }

                    // These two lists may be emptied completely, whatever minimum the constructor
                    // set.
                    if ( context.PropertyDescriptor.Name == "VirtualPointListPP" || context.PropertyDescriptor.Name == "VirtualOutputAreaListPP" )
                    {
                        m_MinimumSelectedCount = 0;
                    }

                    using ( ListManagementForm listManagementForm = new ListManagementForm( context.PropertyDescriptor.DisplayName, m_MinimumSelectedCount, m_MaximumSelectedCount ) )
                    {
                        List<object> existingList = new List<object>();
                        List<object> availableList = new List<object>();                        
                        // For IPListPP the stored items are InternalProgramTypes values; they are
                        // shown as strings and turned back with ConvertFromString when the dialog
                        // is accepted.
                        foreach ( object obj in value as IList )
                        {
                            if ( context.PropertyDescriptor.Name == "IPListPP" )
                            {
                                existingList.Add( InternalProgramOptions.ConvertToString( (InternalProgramTypes)obj ) );
                            }
                            else
                            {
                                existingList.Add( obj );
                            }
                        }

                        // Candidates come from the property's own TypeConverter; anything already
                        // in the existing list is skipped before any per-property filter runs.
                        foreach ( object obj in context.PropertyDescriptor.Converter.GetStandardValues( context ) )
                        {

                            #region special filtering

                            if ( !existingList.Contains( obj ) )
                            {
                                // Area lists: control panel areas and other areas are filtered by
                                // different rules below.
                                if ( context.PropertyDescriptor.Name == "AreaListPP" )
                                {
                                    if (obj is ControlPanelArea)
                                    {
                                        Area panelarea = obj as Area;
                                        int blNum = 0;
                                        int skNum = 0;

                                        // Counts only devices connected to the panel; devices that
                                        // are not connected do not affect the choice.
                                        if (panelarea.FullDeviceList != null)
                                        {
                                            foreach (Device d in panelarea.FullDeviceList)
                                            {
                                                if (d.IsConnectedToPanel)
                                                {
                                                    if (d.DeviceType == Device.DeviceTypes.Blocklock)
                                                    {
                                                        blNum++;
                                                    }
                                                    else if (d.DeviceType == Device.DeviceTypes.Smartkey)
                                                    {
                                                        skNum++;
                                                    }
                                                }
                                            }
                                        }

                                        // Any connected blocklock excludes the area; with no
                                        // blocklock, an area with at least one smartkey is
                                        // offered, and one with neither is offered only if
                                        // UserArmable is true. For example 0 blocklocks and 2
                                        // smartkeys adds the area, while 1 blocklock and 2
                                        // smartkeys adds nothing.
                                        if (blNum == 0)
                                        {
                                            if (skNum == 0)
                                            {
                                                if (panelarea.UserArmable)
                                                {
                                                    availableList.Add(obj);                                                
                                                }
                                            }
                                            else
                                            {
                                                availableList.Add(obj);
                                            }
                                        }
                                        
                                    }
                                    else
                                    {
                                        // Other areas are treated as Level2Area; shared and
                                        // pass-through-door areas are never offered.
                                        if ((((Level2Area)obj).AreaType != AreaParentTypes.Shared) 
                                            && (((Level2Area)obj).AreaType != AreaParentTypes.PassThruDoor))
                                        {
                                            bool containsBL = false;

                                            // Unlike the control panel branch, any device of
                                            // contained type BlocklockPoint excludes the area,
                                            // whether connected or not.
                                            foreach (Device d in ((Area)obj).FullDeviceList)
                                            {
                                                if (d.ContainedDeviceType == ContainedDeviceTypes.BlocklockPoint)
                                                {
                                                    containsBL = true;
                                                    break;
                                                }
                                            }

                                            if (!containsBL)
                                            {
                                                availableList.Add(obj);
                                            }
                                        }
                                    }
                                }
                                else if ( context.PropertyDescriptor.Name == "DirectlyCommandableOutputListPP" && context.Instance is SystemKeypadDevice )
                                {                                    
                                    // Candidates that are not output devices are dropped for this
                                    // property.
                                    if ( obj is OutputDevice )
                                    {
                                        // Outputs that are not connected, or are connected to
                                        // something other than a keypad, stay commandable.
                                        bool commandable = true;
                                        OutputDevice outputDevice = (OutputDevice)obj;

                                        if ( outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice )
                                        {
                                            // The object casts make each comparison a reference
                                            // check, so an output counts as on a speaker or LED
                                            // port only when its ConnectedTo is that exact port
                                            // object.
                                            SystemKeypadDevice parentKeypad = (SystemKeypadDevice)outputDevice.ConnectedTo.ParentDevice;

                                            // Outputs on the keypad's speaker or LED ports cannot be commanded directly
                                            if ( (object)parentKeypad.SpeakerPort == (object)outputDevice.ConnectedTo
                                                || (object)parentKeypad.SecondLedPort == (object)outputDevice.ConnectedTo
                                                || (object)parentKeypad.ThirdLedPort == (object)outputDevice.ConnectedTo )
                                            {
                                                commandable = false;
                                            }
                                        }

                                        if ( commandable )
                                        {
                                            availableList.Add( obj );
                                        }
                                    }
                                }
                                else if ( obj != null && obj is ControlPanelArea &&
                                    context.PropertyDescriptor.Name == "SourceAreaListPP" && context.Instance is OutputFunction &&
                                    (((OutputFunction)context.Instance).FunctionType.Name == OutputFunctionType.ExitDelayActiveFunctionType.Name ||
                                    ((OutputFunction)context.Instance).FunctionType.Name == OutputFunctionType.EntryDelayActiveFunctionType.Name ) )
                                {

                                }
                                else if ( context.Instance is Area && context.PropertyDescriptor.Name == "ScopingControlCenterListPP" )
                                {
                                    // A keypad is offered as a scoping control center only if it
                                    // belongs to an area other than the one being edited;
                                    // candidates that are not keypads are dropped.
                                    if ( obj is SystemKeypadDevice && ( (SystemKeypadDevice)obj ).Area != context.Instance )
                                    {
                                        availableList.Add( obj );
                                    }                                    
                                }
                                else
                                {
                                    // Every other property takes all remaining candidates; the
                                    // SourceAreaListPP case above adds nothing, so control panel
                                    // areas are never offered to exit- or entry-delay output
                                    // functions.
                                    availableList.Add( obj );
                                }
                            }

                            #endregion special filtering
                        }

                        // The form is filled only after filtering; its ExistingList is read back
                        // below as the user's final choice.
                        listManagementForm.ExistingList = existingList;
                        listManagementForm.AvailableList = availableList;

                        if ( editorService.ShowDialog( listManagementForm ) == DialogResult.OK )
                        {
                            // A fresh collection of the value's runtime type, as reported by
                            // Reflection.GetType, is built instead of modifying the original, so
                            // that type needs a public parameterless constructor and the grid
                            // receives a new object to assign.
                            object newValue = Activator.CreateInstance( Reflection.GetType( value ) );

                            foreach ( object obj in listManagementForm.ExistingList )
                            {
                                if ( context.PropertyDescriptor.Name == "IPListPP" )
                                {
                                    ( newValue as IList ).Add( InternalProgramOptions.ConvertFromString( obj.ToString() ) );
                                }
                                else
                                {
                                    ( newValue as IList ).Add( obj );
                                }
                            }  
                            return newValue;
                        }
                    }
                }
            }

            // Cancel, or any failed precondition above, hands back the original collection
            // unchanged.
            return value;
        }

        /// <summary>
        /// A Modal style makes the property grid show an ellipsis button that opens the dialog in
        /// EditValue; without an instance the base style is used.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
        {
            if ( context != null && context.Instance != null )
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle( context );
        }

        #endregion UITypeEditor Members
    }    
}
