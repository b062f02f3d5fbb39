/*
 * Passes only values whose string form is non-empty, so null, which formats as empty, fails.
 */
namespace Ralsanex.CalvaVel.App.ViewModels.Validation;

public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
{
    public string ValidationMessage { get; set; }

    public bool Check(T value)
    {
        return !string.IsNullOrEmpty($"{value}");
    }
}
