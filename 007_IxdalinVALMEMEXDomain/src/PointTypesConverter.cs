/*
 * Maps point types for the PropertyGrid: text becomes the matching entry of the current panel's
 * PointTypesListPP, and the drop-down offers only the types allowed for the edited point.
 * GetStandardValues reads context.Instance and, if it is a PointDevice, picks one filter from its
 * point type, its device interfaces or its connection. It keeps the panel entries whose LSBaseName
 * passes that filter and returns their names, sorted with standard names first and custom names
 * after. Every method reads ValmemexSession.CurrentPanel, so that panel must be set before the
 * grid calls them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter strings to the rigth LS point type.
    /// </summary>
    class PointTypesConverter : IxdalinTypeConverter
    {
        #region Overrides

        /// <summary>
        /// Will only convert string values
        /// </summary>
        /// <param name="context"></param>
        /// <param name="info"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            // Only string input is looked up in the panel list; any other source type goes to the
            // base IxdalinTypeConverter.
            if (value is string)
            {
                // List.Find returns the first entry whose ToString equals the text exactly
                // (ordinal, case-sensitive), or null if none matches. A name offered by
                // GetStandardValues (pointType.Name) only converts back when it equals that
                // entry's ToString.
                return ValmemexSession.CurrentPanel.PointTypesListPP.Find(p => p.ToString() == value.ToString());
            }
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// This converter will only convert to a string
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // always return empty string, instead of null.
            if (destinationType == typeof(string) && value == null)
            {
                // A null point type is shown as an empty cell instead of going to the base
                // converter.
                return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Branches are tested in order and the first match wins, so a device implementing several
        /// of these interfaces gets the filter of the earliest one. For example, a device that is
        /// both ICaldelioMotion and ICaldelioMagneticContact is offered only the four intrusion
        /// kinds.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The as-cast gives null when the edited object is not a PointDevice; that case is
            // handled first below.
            var currentSelectedPoint = context.Instance as PointDevice;

            var pointList = new List<object>();
            // With no point device to judge by, every point type of the panel is offered
            // unfiltered.
            if (currentSelectedPoint == null)
            {
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    pointList.Add(pointType);
                }
            }
            else if (currentSelectedPoint.PointType == PointTypes.ArmingDevice)
            {
                // Arming-device points may only take point types whose base name is ArmingDevice.
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    if (pointType.LSBaseName == LSBaseNameTypes.ArmingDevice)
                    {
                        pointList.Add(pointType);
                    }
                }
            }
            else if ((currentSelectedPoint is ICaldelioMotion) || (currentSelectedPoint is ICaldelioStandardDevice)
                || (currentSelectedPoint is ICaldelioSeismic) || (currentSelectedPoint is ICaldelioGlassBreak))
            {
                // Motion, standard, seismic and glass-break devices get the four intrusion kinds:
                // bypassable, non-bypassable and the two 24-hour variants.
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    if (pointType.LSBaseName == LSBaseNameTypes.IntrusionBypassable
                        || pointType.LSBaseName == LSBaseNameTypes.IntrusionNonBypassable
                        || pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourBypassable
                        || pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourNonBypassable)
                    {
                        pointList.Add(pointType);
                    }
                }
            }
            else if (currentSelectedPoint is ICaldelioMagneticContact)
            {
                // Magnetic contacts allow intrusion, technical, holdup, duress, 24-hour intrusion,
                // None and bolt-contact base names, but no trouble, fire or Amok kinds.
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    if ((pointType.LSBaseName == LSBaseNameTypes.IntrusionBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.IntrusionNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableRetriggerable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableNonLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.Holdup)
                        || (pointType.LSBaseName == LSBaseNameTypes.HoldupNonSilent)
                        || (pointType.LSBaseName == LSBaseNameTypes.Duress)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.None)
                        || (pointType.LSBaseName == LSBaseNameTypes.BoltContactNonBypassable))
                    {
                        pointList.Add(pointType);
                    }
                }
            }
            else if (currentSelectedPoint is ICaldelioBoltContact)
            {
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    // Bolt contacts by default allow only None and BoltContactNonBypassable.
                    if ((pointType.LSBaseName == LSBaseNameTypes.None)
                        || (pointType.LSBaseName == LSBaseNameTypes.BoltContactNonBypassable))
                    {
                        pointList.Add(pointType);
                    }

                    // Special handling for SKI100, can be mechanical or seismic, add ICaldelioIntrusion and ICaldelioMotion types
                    if (currentSelectedPoint is SKI100Device)
                    {
                        // For SKI100Device the four intrusion kinds are added as well. The two
                        // tests cover disjoint base names, so no entry is added twice.
                        if ((pointType.LSBaseName == LSBaseNameTypes.IntrusionBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.IntrusionNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourNonBypassable))
                        {
                            pointList.Add(pointType);
                        }
                    }
                }
            }
            else if (currentSelectedPoint is ICaldelioPanic)
            {
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    // Panic devices get holdup, silent and non-silent, and duress; ND200Device
                    // additionally gets both Amok kinds.
                    if ((pointType.LSBaseName == LSBaseNameTypes.Holdup)
                        || (pointType.LSBaseName == LSBaseNameTypes.HoldupNonSilent)
                        || (pointType.LSBaseName == LSBaseNameTypes.Duress)
                        || ((currentSelectedPoint is ND200Device) && ((pointType.LSBaseName == LSBaseNameTypes.AmokNonSilent) || (pointType.LSBaseName == LSBaseNameTypes.AmokSilent))))
                    {
                        pointList.Add(pointType);
                    }
                }
            }
            else if (currentSelectedPoint is ICaldelioFire)
            {
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    // Fire devices in general are limited to the bypassable and non-bypassable
                    // fire kinds.
                    if ((pointType.LSBaseName == LSBaseNameTypes.FireBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.FireNonBypassable))
                    {
                        pointList.Add(pointType);
                    }
                    // Special handling for FMC210. All Fire device should be able to connected
                    // Technical, intrusion and trouble ones.
                    if (currentSelectedPoint is FMC210Device)
                    {
                        // FMC210Device extends the fire list with the four technical kinds, the
                        // 24-hour intrusion kinds, TroubleBypassableLatching,
                        // TroubleNonBypassable, both holdup kinds and both Amok kinds. The sets
                        // are disjoint from the fire test above, so each entry appears at most
                        // once.
                        if ((pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableRetriggerable)
                            || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableNonLatching)
                            || (pointType.LSBaseName == LSBaseNameTypes.TechnicalNonBypassable)
                            || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableLatching)

                            || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourBypassable)
                            || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourNonBypassable)

                            || (pointType.LSBaseName == LSBaseNameTypes.TroubleBypassableLatching)
                            || (pointType.LSBaseName == LSBaseNameTypes.TroubleNonBypassable)

                            || (pointType.LSBaseName == LSBaseNameTypes.Holdup)
                            || (pointType.LSBaseName == LSBaseNameTypes.HoldupNonSilent)

                            || (pointType.LSBaseName == LSBaseNameTypes.AmokNonSilent)
                            || (pointType.LSBaseName == LSBaseNameTypes.AmokSilent)
                            )
                        {
                            pointList.Add(pointType);
                        }
                    }
                }
            }
            // Point is not connected to any device
            else if (currentSelectedPoint.ConnectedTo == null)
            {
                // Reached only when the point matched none of the device branches above and has no
                // connection. It offers 18 base names: 2 intrusion, 4 technical, 2 holdup, duress,
                // 2 twenty-four-hour, None, bolt contact, 3 trouble and 2 fire. Neither Amok nor
                // FireFeedback is offered here.
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    if ((pointType.LSBaseName == LSBaseNameTypes.IntrusionBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.IntrusionNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableRetriggerable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableNonLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.Holdup)
                        || (pointType.LSBaseName == LSBaseNameTypes.HoldupNonSilent)
                        || (pointType.LSBaseName == LSBaseNameTypes.Duress)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.None)
                        || (pointType.LSBaseName == LSBaseNameTypes.BoltContactNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TroubleBypassableLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.TroubleBypassableNonLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.TroubleNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.FireBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.FireNonBypassable))
                    {
                        pointList.Add(pointType);
                    }
                }
            }
            else
            {
                // Here ConnectedTo is non-null, because the previous branch caught null. The same
                // 18 base names are offered, plus Amok and FireFeedback when the connected parent
                // device allows them.
                foreach (LSPointTypes pointType in ValmemexSession.CurrentPanel.PointTypesListPP)
                {
                    if ((pointType.LSBaseName == LSBaseNameTypes.IntrusionBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.IntrusionNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableRetriggerable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableNonLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TechnicalBypassableLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.Holdup)
                        || (pointType.LSBaseName == LSBaseNameTypes.HoldupNonSilent)
                        || (pointType.LSBaseName == LSBaseNameTypes.Duress)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.Intrusion24HourNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.None)
                        || (pointType.LSBaseName == LSBaseNameTypes.BoltContactNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.TroubleBypassableLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.TroubleBypassableNonLatching)
                        || (pointType.LSBaseName == LSBaseNameTypes.TroubleNonBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.FireBypassable)
                        || (pointType.LSBaseName == LSBaseNameTypes.FireNonBypassable))
                    {
                        pointList.Add(pointType);
                    }
                    // if it's the AMOK types from the point types then we need to check if 
                    // the parent device of the peripheral's point is one of the specified devices.
                    // Silent and unsilent both should be "filtered" for the below mentioned devices.
                    if ((pointType.LSBaseName == LSBaseNameTypes.AmokNonSilent)
                        || (pointType.LSBaseName == LSBaseNameTypes.AmokSilent))
                    {
                        // An Amok type is added only when the parent of the point's connection is
                        // one of the listed device classes. If ParentDevice is null, every is-test
                        // is false and the Amok type is left out.
                        if ((currentSelectedPoint.ConnectedTo.ParentDevice is EMIL120Device)
                            || (currentSelectedPoint.ConnectedTo.ParentDevice is NVK100Device)
                            || (currentSelectedPoint.ConnectedTo.ParentDevice is IF100Device)
                            || (currentSelectedPoint.ConnectedTo.ParentDevice is KD551Device)
                            || (currentSelectedPoint.ConnectedTo.ParentDevice is SE1x0Device)
                            || (currentSelectedPoint.ConnectedTo.ParentDevice is SE2x0Device)
                            || (currentSelectedPoint.ConnectedTo.ParentDevice is SE3x0Device)
                            || (currentSelectedPoint.ConnectedTo.ParentDevice is SE0x0Device)
								|| (currentSelectedPoint.ConnectedTo.ParentDevice is OnboardDDIFDevice))
                        {
                            pointList.Add(pointType);
                        }
                    }

                    // FIRE FEEDBACK handled specially
                    // it shall only be used in combination with the FLM420RHV device
                    if (pointType.LSBaseName == LSBaseNameTypes.FireFeedback)
                    {
                        // FireFeedback is offered only when the point is connected under an
                        // FLM420RHVDevice parent.
                        if ((currentSelectedPoint.ConnectedTo != null) &&
                            (currentSelectedPoint.ConnectedTo.ParentDevice != null) &&
                            (currentSelectedPoint.ConnectedTo.ParentDevice is FLM420RHVDevice))
                        {
                            pointList.Add(pointType);
                        }
                    }
                }
            }

            // The filtered entries are split by their Custom flag so that custom names can be
            // listed after the standard ones.
            List<string> customList = new List<string>();
            List<string> standardList = new List<string>();
            foreach (LSPointTypes pointType in pointList)
            {
                if (pointType.Custom)
                {
                    customList.Add(pointType.Name);
                }
                else
                {
                    standardList.Add(pointType.Name);
                }
            }
            // Each group is sorted alphabetically on its own with the default string comparer
            // before joining. For example, standard "Zone B" and "Alarm" plus custom "My A" give
            // "Alarm", "Zone B", "My A".
            standardList.Sort();
            customList.Sort();
            standardList.AddRange(customList);

            // The collection holds name strings, not LSPointTypes objects, so a value picked in
            // the drop-down comes back through ConvertFrom as a string.
            return new StandardValuesCollection(standardList);
        }
        #endregion
    }
}
