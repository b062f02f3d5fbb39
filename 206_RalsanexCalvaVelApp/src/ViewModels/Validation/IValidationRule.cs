/*
 * Declares a rule that checks a value and carries a settable message; T is contravariant.
 */
namespace Ralsanex.CalvaVel.App.ViewModels.Validation;
public interface IValidationRule<in T>
{
    public string ValidationMessage { get; set; }
    bool Check(T value);
}
