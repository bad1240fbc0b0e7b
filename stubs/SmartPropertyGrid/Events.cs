// Stand-in for VisualHint SmartPropertyGrid (third-party): the event arguments the grid raises.
using System;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>Arguments naming the row an event is about.</summary>
    public class PropertyEventArgs : EventArgs
    {
        public PropertyEventArgs(PropertyEnumerator propEnum) { PropertyEnum = propEnum; }

        public PropertyEnumerator PropertyEnum { get; }
    }

    /// <summary>A row was created (after SelectedObject, RefreshProperties, RecreateProperty or an Append call).</summary>
    public class PropertyCreatedEventArgs : PropertyEventArgs
    {
        public PropertyCreatedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    /// <summary>A row's value is about to be written; the value still holds the old one.</summary>
    public class PropertyChangingEventArgs : PropertyEventArgs
    {
        public PropertyChangingEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    /// <summary>A row's value was written.</summary>
    public class PropertyChangedEventArgs : PropertyEventArgs
    {
        public PropertyChangedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    /// <summary>A row was selected.</summary>
    public class PropertySelectedEventArgs : PropertyEventArgs
    {
        public PropertySelectedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    /// <summary>The button of a row's in-place editor was clicked.</summary>
    public class PropertyButtonClickedEventArgs : PropertyEventArgs
    {
        public PropertyButtonClickedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    /// <summary>An in-place editor was shown for a row.</summary>
    public class InPlaceCtrlVisibleEventArgs : PropertyEventArgs
    {
        public InPlaceCtrlVisibleEventArgs(PropertyEnumerator propEnum, Control inPlaceCtrl) : base(propEnum) { InPlaceCtrl = inPlaceCtrl; }

        public Control InPlaceCtrl { get; }
    }

    /// <summary>The result of checking a value typed or chosen for a row.</summary>
    public class ValueValidationEventArgs : PropertyEventArgs
    {
        public ValueValidationEventArgs(PropertyEnumerator propEnum, object valueToValidate, PropertyValue.ValueValidationResult result, string message)
            : base(propEnum)
        {
            ValueToValidate = valueToValidate;
            ValueValidationResult = result;
            Message = message;
        }

        public object ValueToValidate { get; }

        public PropertyValue.ValueValidationResult ValueValidationResult { get; }

        public string Message { get; }
    }
}
