namespace Ralsanex.Catalog.Olm
{
    using Ralsanex.Kernos.Optical;
    using Ralsanex.TestFlow.NG.Optical;

    /// <summary>
    /// The identification service of TestFlow mode: a measurement takes the identification of the TestFlow task it is
    /// saved to (job, company, customer, operators at A and B, and the task's custom identifiers).
    /// </summary>
    public class OlmIdentificationTestFlowService : OlmIdentificationService
    {
        private const int IndexA = 0;
        private const int IndexB = 1;

        /// <summary>
        /// Copies the task's identification into the measurement (one direction of a bidirectional job per task).
        /// </summary>
        public void ApplyBidirIdentification(OlmDataMeasurement olmDataMeasurement, Identification identification, Measure measure)
        {
            olmDataMeasurement.JobId = identification.JobId;
            olmDataMeasurement.Company = identification.Company;
            olmDataMeasurement.Customer = identification.Customer;
            olmDataMeasurement.OperatorA = identification.Operators.Count > IndexA ? identification.Operators[IndexA].Name : string.Empty;
            olmDataMeasurement.OperatorB = identification.Operators.Count > IndexB ? identification.Operators[IndexB].Name : string.Empty;

            foreach (OptionalId identifier in identification.TestCustomIdentifiers)
            {
                CustomID customId = olmDataMeasurement.GetCustomID(identifier.Name);
                if (customId != null)
                {
                    customId.Value = identifier.Value;
                }
            }
        }
    }
}
