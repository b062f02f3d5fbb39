/*
 * Base for rules identified by RuleId that decide applicability and verify a subject, with helpers
 * to search the loose params array passed to both.
 */
using System;

using Ralsanex.Kernos.Reflection;

namespace Ralsanex.Cfw
{
	public abstract class BusinessRule
	{
		protected BusinessRule()
		{
		}
		
		public abstract string RuleId
		{ 
			get; 
		}

		public abstract bool ApplyToSubject(IContext context, object subject, params object[] parameters);

		public abstract bool Verify(IContext context, object subject, params object[] parameters);

		public static bool HasParameter(object[] parameters, object value)
		{
			// With no parameters, only a null value counts as present; otherwise matching uses
			// Equals through Array.IndexOf.
			if (parameters == null || parameters.Length == 0)
				return value == null;

			return Array.IndexOf(parameters, value) >= 0;
		}

		public static TypeOfParam GetParameter<TypeOfParam>(object[] parameters)
		{
			if (parameters == null || parameters.Length == 0)
				return default(TypeOfParam);

			foreach (object param in parameters)
			{
				if (param is TypeOfParam)
					return (TypeOfParam)param;
			}

			return default(TypeOfParam);
		}
	}
}
