namespace Com.Dorlerex.Models
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.Json;
    using Com.Dorlerex.Models.Core;
    using JetBrains.Annotations;
    using Json.Schema;

    /// <summary>
    /// OLTS core validator. It defines a collection of static functions that can help developers determining if
    /// a specific json file is valid against an implementation specific json schema.
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// Validate against the job schema (default version 1.0)
        /// </summary>
        /// <param name="json">json data</param>
        /// <param name="version">Schema version, </param>
        /// <returns>true if the json is valid</returns>
        public static bool ValidateJob([NotNull] string json, JobVersion version = JobVersion.V1)
        {
            // Any JobVersion value other than V1 and V2 falls back to the version 1.0 schema
            // instead of failing.
            var jsonFile = version switch
            {
                JobVersion.V1 => "job-validator.json",
                JobVersion.V2 => "job-validator-v2.json",
                _ => "job-validator.json",
            };

            // The schemas are embedded resources of this assembly, so the lookup always goes to
            // the assembly that holds this class, whatever assembly calls it.
            return ValidateJsonText(Assembly.GetExecutingAssembly(), jsonFile, json);
        }

        /// <summary>
        /// Validate against the job schema (default version 1.0)
        /// </summary>
        /// <param name="json">json data</param>
        /// <param name="errors">any errors found during validation</param>
        /// <param name="version">Schema version, </param>
        /// <returns>true if the json is valid</returns>
        public static bool ValidateJob([NotNull] string json, [NotNull] out ValidatorErrors errors, JobVersion version = JobVersion.V1)
        {
            var jsonFile = version switch
            {
                JobVersion.V1 => "job-validator.json",
                JobVersion.V2 => "job-validator-v2.json",
                _ => "job-validator.json",
            };

            // A fresh ValidatorErrors is created on every call, so errors never carry over from an
            // earlier validation.
            errors = new ValidatorErrors();
            // Passing a non-null errors object also switches the evaluation to hierarchical
            // output, so the messages hold per-node detail.
            return ValidateJsonText(Assembly.GetExecutingAssembly(), jsonFile, json, errors);
        }

        /// <summary>
        /// Validate given json text against given schema
        /// </summary>
        /// <param name="assembly">Assembly containing value json schema</param>
        /// <param name="schemaResourceName">Name of the schema resource</param>
        /// <param name="json">json content to validate</param>
        /// <param name="errors">Any error messages occurred</param>
        /// <returns>Result of validation</returns>
        /// <exception cref="Exception">The schema could not be found.</exception>
        protected static bool ValidateJsonText(Assembly assembly, string schemaResourceName, [NotNull] string json, ValidatorErrors errors = null)
        {
            // Retrieve schema resource.
            var schemaPath = assembly.GetManifestResourceNames().Single(name => name.EndsWith(schemaResourceName));
            // Single throws when no resource name, or more than one, ends with the given name, so
            // in practice that exception comes before this check.
            if (string.IsNullOrEmpty(schemaPath))
            {
                throw new Exception("Unable to find the schema resource.");
            }

            // Read schema.
            string schemaText = string.Empty;
            // Resource names are matched by suffix, so a schema file name that is also the ending
            // of another resource name would make the lookup ambiguous.
            using (Stream? stream = assembly.GetManifestResourceStream(schemaPath))
            {
                using (var sr = new StreamReader(stream, Encoding.UTF8))
                {
                    schemaText = sr.ReadToEnd();
                }
            }

            var schema = JsonSchema.FromText(schemaText);
            JsonDocument? document = null;
            try
            {
                document = JsonDocument.Parse(json);
            }
            catch (Exception exception)
            {
                // Text that fails to parse gets one generic message and returns false; the
                // parser's own details go only to the console.
                errors?.Add("Not a valid JSON document.");
                Console.WriteLine(exception.ToString());
                return false;
            }

            // Flag output only reports valid or invalid, which is cheaper when nobody reads the
            // details.
            var result = schema.Evaluate(document.RootElement, new EvaluationOptions { OutputFormat = errors == null ? OutputFormat.Flag : OutputFormat.Hierarchical });
            errors?.Add(result);
            document.Dispose();

            return result.IsValid;
        }
    }
}
