/*
 * Groups child report components and builds one XML element containing their nodes. Children are
 * stored in a Hashtable keyed by insertion index 0..n-1, so integer loops over the keys visit them
 * in insertion order. GenerateOutputNode creates this element and has each included child generate
 * its node. It appends each child node that exists and is not Unapplicable, then derives a shared
 * state for children without one and writes a STATE attribute on each generated child. The two
 * overloads follow the same steps and differ only in whether input data is passed down.
 */
using System;
using System.Xml; 
using System.Collections;

using Ralsanex.Protocol.Instrument.Interop;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.Report
{
	public class ReportComposite : ReportComponent
	{
		protected ReportComposite(string name, ICommonServicesProvider servicesProvider)
			: base(name)
		{
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            Services = servicesProvider;
			m_numberOfComponentsAdded = 0;
			// Keys are the running count from AddComponent, which is why index loops and Count can
			// address children directly.
			m_componentList = new Hashtable();
			m_componentList.Clear();
		}

        public ICommonServicesProvider Services { get; private set; }

		/// <summary>
		/// Children are disposed by key and their slots nulled, and then the table itself is
		/// dropped.
		/// </summary>
		public override void Dispose()
		{
			// Release all memory
			for(int i = 0 ; i < m_numberOfComponentsAdded ; i++)
			{
				if(m_componentList[i] is ReportComponent)
				{
					((ReportComponent)m_componentList[i]).Dispose();
					m_componentList[i] = null;
				}
			}
			m_componentList = null;
			base.Dispose();
		}

		#region Private methods
		/// <summary>
		/// Returns the first child, by insertion order, whose state was assigned, starting at index
		/// 1 when ignoreFirstItem is true; null if none.
		/// </summary>
		private ReportComponent FindFirstStatedItem(bool ignoreFirstItem)
		{
			ReportComponent firstStatedItem = null;

			int searchCount = 0;
			if(ignoreFirstItem == true)
			{
				searchCount = 1;
			}

			while(searchCount < m_componentList.Count && firstStatedItem == null)
			{
				ReportComponent reportComponent = (ReportComponent) m_componentList[searchCount];
				if(reportComponent.IsStateSet == true)
				{
					firstStatedItem = reportComponent;
				}

				searchCount++;
			}
			return firstStatedItem;
		}

		/// <summary>
		/// The composite's own assigned state wins; otherwise one shared state yields that state,
		/// differing states yield Unsupported and no assigned states yield Editable. Example:
		/// children [unset, Pass, Pass] give Pass, and [Pass, unset, Fail] give Unsupported.
		/// </summary>
		private EObjectState FindMajorItemsState(bool ignoreFirstItem)
		{
			EObjectState majorItemState = EObjectState.ObjectStateEditable;

			// First see if the state of the report compositie is already set
			if(IsStateSet == true)
			{
				// Then use this one
				majorItemState = State;
			}
			else
			{
				// Look for first item that has a set state
				ReportComponent firstStatedItem = FindFirstStatedItem(ignoreFirstItem);

				// Assume that the first stated item is the majority
				if(firstStatedItem != null)
				{
					// Assume that the first stated item is the majority
					EObjectState majorityState = firstStatedItem.State;

					bool majorityStateFound = false;

					// Search for a different state
					for(int majorityStateSearch = 1 ; majorityStateSearch < m_componentList.Count && majorityStateFound == false;
							majorityStateSearch++)
					{
						ReportComponent stateSearchReportComponent = (ReportComponent) 
							m_componentList[majorityStateSearch];
						
						if(stateSearchReportComponent.IsStateSet == true)
						{
							if(stateSearchReportComponent.State != majorityState)
							{
								majorityStateFound = true;
							}
						}
					}

					if(majorityStateFound == false)
					{
						// Use the majority state we found earlier
						majorItemState = majorityState;
					}
					else
					{
						// There is no majority. Use unknown (not pending, which leaves a table out)
						majorItemState = EObjectState.ObjectStateUnsupported;
					}
				}
				else
				{
					// Assume everything passed since there were no items with a set state
					majorItemState = EObjectState.ObjectStateEditable;
				}
			}

			return majorItemState;
		}

		/// <summary>
		/// Only unassigned children take the state; explicit states are kept, and the assignment
		/// marks each one as set.
		/// </summary>
		private void SetItemsState(EObjectState state)
		{
			for(int searchCount = 0 ; searchCount < m_componentList.Count ; searchCount++)
			{
				ReportComponent reportComponent = (ReportComponent) m_componentList[searchCount];
				
				if(reportComponent.IsStateSet == false)
				{
					reportComponent.State = state;
				}
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Afterwards the composite and all children are marked set, so a later call returns State
		/// unchanged.
		/// </summary>
		protected void SetAutoCompositeState(bool ignoreFirstItem)
		{
			EObjectState majorItemState = FindMajorItemsState(ignoreFirstItem);

			SetItemsState(majorItemState);

			State = majorItemState;
		}

		/// <summary>
		/// Returns the key the component was stored under; the counter advances only after a
		/// successful add.
		/// </summary>
		public int AddComponent(ReportComponent component)
		{
		    try 
			{
				m_componentList.Add(m_numberOfComponentsAdded, component);
			}
			catch(ArgumentNullException errorThrown)
			{
				ReportGenerationException newException = 
					new ReportGenerationException("ReportComposite", 
					"Could not add report component '" + component.Name + 
					"' to report composite '" + Name + "' because its key is null.", 
					errorThrown);
				throw newException;
			}
			catch(ArgumentException errorThrown)
			{
				ReportGenerationException newException = 
					new ReportGenerationException("ReportComposite", 
					"Could not add report component '" + component.Name + 
					"' to report composite '" + Name + "' because there is already " +
					"a component in the hashtable with the same key.", 
					errorThrown);
				throw newException;
			}

			return m_numberOfComponentsAdded++;
		}

		protected void AppendChild(XmlNode child)
		{
			try
			{
				// Children are generated against the same outputDocument as this node, which
				// XmlNode.AppendChild requires.
				m_xmlNode.AppendChild(child);
			}
			catch(XmlException errorThrown)
			{
				ReportGenerationException newException = 
					new ReportGenerationException("ReportComposite", 
					"Could not append report component '" + child.LocalName + 
					"' to report composite '" + m_xmlNode.LocalName + "'.", 
					errorThrown);
				throw newException;
			}
		}
		#endregion

		#region Public virtual methods
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// With either document null nothing is built and m_xmlNode keeps its earlier value.
			if(inputData != null && outputDocument != null)
			{
				m_xmlNode = ReportComponent.CreateNode(outputDocument, Name);

				if(m_xmlNode != null)
				{
					for(int i = 0 ; i < m_numberOfComponentsAdded ; i++)
					{
						ReportComponent component = (ReportComponent) m_componentList[i];

						if(component != null && component.IsIncludedInReport == true)
						{
						    component.GenerateOutputNode(inputData, outputDocument);
							// Unapplicable children are generated but not appended, yet still get
							// a STATE attribute below because their Node is non-null.
							if (component.Node != null && component.State != EObjectState.ObjectStateUnapplicable)
							{
								AppendChild(component.Node);
							}
						}
					}

					// Set the state after the components have been built
					SetAutoCompositeState(false);
							
					// Update the component State
					for(int i = 0 ; i < m_numberOfComponentsAdded ; i++)
					{
						ReportComponent component = (ReportComponent) m_componentList[i];

						if(component != null && component.IsIncludedInReport == true && component.Node != null)
						{
							// After SetAutoCompositeState every child is marked set, so each
							// included child with a node receives an attribute; this composite's
							// own attribute is written by its parent.
							component.SetXmlState(component.CreateState(outputDocument));
						}
					}
				}
			}
		}

        public override void GenerateOutputNode(XmlDocument outputDocument)
        {
            // A null document makes CreateNode return null, so nothing below runs.
            m_xmlNode = ReportComponent.CreateNode(outputDocument, Name);

            if (m_xmlNode != null)
            {
                for (int i = 0; i < m_numberOfComponentsAdded; i++)
                {
                    ReportComponent component = (ReportComponent)m_componentList[i];

                    if (component != null && component.IsIncludedInReport == true)
                    {
                        component.GenerateOutputNode(outputDocument);
                        if (component.Node != null && component.State != EObjectState.ObjectStateUnapplicable)
                        {
                            AppendChild(component.Node);
                        }
                    }
                }

                // Set the state after the components have been built
                SetAutoCompositeState(false);

                // Update the component State
                for (int i = 0; i < m_numberOfComponentsAdded; i++)
                {
                    ReportComponent component = (ReportComponent)m_componentList[i];

                    if (component != null && component.IsIncludedInReport == true && component.Node != null)
                    {
                        component.SetXmlState(component.CreateState(outputDocument));
                    }
                }
            }
        }
		#endregion 

		#region Member Variables
		/// <summary>
		/// Subclasses that touch these directly must keep keys contiguous from 0 and the count
		/// equal to the number added.
		/// </summary>
		protected Hashtable m_componentList;
		protected int m_numberOfComponentsAdded;
		#endregion

	}
}
