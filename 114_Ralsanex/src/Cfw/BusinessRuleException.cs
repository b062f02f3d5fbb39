using System;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// Exception for business rules.
    /// </summary>
    public sealed class BusinessRuleException : Exception
    {
        /// <summary>
        /// Parameters are kept by reference, so later changes to the array are visible through
        /// Parameters.
        /// </summary>
        internal BusinessRuleException(IContext context, string ruleId, object subject, params object[] parameters)
        {
            this.context = context;
            this.ruleId = ruleId;
            this.subject = subject;
            this.parameters = parameters;
        }

        /// <summary>
        /// Context.
        /// </summary>
        public IContext Context
        {
            get { return context; }
        }

        /// <summary>
        /// Identifier of the broken business rule.
        /// </summary>
        public string RuleId
        {
            get { return ruleId; }
        }

        /// <summary>
        /// Object that the rule fails on.
        /// </summary>
        public object Subject
        {
            get { return subject; }
        }

        /// <summary>
        /// Parameters specific to this verification.
        /// </summary>
        public object[] Parameters
        {
            get { return parameters; }
        }

        #region Private fields

        private IContext context;
        private object subject;
        private object[] parameters;
        private string ruleId;
        #endregion
    }
}
