using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// Repository of all BusinessRule objects installed in an application.
    /// </summary>
    public class BusinessRulesRepository : ContextElement
    {
        #region Constructors

        /// <summary>
        /// Empty constructor.
        /// </summary>
        private BusinessRulesRepository() { }

        /// <summary>
        /// Get the business rules repository installed in a context.
        /// </summary>
        public static BusinessRulesRepository Get(IContext context)
        {
            // The repository is stored once in the FrameworkContext ancestor under a fixed key;
            // the first call creates it and later calls from any child context get the same
            // instance.
            return GetOrInstall<BusinessRulesRepository, FrameworkContext>(
                ContextElementKey,
                context,
                delegate()
                {
                    return new BusinessRulesRepository();
                });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Collection of all business rules.
        /// </summary>
        public ReadOnlyCollection<BusinessRule> Rules
        {
            // A new read-only wrapper is returned on each call; it still reflects later changes to
            // the underlying list.
            get { return new ReadOnlyCollection<BusinessRule>(rules); }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Verify business rules.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="subject">Subject instance where rules will be verified.</param>
        /// <param name="parameters">Parameters specific to this verification.</param>
        public void Verify(IContext context, object subject, params object[] parameters)
        {
            // An inactive repository accepts every subject without evaluating any rule.
            if (active == false)
                return;

            // Rules run in insertion order and the first failing rule aborts with an exception, so
            // later rules are not evaluated.
            foreach (BusinessRule r in rules)
            {
                if (r.ApplyToSubject(context, subject, parameters))
                {
                    if (r.Verify(context, subject, parameters) == false)
                        throw new BusinessRuleException(context, r.RuleId, subject, parameters);
                }
            }
        }

        /// <summary>
        /// Verify business rules without throwing a BusinessrulesException.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="subject">Subject instance where rules will be verified.</param>
        /// <param name="parameters">Parameters specific to this verification.</param>
        /// <returns>true if all business rules are verified, otherwise false.</returns>
        public bool VerifyPassive(IContext context, object subject, params object[] parameters)
        {
            // Unlike Verify, this ignores the Active flag and stops at the first failure.
            bool result = true;

            foreach (BusinessRule r in rules)
            {
                if (r.ApplyToSubject(context, subject, parameters))
                {
                    if (r.Verify(context, subject, parameters) == false)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get a list of failing rules Ids.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="subject">Subject instance where rules will be verified.</param>
        /// <param name="parameters">Parameters specific to this verification.</param>
        /// <returns>A list of identifiers of failing rules.</returns>
        public List<string> GetRulesFailing(IContext context, object subject, params object[] parameters)
        {
            // Every applicable rule is evaluated, and the flag is ignored here as well; an empty
            // list means all rules passed.
            List<string> result = new List<string>();

            foreach (BusinessRule r in rules)
            {
                if (r.ApplyToSubject(context, subject, parameters))
                {
                    if (r.Verify(context, subject, parameters) == false)
                        result.Add(r.RuleId);
                }
            }

            return result;
        }

        /// <summary>
        /// Disable/Enable rules repository.
        /// </summary>
        public bool Active
        {
            set 
            {
                // Rules can only be added or removed while inactive, so the flag is changed under
                // the same lock as those edits.
                lock (this)
                {
                    active = value;
                }
            }
            get { return active; }
        }

        /// <summary>
        /// Accessing a business rule with its identifier.
        /// </summary>
        /// <exception cref="ArgumentNullException"><param name="ruleId" /> is null.</exception>
        /// <param name="ruleId">Identifier of the business rule.</param>
        /// <returns>The business rule in the application with this identifier. Return null if not found.</returns>
        public BusinessRule this[string ruleId]
        {
            get 
            {
                // An empty identifier is rejected in the same way as a null one.
                if (String.IsNullOrEmpty(ruleId))
                    throw new ArgumentNullException("ruleId");

                BusinessRule r;
                rulesById.TryGetValue(ruleId, out r);
                return r;
            }
        }

        /// <summary>
        /// Remove a business rule by its identifier.
        /// </summary>
        /// <exception cref="ArgumentNullException"><param name="ruleId" /> is null.</exception>
        /// <param name="ruleId">Identifier of the business rule to remove.</param>
        /// <returns>true if something was removed. false otherwise.</returns>
        public bool RemoveRule(string ruleId)
        {
            if (String.IsNullOrEmpty(ruleId))
                throw new ArgumentNullException("ruleId");

            lock (this)
            {
                // Editing while active is refused, so the rule list cannot change while Verify
                // enumerates it.
                if (active)
                    throw new CfwException(null, Ralsanex.Cfw.Properties.Resources.BusinessRulesRepositoryRunning);

                BusinessRule b = this[ruleId];
                if (b != null)
                {
                    rules.Remove(b);
                    rulesById.Remove(b.RuleId);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Add a business rule to the repository.
        /// </summary>
        /// <param name="rule">The rule to add.</param>
        /// <exception cref="ArgumentNullException"><param name="rule" /> is null.</exception>
        /// <exception cref="ArgumentException">A business rule with the same identifier already exists.</exception>
        public void AddRule(BusinessRule rule)
        {
            if (rule == null) throw new ArgumentNullException("rule");

            lock (this)
            {
                if (active)
                    throw new CfwException(null, Ralsanex.Cfw.Properties.Resources.BusinessRulesRepositoryRunning);

                // Identifiers are unique; the check comes before the list insert, so the list and
                // the map stay in step.
                if (rulesById.ContainsKey(rule.RuleId))
                    throw new ArgumentException("rule id already exists: " + rule.RuleId);

                rules.Add(rule);
                rulesById.Add(rule.RuleId, rule);
            }
        }

        /// <summary>
        /// Checks for the existence of a rule.
        /// </summary>
        /// <param name="ruleId">Identifier for the rule.</param>
        /// <returns>true if a rule with the specified identifier exist.</returns>
        public bool HasRule(string ruleId)
        {
            if (String.IsNullOrEmpty(ruleId))
                throw new ArgumentNullException("ruleId");

            return rulesById.ContainsKey(ruleId);
        }
        #endregion

        #region Private fields


        private bool active;
        private const string ContextElementKey = "__Ralsanex.Cfw.BusinessRulesRepository";
        private Dictionary<string, BusinessRule> rulesById = new Dictionary<string, BusinessRule>();
        private List<BusinessRule> rules = new List<BusinessRule>();
        #endregion
    }
}
