namespace Com.Dorlerex.Models
{
    using System.Collections.Generic;
    using Json.Schema;

    /// <summary>
    /// Messages gathered by a <see cref="Validator"/> run: one line per failed schema check.
    /// </summary>
    public class ValidatorErrors : List<string>
    {
        /// <summary>
        /// Adds the errors of an evaluation and of all its nested results, each prefixed with the
        /// location in the document it applies to.
        /// </summary>
        /// <param name="results">Evaluation results of a schema</param>
        public void Add(EvaluationResults results)
        {
            if (results == null)
            {
                return;
            }

            if (results.Errors != null)
            {
                foreach (var error in results.Errors)
                {
                    this.Add($"{results.InstanceLocation}: {error.Value}");
                }
            }

            if (results.Details != null)
            {
                foreach (var detail in results.Details)
                {
                    this.Add(detail);
                }
            }
        }
    }
}
