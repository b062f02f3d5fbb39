namespace Ralsanex.Catalog.Olm.Services.CustomSolution
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps a unique ID to the validator that decides whether that solution is activated.
    /// </summary>
    public class CustomSolutionService : ICustomSolutionService
    {
        private Dictionary<string, ICustomSolutionValidator> validatorDictionary;

        public CustomSolutionService()
        {
            this.validatorDictionary = new Dictionary<string, ICustomSolutionValidator>();
        }

        #region ICustomSolutionService Members

        /// <summary>
        /// Indicates whether the given custom solution is activated.
        /// </summary>
        public bool IsActivated(string uniqueId)
        {
            ICustomSolutionValidator customSolutionValidator;

            if (!this.validatorDictionary.TryGetValue(uniqueId, out customSolutionValidator))
            {
                // No one has registered the given unique ID.
                // So there is no such a custom solution.

                return false;
            }

            return customSolutionValidator.IsActivated(uniqueId);
        }
        #endregion

        #region ICustomSolutionService Members

        /// <summary> 
        /// Registers a custom solution validator.
        /// This validator will be used to validate the validity of 
        /// the custom solution identified by the given unique ID.
        /// </summary>
        /// <param name="uniqueId">Unique ID associated with the custom solution.</param>
        /// <param name="validator">Custom solution validator.</param>
        public void RegisterValidator(string uniqueId, CustomSolutionValidator validator)
        {
            if (!this.validatorDictionary.ContainsKey(uniqueId))
            {
                this.validatorDictionary.Add(uniqueId, validator);
            }
        }

        /// <summary>
        /// Unregisters custom solution validator corresponding to the given unique ID.
        /// </summary>
        /// <param name="uniqueId">Unique ID associated with the custom solution.</param>
        public void UnregisterValidator(string uniqueId)
        {
            // Removing an ID that is not registered does nothing.
            this.validatorDictionary.Remove(uniqueId);
        }

        #endregion
    }
}
