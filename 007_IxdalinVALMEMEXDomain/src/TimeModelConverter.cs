/*
 * Converts between time-model display text and TimeModel objects and supplies the drop-down
 * values. The time models come from the current panel, or from the owner given by BelongsTo when
 * the edited instance is a SmartkeyProfile. That profile's LimitedByTimeModelString property works
 * with strings instead, including a localized not-restricted entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    class TimeModelConverter : IxdalinTypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            if (value is string)
            {
                IStoresUsers ss = ValmemexSession.CurrentPanel;
                if (context != null && context.Instance is SmartkeyProfile) ss = (context.Instance as SmartkeyProfile).BelongsTo;
                // A model is found by comparing its ToString with the incoming text; no match or
                // no store gives null.
                TimeModel result = ss != null ? ss.TimeModelListPP.Find(tm => (tm.ToString() == value.ToString())) : null;
                if (context.Instance is SmartkeyProfile && context.PropertyDescriptor.Name == "LimitedByTimeModelString")
                {
                    return result != null ? result.ToString() : GlobalizedResourceManager.GetString("NotRestrictedByTime");
                }

                return result;
            }
            return base.ConvertFrom(context, info, value);
        }


        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            IStoresUsers ss = ValmemexSession.CurrentPanel;
            if (context != null && context.PropertyDescriptor.Name == "LimitedByTimeModelString")
            {
                List<string> ls = new List<string>();
                if (context.Instance is SmartkeyProfile)ss = (context.Instance as SmartkeyProfile).BelongsTo;
              if(ss != null) foreach (SmartkeyProfile sp in ss.SmartkeyProfileListPP)
                        {
                            if (context.Instance != sp && sp.LimitedByTimeModel != null && !ls.Contains(sp.LimitedByTimeModel.ToString())) ls.Add(sp.LimitedByTimeModel.ToString());
                        }

                // Distinct time models used by the other profiles are gathered first. When exactly
                // 32 are in use, only those are offered; otherwise every time model of the store
                // is listed. In both cases the not-restricted entry comes first.
                if (ls.Count == 32)
                {
                    ls.Insert(0, GlobalizedResourceManager.GetString("NotRestrictedByTime"));
                    return new StandardValuesCollection(ls);
                }
                else
                {
                    List<string> ls1 = new List<string>();
                    if(ss!= null)foreach (TimeModel tm in ss.TimeModelListPP) { ls1.Add(tm.ToString()); }
                    ls1.Insert(0, GlobalizedResourceManager.GetString("NotRestrictedByTime"));
                    return new StandardValuesCollection(ls1);

                }
            }
            return new StandardValuesCollection(ss.TimeModelListPP);
        }

        /// <summary>
        /// An exclusive list makes the grid accept only these values, with no free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
