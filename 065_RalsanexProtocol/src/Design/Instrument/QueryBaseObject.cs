/*
 * Answers the base-object queries (object state, member states, member min and max, member list)
 * for a report object in one of two modes: a snapshot copied from a live object at construction,
 * or XPath reads against an XML document. Every query branches on UseObjectCopy. Only the
 * constructor taking a live object fills the snapshot fields, so the other copy-mode constructors
 * leave them null or zero.
 */
using System;
using System.Collections;
using System.Xml;

namespace Ralsanex.Protocol.Design.Instrument
{
	public abstract class QueryBaseObject
	:	Query,
		Ralsanex.Protocol.Instrument.Interop.IBaseObject
	{
		/// <summary>
		/// Appended to XPath in GetAvailableMembers to select every element child of this object's
		/// node.
		/// </summary>
		protected const string CHILD              = "/child::*";
		protected const string VALUE              = "/Value";

		// Hash table that stores element cloned objects states.
		protected Hashtable m_membersStateList;
		// Hash table that stores element cloned objects min values.
		protected Hashtable m_membersMinValueList;
		// Hash table that stores element cloned objects max values.
		protected Hashtable m_membersMaxValueList;

		/// <summary>
		/// Enum value 0 until the snapshot constructor replaces it with the live object's state.
		/// </summary>
		protected Ralsanex.Protocol.Instrument.Interop.EObjectState m_objectState = (Ralsanex.Protocol.Instrument.Interop.EObjectState) 0;
		protected QueryMemberList m_memberList = null;


		protected QueryBaseObject() : base(true)
		{
		}
		protected QueryBaseObject(bool useObjectCopy) : base(useObjectCopy)
		{
		}
		protected QueryBaseObject(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
		}
		/// <summary>
		/// Copies the object state, the member ids and each member's state from the live object,
		/// and passes true to the base for copy mode; the min and max tables are not filled here.
		/// </summary>
		protected QueryBaseObject(Ralsanex.Protocol.Instrument.Interop.IBaseObject changedObject) : base(true)
		{
			m_objectState = changedObject.GetObjectState();
			m_memberList = new QueryMemberList(changedObject.GetAvailableMembers());
			m_membersStateList = new Hashtable();

			foreach (string memberId in m_memberList)
			{
				m_membersStateList.Add(memberId, changedObject.GetMemberState(memberId));
			}
		}

		/// <summary>
		/// A copy of this snapshot (BaseObject.GetClone hands out such copies).
		/// </summary>
		public virtual object GetClone()
		{
			// Shallow copy: the clone shares the member list and the hashtables with this object.
			return MemberwiseClone();
		}

		public virtual Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState()
		{
			if (UseObjectCopy == true)
			{
				return m_objectState;
			}
			else
			{
				int objState = GetSingleXmlEnumValue(XPath + "/State", typeof(Ralsanex.Protocol.Instrument.Interop.EObjectState));
				return (Ralsanex.Protocol.Instrument.Interop.EObjectState) objState;
			}
		}
		public virtual Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState(string memberId)
		{
			if(UseObjectCopy == true)
			{
				// An id not captured at construction yields null from the Hashtable, and unboxing
				// null to the enum throws.
				return (Ralsanex.Protocol.Instrument.Interop.EObjectState)m_membersStateList[memberId];
			}
			else
			{
				int objState = GetSingleXmlEnumValue(XPath + "/" + memberId + "/State", typeof(Ralsanex.Protocol.Instrument.Interop.EObjectState));
				return (Ralsanex.Protocol.Instrument.Interop.EObjectState)objState;
			}
		}

		/// <summary>
		/// Implementation of the IBaseObject get_MemberMinValue function
		/// </summary>
		public virtual object GetMemberMinValue(string memberId)
		{
			if (UseObjectCopy == true)
			{
				// In copy mode a missing table or member gives null rather than an error.
				if (m_membersMinValueList != null && m_membersMinValueList.Contains(memberId) == true)
				{
					return m_membersMinValueList[memberId];
				}
				else
					return null;
			}
			else
			{
				return GetSingleXmlValue(XPath + "/" + memberId + "/Min/Value");
			}
		}

		/// <summary>
		/// Implementation of the IBaseObject get_MemberMaxValue function
		/// </summary>
		public virtual object GetMemberMaxValue(string memberId)
		{
			if (UseObjectCopy == true)
			{
				if (m_membersMaxValueList != null && m_membersMaxValueList.Contains(memberId) == true)
				{
					return m_membersMaxValueList[memberId];
				}
				else
					return null;
			}
			else
			{
				return GetSingleXmlValue(XPath + "/" + memberId + "/Max/Value");
			}
		}
		public virtual Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers()
		{
			if (UseObjectCopy == true)
			{
				return m_memberList;
			}
			else
			{
				XmlNodeList members = InputData.SelectNodes(XPath + CHILD);
				QueryMemberList varEnumMembers;

				if (members.Count > 1)
				{
					// One slot fewer than the children leaves room for all but the State node; for
					// children State, A, B, C the list holds A, B, C. With one child or none the
					// list is empty.
					varEnumMembers = new QueryMemberList(members.Count - 1);
					int j = 0;

					for (int i = 0; i < members.Count; i++)
					{
						XmlNode childMember = members[i];
						if (childMember.Name != "State")
						{
							varEnumMembers[j] = childMember.Name;
							j++;
						}
					}
				}
				else
				{
					varEnumMembers = new QueryMemberList(0);
				}

				return varEnumMembers;
			}
		}

		public virtual bool Deserialize(IObjectDeliveryReader objDelReader)
		{
			throw(new Exception("Not implemented !"));
		}

		
		/// <summary>
		/// Indicates if the object was in the current report
		/// </summary>
		/// <returns>true if the object is present in the currrent report</returns>
		public bool isInXmlData()
		{
			// Presence is judged by whether reading this object's state raises QueryException; in
			// copy mode the stored state is returned, so the result is true.
			bool results = true;
			try 
			{
				this.GetObjectState();
			}
			catch (QueryException)
			{
				results = false;
			}
			return results;
		}
	}
}
