using System;

namespace GarreNia
{
    /// <summary>
    /// A delegate type for hooking up change notifications.
    /// </summary>
    public delegate void ValueChangedDelegate<ValueType>(ValueType oldValue, ValueType newValue);

    /// <summary>
    /// To Monitor Generic T10Value
    /// </summary>
    /// <typeparam name="ValueType"></typeparam>
    public interface IValueMonitor<ValueType>
    {
        /// <summary>
        /// ValueType here is the interface's type parameter and hides System.ValueType within these
        /// declarations.
        /// </summary>
        ValueType   Value   {get;}
        event ValueChangedDelegate<ValueType>   ValueChanged;
    }
}
