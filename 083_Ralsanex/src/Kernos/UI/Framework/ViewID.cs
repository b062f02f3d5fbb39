/*
 * Builds a string key from a view type's full name and a context, and bases equality, hashing and
 * text form on that key alone. Two instances with equal keys compare equal under Equals and ==,
 * even when their context objects differ.
 */
using System;

namespace Ralsanex.Kernos.UI.Framework
{
	public class ViewID
	{
		private readonly string m_ID;
		private readonly ViewContext m_context;

		public ViewID(Type viewType, int instanceNumber) : this (viewType, new ViewContext(instanceNumber))
		{

		}

		public ViewID(Type viewType, ViewContext context)
		{
			m_context = context;
			// The key is the type's full name, a dot, then whatever the context's ToString
			// returns.
			string idValue = string.Format("{0}.{1}", viewType.FullName, m_context);
			m_ID = idValue;	
		}

		public string ID
		{
			get
			{
				return m_ID;
			}
		}

		public object Context
		{
			get
			{
				return m_context;
			}
		}

		public override int GetHashCode()
		{
			return m_ID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			bool result = base.Equals(obj);
			if (!result && obj != null && obj is ViewID)
			{
				result = this.m_ID == ((ViewID)obj).m_ID;
			}

			return result;
		}

		public static bool operator ==(ViewID lhs, ViewID rhs)
		{
			bool result = false;
			// object.Equals avoids calling this operator again; two nulls compare equal, one null
			// does not.
			bool v1IsNullReference = object.Equals(lhs, null);
			bool v2IsNullReference = object.Equals(rhs, null);

			if (!v1IsNullReference && !v2IsNullReference)
			{
				result = lhs.Equals(rhs);
			}
			else if ((v1IsNullReference == true) && (v2IsNullReference == true))
			{
				result = true;
			}

			return result;
		}

		public static bool operator !=(ViewID lhs, ViewID rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			return m_ID;
		}
	}
}
