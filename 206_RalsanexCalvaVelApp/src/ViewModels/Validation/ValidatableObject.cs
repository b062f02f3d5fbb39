/*
 * Holds a value together with its list of validation rules and change-notified Error and HasError
 * state. Callers add rules to Validations, then call Validate to refresh Error and HasError from
 * the current Value.
 */
namespace Ralsanex.CalvaVel.App.ViewModels.Validation;

public class ValidatableObject<T> : NotifyPropertyChangedBase
{
    private readonly List<IValidationRule<T>> _validations = [];
    public List<IValidationRule<T>> Validations => _validations;

    private string _error = string.Empty;

    public ValidatableObject()
    {
    }

    public ValidatableObject(T value)
    {
        _value = value;
    }

    public string Error
    {
        get => _error;
        set => SetProperty(ref _error, value);
    }

    private T _value;
    public T Value
    {
        get => _value;
        set => SetProperty(ref _value, value);
    }

    private bool _hasError;
    public bool HasError
    {
        get => _hasError;
        set => SetProperty(ref _hasError, value);
    }

    public void Validate()
    {
        Error = string.Empty;
        IEnumerable<string> errors = Validations.Where(v => !v.Check(Value)).Select(v => v.ValidationMessage);
        // Rules are checked lazily in list order and checking stops at the first failure; if none
        // fails, Error becomes null and HasError false.
        Error = errors.FirstOrDefault();
        HasError = !string.IsNullOrEmpty(Error);
    }
}
