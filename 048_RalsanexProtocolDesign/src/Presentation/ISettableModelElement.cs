using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Which time units a displayed duration includes, largest unit first.
    /// </summary>
    public enum TimeDurationStyle
    {
        DaysHoursMinutesSeconds,
        HoursMinutesSeconds,
        MinutesSeconds,
        HoursMinutes
    }

    /// <summary>
    /// Date and time layout choice for displayed values.
    /// </summary>
    public enum TimeFormatType
    {
        ISO,
        USA
    }

    /// <summary>
    /// Validation callback receives the sender and the setter arguments for the proposed value.
    /// </summary>
    public delegate void ValidationMethodCallback(object sender, ISetterArgs setterArgs);
    /// <summary>
    /// Called with the setter arguments to apply a value to its member.
    /// </summary>
    public delegate void SetMemberCallback(ISetterArgs setterArgs);

    /// <summary>
    /// Implemented by a Model Elements where the Value can be changed by the
    /// View<p/>
    /// </summary>
    public interface ISettableModelElement
    {
        /// <summary>
        /// Method called to validate the value set for this model element.
        /// Called by the UI when the value has been changed.
        /// </summary>
        ValidationMethodCallback ValueValidationMethod { get; set;}
    }
}
