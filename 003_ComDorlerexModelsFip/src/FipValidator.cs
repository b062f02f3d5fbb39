using System.Reflection;

namespace Com.Dorlerex.Models.Fip
{
   /// <summary>
    /// Fip specific validator class to validate a FIP JSON schema message.
    /// </summary>
    public class FipValidator : Validator
    {
        //-------------------------------------------------------------------------------- 
        /// <summary>
        /// Validates the provided Standard JSON object.
        /// </summary>
        /// <param name="json">The JSON string representing a Standard.</param>
        /// <returns>True if json message is valid; otherwise, false.</returns>
        public static bool ValidateStandard(string json)
        {
            // Passing null errors means only the boolean outcome is reported; the schema is read
            // from resources embedded in this assembly, so renaming the resource breaks
            // validation.
            return ValidateJsonText(Assembly.GetExecutingAssembly(), "FipStandardSchema.json", json, null);
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Validates the provided JSON string which defines a Standard.
        /// </summary>
        /// <param name="json">The JSON string representing a Standard.</param>
        /// <param name="errors">A list of object containing information about validation errors.</param>
        /// <returns>True if json message is valid; otherwise, false.</returns>
        public static bool ValidateStandard(string json, out ValidatorErrors errors)
        {
            // The out list is created fresh on every call, so callers always receive a non-null
            // list even when the text is valid.
            errors = new ValidatorErrors();
            // Same embedded Standard schema as the overload without errors; the two must stay on
            // one resource name or they will disagree.
            return ValidateJsonText(Assembly.GetExecutingAssembly(), "FipStandardSchema.json", json, errors);
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Validates the provided ThresholdSet message.
        /// </summary>
        /// <param name="json">The JSON string representing a ThresholdSet.</param>
        /// <returns>True if json message is valid; otherwise, false.</returns>
        public static bool ValidateThresholdSet(string json)
        {
            // Uses the ThresholdSet schema resource; a null errors argument asks for the result
            // only.
            return ValidateJsonText(Assembly.GetExecutingAssembly(), "FipThresholdSetSchema.json", json, null);
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Validates the provided ThresholdSet message
        /// </summary>
        /// <param name="json">The JSON string representing a ThresholdSet.</param>
        /// <param name="errors">A list of object containing information about validation errors.</param>
        /// <returns>True if json message is valid; otherwise, false.</returns>
        public static bool ValidateThresholdSet(string json, out ValidatorErrors errors)
        {
            // A new list per call, so errors from an earlier validation never carry over.
            errors = new ValidatorErrors();
            // Keep this resource name in step with the overload above, which validates against the
            // same ThresholdSet schema.
            return ValidateJsonText(Assembly.GetExecutingAssembly(), "FipThresholdSetSchema.json", json, errors);
        }
     }
}
