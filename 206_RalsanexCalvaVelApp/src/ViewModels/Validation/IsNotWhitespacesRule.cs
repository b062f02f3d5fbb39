/*
 * Passes only values whose string form still has characters after trimming, so null, empty and
 * all-whitespace values fail.
 */
namespace Ralsanex.CalvaVel.App.ViewModels.Validation
{
    public class IsNotWhitespacesRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            string? strValue = $"{value}";
            return strValue.Trim().Length > 0;
        }
    }
}
