/*
 * Checks that a value's string form is exactly six ASCII letters or digits. A null value formats
 * as an empty string and so fails.
 */
using System.Text.RegularExpressions;

namespace Ralsanex.CalvaVel.App.ViewModels.Validation
{
    public class CatalogKeyValidationRule<T>: IValidationRule<T>
    {
        public const string SixAlphaNumericCharsFormat = @"^[0-9a-zA-Z]{6}\z";

        public string? ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return Regex.IsMatch($"{value}", SixAlphaNumericCharsFormat);
        }
    }
}
