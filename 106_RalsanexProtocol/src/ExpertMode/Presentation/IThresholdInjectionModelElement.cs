/*
 * Describes a threshold model element whose minimum, maximum and current value are read per port
 * speed and unit, each as a string or a double.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    /// <summary>
    /// T and U are contravariant, so an element built for a more general type can stand in for a
    /// more specific one. Setters take only the unit, not the port speed.
    /// </summary>
    public interface IThresholdInjectionModelElement<in T, in U> : IModelElement
    {
        string GetValueMin(T portSpeed, U unit);
        double GetValueMinTyped(T portSpeed, U unit);
        string GetValueMax(T portSpeed, U unit);
        double GetValueMaxTyped(T portSpeed, U unit);
        string GetValue(T portSpeed, U unit);
        double GetValueTyped(T portSpeed, U unit);
        void SetValue(U unit, string thresholdValue);
        void SetValueTyped(U unit, double thresholdValue);
    }
}
