using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Drop-down for the area arming relationship. The choices offered depend on the panel's
    /// all-area relationship.
    /// </summary>
    class AreaToCpaArmingRelationshipConverter : DropDownConverter
    {
        /// <summary>
        /// <para>
        /// This property MUST be overriden and return a class which implements IEnumConverter.
        /// </para>
        /// </summary>
        /// <value>A class reference to the class whose converter you want to use.</value>
        public override Type ConverterType
        {
            get { return typeof(AreaToCpaArmingRelationshipOptions); }
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection retValue = null;

            // When the panel-wide relationship is Manual, only None and SoftForce are offered.
            // Otherwise every value from the base converter is listed.
            if (ValmemexSession.CurrentPanel.ControlPanelArea.CpaToAllAreaArmRelationship == CpaToAllAreaArmingRelationshipTypes.Manual)
            {
                IEnumConverter myConverter = Activator.CreateInstance(ConverterType) as IEnumConverter;

                List<string> values = new List<string>()
                {
                    myConverter.ToString(AreaToCpaArmingRelationshipTypes.None),
                    myConverter.ToString(AreaToCpaArmingRelationshipTypes.SoftForce)
                };

                retValue = new StandardValuesCollection(values);
            }
            else
            {
                retValue = base.GetStandardValues(context);
            }


            return retValue;
        }
    }
}
