using System;
using System.Xml;
using System.Collections;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Class to manage a composite of <see cref="Report8100Component"></see> objects.
    /// </summary>
    public class Report8100Composite : Report8100Component
    {
        /// <summary>
        /// Report8100Composite's Property Backing fields.
        /// </summary>
        protected Hashtable m_componentList;


        /// <summary>
        /// Report8100Composite's Property Backing fields.
        /// </summary>
        protected int m_numberOfComponentsAdded;


        /// <summary>
        /// Constructor of the <b>Report8100Composite</b> class.
        /// </summary>
        public Report8100Composite()
            : base()
        {
            // Keys are consecutive ints from 0, so the Hashtable works as an ordered list indexed
            // by insertion order.
            m_numberOfComponentsAdded = 0;
            
            m_componentList = new Hashtable();
            m_componentList.Clear();
        }


        /// <summary>
        /// Constructor of the <b>Report8100Composite</b> class.
        /// </summary>
        /// <param name="name">The name of the component.</param>
        public Report8100Composite( string name )
            : base( name )
        {
            m_numberOfComponentsAdded = 0;
             
            m_componentList = new Hashtable();
            m_componentList.Clear();
        }


        /// <summary>
        /// Implement <see cref="Report8100Component.Dispose">IDisposable.Dispose()</see> method to parse the member list of this class
        /// and dispose the objects, before disposing the members of the class.
        /// </summary>
        public override void Dispose()
        {
            // clearing the list
            for ( int componentToDispose = 0; componentToDispose < m_numberOfComponentsAdded; componentToDispose++ )
            {
                // The is-test also skips entries already nulled, so Dispose can pass over a slot
                // twice without failing.
                if ( m_componentList[ componentToDispose ] is Report8100Component )
                {
                    ((Report8100Component)m_componentList[ componentToDispose ]).Dispose();
                    m_componentList[ componentToDispose ] = null;
                }
            }
            
            // After this the composite cannot be used again; any later Add or Generate
            // dereferences null.
            m_componentList = null;
            
            // end of the disposing process
            base.Dispose();
        }
        
        /// <summary>
        /// Look for the first stated item in the list.
        /// </summary>
        /// <returns>null if there is no states registered, the first one found otherwise.</returns>
        private Report8100Component FindFirstStatedItem()
        {
            Report8100Component returnedItem = null;

            // Indexes by key 0..Count-1, which matches only because keys are added consecutively
            // and never removed.
            for ( int itemCpt = 0; itemCpt < m_componentList.Count && returnedItem == null; itemCpt++ )
            {
                Report8100Component currentComponent = ( Report8100Component ) m_componentList[ itemCpt ];

                if ( currentComponent.IsStateSet )
                {
                    returnedItem = currentComponent;
                }
            }

            return returnedItem;
        }

        /// <summary>
        /// Internal function to find the state to set for this composite.
        /// </summary>
        /// <returns>The state to set.</returns>
        private EObjectState FindMajorItemsState()
        {
            // With no stated children and no own state the result is eGOOD; an empty section
            // therefore reports good.
            EObjectState returnValue = EObjectState.ObjectStateEditable;
            if ( IsStateSet )
            {
                // An explicitly set own state overrides whatever the children hold.
                returnValue = State;
            }
            else
            {
                Report8100Component firstStatedItem = FindFirstStatedItem();

                if ( firstStatedItem != null )
                {
                    EObjectState firstState = firstStatedItem.State;
                    bool differentState = false;

                    // Only stated children are compared; unstated ones neither agree nor disagree.
                    // Example: eGOOD, unstated, eGOOD gives eGOOD; eGOOD and a different stated
                    // value give eUNDETERMINATE.
                    for ( int itemCpt = 0; itemCpt < m_componentList.Count && ! differentState; itemCpt++ )
                    {
                        Report8100Component currentItem = ( Report8100Component ) m_componentList[ itemCpt ];
                        if ( currentItem.IsStateSet && ( currentItem.State != firstState ) )
                        {
                            differentState = true;
                        }
                    }

                    if ( differentState )
                    {
                        returnValue = EObjectState.ObjectStateEditable;
                    }
                    else
                    {
                        returnValue = firstState;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Internal function to set the given state to all child of this composite.
        /// </summary>
        /// <param name="state">The state to set throughout the hierarchy.</param>
        private void SetItemsState( EObjectState state )
        {
            for ( int itemCpt = 0; itemCpt < m_componentList.Count; itemCpt++ )
            {
                Report8100Component currentComponent = ( Report8100Component ) m_componentList[ itemCpt ];
                // Children already stated keep their own value; only unstated ones inherit the
                // rolled-up state.
                if ( !currentComponent.IsStateSet )
                {
                    currentComponent.State = state;
                }
            }
        }

        /// <summary>
        /// Set the composite state.
        /// </summary>
        protected void SetAutoCompositeState()
        {
            // Must run after the children generate, since their states can be set during
            // generation and feed this roll-up.
            EObjectState state = FindMajorItemsState();
            SetItemsState( state );
            // Setting State also marks this composite stated, so its parent counts it in its own
            // roll-up.
            State = state;
        }

        /// <summary>
        /// Add a component to the list.
        /// </summary>
        /// <param name="component">the component to add.</param>
        protected int AddComponent( Report8100Component component )
        {
            try
            {
                // The key is the running count; a duplicate key throws only if the counter and
                // table drift apart.
                m_componentList.Add(m_numberOfComponentsAdded, component);
            }
            catch ( ArgumentNullException argumentNullException )
            {
                ReportGenerationException reportException = new ReportGenerationException( "ReportComposite", "Could not add report component '" + component.Name + "' to report composite '" + Name + "' because its key is null.", argumentNullException );
                throw reportException;
            }
            catch ( ArgumentException argumentException )
            {
                ReportGenerationException reportException = new ReportGenerationException( "ReportComposite", "Could not add report component '" + component.Name + "' to report composite '" + Name + "' because there is already a component in the hashtable with the same key.", argumentException );
                throw reportException;
            }
            // Post-increment returns the index the component was stored under, then advances the
            // counter.
            return m_numberOfComponentsAdded++;
        }
        
        /// <summary>
        /// Generate the xml node of the component.
        /// </summary>
        /// <param name="inputData">The xml node from where data is extracted.</param>
        /// <param name="outputDocument">The xml document from where node can be
        /// created.</param>
        public override void GenerateOutputNode( XmlDocument inputData, XmlDocument outputDocument )
        {
            if ( ( inputData != null ) && ( outputDocument != null ) )
            {
                // Name becomes the element name, so it must be a valid, non-empty XML name or no
                // node is produced.
                m_xmlNode = CreateNode( outputDocument, Name );
            
                if ( m_xmlNode != null )
                {
                    // Children are generated and appended in the order they were added, which
                    // fixes their order in the report.
                    for ( int _componentCpt = 0; _componentCpt < m_numberOfComponentsAdded; _componentCpt++ )
                    {
                        Report8100Component _component = ( Report8100Component ) m_componentList[ _componentCpt ];
                        // Nulled slots and components excluded from the report are skipped and
                        // produce no element.
                        if ( ( _component != null ) && _component.IsIncludedInReport )
                        {
                            _component.GenerateOutputNode( inputData, outputDocument );
                            if ( _component.Node != null )
                            {
                                AppendChild( _component.Node );
                            }
                        }
                    }

                    // After generating all children, check if this section has to maintain
                    // its own state and generate a corresponding xml tag.
                    SetAutoCompositeState();

                    // State attributes are attached in a second pass, because the roll-up just
                    // above may assign states to children that had none.
                    for ( int componentCpt = 0; componentCpt < m_numberOfComponentsAdded; componentCpt++ )
                    {
                        Report8100Component _component = ( Report8100Component ) m_componentList[ componentCpt ];
                        if ( ( _component != null ) && _component.IsIncludedInReport )
                        {
                            if ( _component.Node != null )
                            {
                                // A child with no node is skipped, since SetXmlState would
                                // dereference a null node.
                                _component.SetXmlState(_component.CreateState(outputDocument));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Append a child to the current xml node.
        /// </summary>
        /// <param name="child">The child to be appended.</param>
        protected void AppendChild( XmlNode child )
        {
            try
            {
                m_xmlNode.AppendChild( child );
            }
            catch ( XmlException argumentXmlException )
            {
                // some exception occurred, wrap it in a report exception
                ReportGenerationException reportException = new ReportGenerationException("ReportComposite", "Could not append report component '" + child.LocalName + "' to report composite '" + m_xmlNode.LocalName + "'.", argumentXmlException);
                throw reportException;
            }
        }
    }
}
