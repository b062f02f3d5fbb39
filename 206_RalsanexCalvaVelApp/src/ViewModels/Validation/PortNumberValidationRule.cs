/*
 * Accepts integers from 1 through 876 inclusive, and rejects zero, negatives and anything larger.
 */
namespace Ralsanex.CalvaVel.App.ViewModels.Validation;

public class PortNumberValidationRule : IValidationRule<int>
{

    public string? ValidationMessage { get; set; }

    public bool Check(int value) => value >= 1 && value <= 876;
}
