using System;
using System.Xml;
using System.Collections;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Children live in a Hashtable keyed by insertion number 0, 1, 2...; the loops walk those keys
	/// in order, so key order is output order.
	/// </summary>
	public class ReportComposite : ReportComponent
	{
		// Protected attributes
		protected Hashtable m_componentList;		//hash table of ReportComponent items

		// Private attributes
		private int	m_numberOfComponentsAdded;

		/// <summary>Constructor.</summary>
		public ReportComposite()
		{
			m_numberOfComponentsAdded = 0;
			m_componentList = new Hashtable();
			m_componentList.Clear();
		}

		/// <summary>Constructor.</summary>
		/// <param name="name">name used in the xml document</param>
		public ReportComposite(string name) : base(name)
		{
			m_numberOfComponentsAdded = 0;
			m_componentList = new Hashtable();
			m_componentList.Clear();
		}

		/// <summary>Finds the first item that is stated (locked or editable) in the component list.</summary>
		private ReportComponent FindFirstStatedItem()
		{
			ReportComponent firstStatedItem = null;
			
			// Keys removed from the table read back as null and are skipped.
			for(int i=0 ; i < m_numberOfComponentsAdded && firstStatedItem == null; i++)
			{
				ReportComponent item = (ReportComponent)m_componentList[i];

				if(item != null && item.IsStateSet)
					firstStatedItem = item;
			}

			return firstStatedItem;
		}

		/// <summary>Finds the state of the major items, meaning the items SetState was used on.</summary>
		private EReportObjectState FindMajorItemsState()
		{
			// Stays Unapplicable when neither this composite nor any child has a state.
			EReportObjectState majorItemsState = EReportObjectState.ReportObjectStateUnapplicable;

			if(IsStateSet)
			{
				majorItemsState = (EReportObjectState)State;
			}
			else
			{   // Find state of the current composite object
				ReportComponent firstStatedItem = FindFirstStatedItem();

				if(firstStatedItem != null)
				{
					EReportObjectState firstItemState = (EReportObjectState)firstStatedItem.State;
					bool hasSiblingDifferentState = false;

					// Children that disagree make the composite fall back to Editable; e.g. one
					// Locked and one Editable child gives Editable.
					for(int i=0 ; i < m_numberOfComponentsAdded && hasSiblingDifferentState == false ; i++)
					{
						ReportComponent item = (ReportComponent)m_componentList[i];

						if(item != null && item.IsStateSet && (EReportObjectState)item.State != firstItemState)
							hasSiblingDifferentState = true;
					}

					if(hasSiblingDifferentState)
						majorItemsState = EReportObjectState.ReportObjectStateEditable;
					else
						majorItemsState = firstItemState;
				}
			}

			return majorItemsState;
		}

		/// <summary>Sets the state of all the items.</summary>
		/// <param name="state">'editable' or 'locked'.</param>
		private void SetItemsState(EReportObjectState state)
		{
			for(int i=0 ; i < m_numberOfComponentsAdded ; i++)
			{
				ReportComponent item = (ReportComponent)m_componentList[i];

				// Explicitly stated children keep their own state; only unstated ones inherit.
				if(item != null && !item.IsStateSet)
				{
					item.State = (Enum)state;
				}
			}
		}

		/// <summary>Sets the state of the items having no state (items SetState was not used on) specified.</summary>
		private void SetAutoCompositeState()
		{
			EReportObjectState firstStatedItemState = FindMajorItemsState();

			// Set state of all the items having no state
			SetItemsState(firstStatedItemState);
			// Also marks this composite as stated, so its parent treats it as an explicit child.
			State = (Enum)firstStatedItemState;
		}

		/// <summary>Adds a child ReportComponent object.</summary>
		/// <param name="component">any object representing an DORLEREX compliant report component.</param>
		/// <returns>The reference number of the newly added component.</returns>
		protected int AddComponent(ReportComponent component)
		{
			try
			{
				// The counter is the key, so keys never repeat even after removals; a removed key
				// leaves a gap.
				m_componentList.Add(m_numberOfComponentsAdded, component);
			}
			catch(ArgumentNullException cause)
			{
				ReportGenerationException generationException = new ReportGenerationException("ReportComposite", "Could not add report component '" + component.Name + "' to report composite '" + Name + "' because its key is null.", cause);
				throw generationException;
			}
			catch(ArgumentException cause)
			{
				ReportGenerationException generationException = new ReportGenerationException("ReportComposite", "Could not add report component '" + component.Name + "' to report composite '" + Name + "' because there is already a component in the hashtable with the same key.", cause);
				throw generationException;
			}

			// Post-increment returns the key just used, e.g. 0 for the first child.
			return (m_numberOfComponentsAdded++);	// Return reference number of the newly added component
		}

		/// <summary>Creates a part of an xml river document representing a component of an DORLEREX compliant report.</summary>
		/// <param name="inputData">An xml document representing a river data set (not used here).</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// Both documents are required; with either null no node is built and Node stays as
			// before.
			if(inputData != null && outputDocument != null)
			{
				m_xmlNode = ReportComponent.CreateNode(outputDocument, Name);
				
				if(m_xmlNode != null)
				{
					// Children are generated first so each has a Node to append and to receive a
					// state later.
					for(int i=0 ; i < m_numberOfComponentsAdded ; i++)
					{
						ReportComponent component = (ReportComponent)m_componentList[i];

						if(component != null && component.IsIncludedInReport)
						{
							component.GenerateOutputNode(inputData, outputDocument);

							if(component.Node != null)
							{
								AppendChild(component.Node);
							}
						}
					}
				
					// Set states automatically built
					SetAutoCompositeState();
				
					// Attributes are attached in a second pass, once every child's state is final.
					for(int i=0 ; i < m_numberOfComponentsAdded ; i++)
					{
						ReportComponent component = (ReportComponent)m_componentList[i];

						if(component != null && component.IsIncludedInReport && component.Node != null)
						{
							component.SetXmlState(component.CreateState(outputDocument));
						}
					}
				}
			}
		}

		/// <summary>Appends an xml node in the composite node.</summary>
		/// <param name="child">the xml node to append</param>
		private void AppendChild(XmlNode child)
		{
			try
			{
				m_xmlNode.AppendChild(child);
			}
			catch(XmlException cause)
			{
				ReportGenerationException generationException = new ReportGenerationException("ReportComposite",  "Could not append report component '" + child.LocalName + "' to report composite '" + m_xmlNode.LocalName + "'.", cause);
				throw generationException;
			}
		}
	}
}
