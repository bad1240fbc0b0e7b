// Stand-in for VisualHint SmartPropertyGrid (third-party): the attributes that domain properties carry.
// Written from the callers; the PropertyGrid in this project reads them when it builds its rows.
using System;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>Names the feel (editor kind) of a property: "list", "checkbox", "datetime", ...</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyFeelAttribute : Attribute
    {
        public PropertyFeelAttribute() { }

        public PropertyFeelAttribute(string feel) { Feel = feel; }

        public string Feel { get; set; }

        // Callers also write [PropertyFeel(feel = "list")].
        public string feel { get { return Feel; } set { Feel = value; } }
    }

    /// <summary>Feel names as constants.</summary>
    public static class PropertyFeels
    {
        public const string List = "list";
        public const string Checkbox = "checkbox";
        public const string TrackbarEdit = "trackbaredit";
    }

    /// <summary>Names the look (how the value is drawn) of a property; arguments go to the look's constructor.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyLookAttribute : Attribute
    {
        public PropertyLookAttribute(Type lookType, params object[] arguments)
        {
            LookType = lookType;
            Arguments = arguments ?? new object[0];
        }

        public Type LookType { get; }

        public object[] Arguments { get; }

        public PropertyLook CreateLook()
        {
            return (PropertyLook)Activator.CreateInstance(LookType, Arguments);
        }
    }

    /// <summary>Order of a property among its siblings (lower first).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class SortedPropertyAttribute : Attribute
    {
        public SortedPropertyAttribute(int order) { Order = order; }

        public int Order { get; }
    }

    /// <summary>Texts shown for the values of a property, in the order of its values (false/true, enum order, ...).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyValueDisplayedAsAttribute : Attribute
    {
        private readonly object[] m_DisplayedValues;

        public PropertyValueDisplayedAsAttribute(params string[] displayedValues)
        {
            m_DisplayedValues = displayedValues ?? new string[0];
        }

        /// <summary>When valuesAreValues is true the array holds the values themselves (offered in the list) rather than texts.</summary>
        public PropertyValueDisplayedAsAttribute(bool valuesAreValues, object[] values)
        {
            ValuesAreValues = valuesAreValues;
            m_DisplayedValues = values ?? new object[0];
        }

        public bool ValuesAreValues { get; }

        public virtual object[] DisplayedValues
        {
            get { return m_DisplayedValues; }
        }
    }

    /// <summary>Names the validator of a property; arguments go to the validator's constructor.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyValidatorAttribute : Attribute
    {
        private PropertyValidatorBase m_Validator;

        public PropertyValidatorAttribute(Type validatorType, params object[] arguments)
        {
            ValidatorType = validatorType;
            Arguments = arguments ?? new object[0];
        }

        public Type ValidatorType { get; }

        public object[] Arguments { get; }

        public PropertyValidatorBase Validator
        {
            get
            {
                if (m_Validator == null)
                    m_Validator = (PropertyValidatorBase)Activator.CreateInstance(ValidatorType, Arguments);
                return m_Validator;
            }
        }
    }

    /// <summary>Row height of the property, in rows.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyHeightMultiplierAttribute : Attribute
    {
        public PropertyHeightMultiplierAttribute(int multiplier) { Multiplier = multiplier; }

        public int Multiplier { get; }
    }

    /// <summary>The property is shown disabled.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyDisableAttribute : Attribute
    {
    }
}
