namespace Ralsanex.Kernos
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	/// <summary>
	/// Base class for implementing an <see cref="XmlElem"/> visitor
	/// </summary>
	/// <remarks>
	/// <see cref="XmlElem"/> visitors (or <i>XML visitors</i>) are used to visit an
	/// element and its descendants. Any method that implements the
/// <see cref="VisitElem"/> delegate defined in this class is considered to be a callback
	/// in the visiting process. The method is called (with the <see cref="XmlElem"/> that
	/// is currently being visited as parameter) every time this visitor visits an <see cref="XmlElem"/>
	/// whose name matches the method's name.
	/// <para/>
	/// For instance, visiting <c>&lt;myNode/&gt;</c> will trigger a call to the <c>VisitMyNode</c> method.
	/// <para/>
	/// A method declared but not implemented will be ignored.
	/// <para/>
	/// Example:
	/// <para/>
	/// <code>
	/// public class MyVisitor: XmlElemVisitor
	/// {
	///   public MyVisitor()
	///   {
	///     this.InitVisitor();
	///   }
	///   
	///   public void VisitWall(XmlElem wall)
	///   {
	///     // call backed upon visiting wall elements 
	///   }
	/// }
	/// </code>
	/// <para/>
	/// A visitor will be considered effective if it has implemented at least one visiting method.
	/// <para/>
	/// The startup and shutdown methods are optional, not abstract. Declaring some kind of
	/// initialization or tear-down code is optional. Only the visiting methods are mandatory (i.e.
	/// at least one must be implemented) to create an effective <c>XmlElemVisitor</c>.
	/// </remarks>
	public abstract class XmlElemVisitor
	{
		///<summary>A delegate inside methods can be connected to</summary>
		protected delegate void VisitElem(XmlElem pElem);
		
		private readonly Dictionary<string, VisitElem> visitMethods = new Dictionary<string, VisitElem>(StringComparer.OrdinalIgnoreCase);
		
		///<summary>Returns a dictionary of all methods associated to a visit</summary>
		protected Dictionary<string, VisitElem> VisitMethods { get { return visitMethods; } }
		
		///<summary>
		///This function must be called upon construction
		///It will look at all methods of the child class and extract those with the following signature:
		///void VisitSomething(XmlElem)
		///</summary>
		protected void InitVisitor()
		{
			Type type = this.GetType();
			foreach (MethodInfo mInfo in type.GetMethods())
			{
				// Only public methods declared below XmlElemVisitor that return void are
				// considered.
				if (!mInfo.DeclaringType.Equals(typeof(XmlElemVisitor)) && mInfo.ReturnType == typeof(void))
				{
					// The lower-cased name is used only to test the prefix; the key is cut from
					// the original name, so its case is kept. "Visit_Assembly" gives "Assembly"
					// and "VisitWall" gives "Wall". A matching method without either prefix is
					// registered under its whole name in lower case.
					string tag = mInfo.Name.ToLowerInvariant();
					if (tag.StartsWith("visit_")) tag = mInfo.Name.Substring(6);
					else if (tag.StartsWith("visit")) tag = mInfo.Name.Substring(5);
					
					ParameterInfo[] pInfos = mInfo.GetParameters();
					// An empty tag rules out methods named exactly "Visit" or "Visit_". The method
					// must take exactly one XmlElem.
					if (tag.Length > 0 && pInfos.Length == 1 && pInfos[0].ParameterType == typeof(XmlElem))
					{
						VisitElem eHandler = (VisitElem)Delegate.CreateDelegate(typeof(VisitElem), this, mInfo);
						// When two methods give the same tag, the one reflection lists first is
						// kept and the other is ignored.
						if (!visitMethods.ContainsKey(tag))
						{
							visitMethods.Add(tag, eHandler);
						}
					}
				}
			}
		}
		
		///<summary>Visits the specified element and all its descendants</summary>
		public void Visit(XmlElem pElem)
		{
			// Visit element recursively - will call VisitElem delegate(s) for every XML element visited
			pElem.ForEachDescendant(new Action<XmlElem>(CallVisit), true);
		}
		
		///<summary>Callback the VisitElem delegate if the specified element is configured for a call</summary>
		private void CallVisit(XmlElem pElem)
		{
			string name = pElem.Name;
			// Lookup is a case-insensitive match on the element name; elements with no
			// handler are skipped.
			if (visitMethods.ContainsKey(name))
				visitMethods[name](pElem);
		}
	}
}
