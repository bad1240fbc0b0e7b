/*
 * Supports property-grid display for domain objects. It provides a custom look that draws a day's
 * name followed by a time-interval bar, two collection converters whose dropdown choices come from
 * the session's current panel, and two attributes that carry display strings or integer-to-string
 * pairs. The look measures text to size a label column, then passes the remaining rectangle to a
 * reused TimeGlider. The converters read ValmemexSession.CurrentPanel each time the list is
 * requested.
 */
using System;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class PropertyTimeGliderLook : PropertyLook
    {
        /// <summary>
        /// One TimeGlider serves every draw call of this look instance, and its six interval bounds
        /// are set again just before each draw.
        /// </summary>
        private AdminX.UI.MapPlugIn.TimeGlider m_TimeGlider = new AdminX.UI.MapPlugIn.TimeGlider();

        public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum, string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            DayModel day = null;
            string name = propEnum.Property.Value.DisplayStringWithoutLook;
            // The label column starts at the measured text width plus 20 pixels of padding, so
            // text measuring 60 pixels gives a width of 80.
            int width = TextRenderer.MeasureText(name, propEnum.Property.Value.Font).Width + 20;
            TimeModelDay parentTimeModelDay = propEnum.Property.Value.TargetInstance as TimeModelDay;
            // When the target is a TimeModelDay whose model has a day list, the column widens to
            // the longest day string in that list. This lines up the bars of all rows.
            if ((parentTimeModelDay != null) && (parentTimeModelDay.TimeModel != null) && (parentTimeModelDay.TimeModel.TimeModelDayListPP != null))
            {
                //find the longest string
                foreach (TimeModelDay timeModelDay in parentTimeModelDay.TimeModel.TimeModelDayListPP)
                {
                    int tmp = TextRenderer.MeasureText(timeModelDay.ToString(), propEnum.Property.Value.Font).Width + 20;
                    if (tmp > width) width = tmp;
                }
                day = parentTimeModelDay.DayModel;
            }
            else
            {
                // Otherwise the DayModel is read by reflection from the property with the same
                // name on the target instance.
                day = propEnum.Property.Value.TargetInstance.GetType().GetProperty(propEnum.Property.Name).GetValue(propEnum.Property.Value.TargetInstance, null) as DayModel;
                // While the value is being edited, the drawn day and label follow the standard
                // value whose text matches the typed string.
                if ((drawValueIn == PropertyValue.DrawValueIn.TextOfLook) && (!string.IsNullOrEmpty(drawAnotherString)))
                {
                    int widthEdit = 0;
                    bool foundEdit = false;
                    if (propEnum.Property.Value.PropertyDescriptor.Attributes[typeof(TypeConverterAttribute)] is TypeConverterAttribute tca)
                    {
                        // ConverterTypeName is split on the comma, with part 0 as the type name
                        // and part 1 as the assembly name used to create the converter.
                        string[] converterTypeAssembly = tca.ConverterTypeName.Split(',');
                        if (Activator.CreateInstance(Assembly.Load(converterTypeAssembly[1].Trim()).GetType(converterTypeAssembly[0].Trim())) is TypeConverter tc)
                        {
                            foreach (object obj in tc.GetStandardValues())
                            {
                                if (obj.ToString() == drawAnotherString)
                                {
                                    day = obj as DayModel;
                                    name = drawAnotherString;
                                    foundEdit = true;
                                }
                                // widthEdit becomes the widest of all standard values, not only
                                // the matching one.
                                int tmp = TextRenderer.MeasureText(obj.ToString(), propEnum.Property.Value.Font).Width + 20;
                                if (tmp > widthEdit) widthEdit = tmp;
                            }
                        }
                    }
                    // The width is replaced only when a match was found; without one, the width
                    // from the displayed value text stays.
                    if (foundEdit) width = widthEdit;
                }
            }
            graphics.DrawString(name, propEnum.Property.Value.Font, new SolidBrush(textColor), valueRect.X, valueRect.Y);

            if (day != null)
            {
                Rectangle rect = valueRect;
                // The bar starts 2 pixels right of the label column and is inset 2 pixels at the
                // top and bottom. With valueRect X=0 and Width=300, and a width of 80, the bar
                // gets X=82 and Width=216.
                rect.X += (width + 2);
                rect.Y += 2;
                rect.Width -= (width + 4);
                rect.Height -= 4;

                m_TimeGlider.SetTimeIntervals(day.FirstInterval.StartTime.TimeSpan, day.FirstInterval.StopTime.TimeSpan, day.SecondInterval.StartTime.TimeSpan, day.SecondInterval.StopTime.TimeSpan, day.ThirdInterval.StartTime.TimeSpan, day.ThirdInterval.StopTime.TimeSpan);
                m_TimeGlider.Draw(new PaintEventArgs(graphics, rect), false);
            }
        }
    }

    internal class CodedArmingDeviceCollectionConverter : IxdalinCollectionConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The choices depend on ValmemexSession.CurrentPanel, which must be set whenever the list
            // is opened.
            return new TypeConverter.StandardValuesCollection(ValmemexSession.CurrentPanel.GetConnectedCodedArmingDeviceList());
        }
    }

    public class GlobalizedPropertyValueDisplayedAsAttribute : PropertyValueDisplayedAsAttribute
    {
        private List<object> m_DisplayedValues = new List<object>();

        /// <summary>
        /// The base receives the raw keys, while DisplayedValues returns the localized strings.
        /// These are looked up once, when the attribute is constructed.
        /// </summary>
        public GlobalizedPropertyValueDisplayedAsAttribute(params string[] displayedValues)
            : base(displayedValues)
        {
            foreach (string displayedValue in displayedValues)
            {
                m_DisplayedValues.Add(GlobalizedResourceManager.GetString(displayedValue));
            }
        }

        public override object[] DisplayedValues
        {
            get
            {
                return m_DisplayedValues.ToArray();
            }
        }
    }

    internal class ArmableConnectedCaldelioArmingUnitCollectionConverter : IxdalinCollectionConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // As with the coded arming device converter, the choices depend on
            // ValmemexSession.CurrentPanel at the moment the list is requested.
            return new TypeConverter.StandardValuesCollection(ValmemexSession.CurrentPanel.GetArmableConnectedCaldelioArmingUnitList());
        }
    }

    /// <summary>
    /// Stores both arrays exactly as passed and exposes them unchanged; the attribute itself does
    /// no matching between values and conversions.
    /// </summary>
    public class Int32ToStringAttribute : Attribute
    {
        private int[] m_Values;
        private string[] m_Conversions;

        public Int32ToStringAttribute(int[] values, string[] conversions)
        {
            m_Values = values;
            m_Conversions = conversions;
        }

        public int[] Values
        {
            get
            {
                return m_Values;
            }
        }

        public string[] Conversions
        {
            get
            {
                return m_Conversions;
            }
        }
    }
}
