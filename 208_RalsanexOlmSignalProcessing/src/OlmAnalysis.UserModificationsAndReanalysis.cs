/*
 * Restores a user's edits from a stored template of link elements onto a freshly analysed link,
 * and rebuilds or replays the multi-wavelength link analysis. RestoreUserModifications walks the
 * template group by group and moves link start/end flags, superimposed (colocalized) elements and
 * edited attributes onto the matching default elements. Several private helpers locate the
 * matching slots in the default collection. All of this reads and changes the shared
 * olmMeasurement.LinkElements, and positionEpsilon is the tolerance for treating two positions as
 * equal. The public methods attach MultiPulseEventAttribute tags to physical events, update event
 * measurements per wavelength, and re-run Analyse for each used wavelength after clearing the
 * previous link elements, results and reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.ExtensionMethods;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument.Olm;
using Ralsanex.Kernos.MultiWavelength;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Round;
using Ralsanex.Otdr;
using Ralsanex.Otdr.MultiWavelength;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Round;

namespace Ralsanex.Olm.SignalProcessing
{
	public partial class OlmAnalysis
	{
		#region Private Methods

		/// <summary>
		/// Changes both collections: template positions are shifted and some template status bits
		/// are cleared, while default elements get flags and attributes and may gain new elements
		/// or subs. The loop keeps lastGroup so that each sub is handled against the most recent
		/// group the enumerator yielded before it.
		/// </summary>
		private void RestoreUserModifications( LinkElementCollection userModifiedElements )
		{
			// A null or empty template leaves the default analysis untouched.
			if ( ( userModifiedElements == null ) || ( userModifiedElements.Count == 0 ) )
			{
				return; //no user modifications to restore
			}

			//To recover an union, I must know if the changes come from the connector or another element
			LinkElement firstElement = userModifiedElements[ 0 ];
			// The template must start with an element whose first physical event carries every bit
			// of OlmConnectorMask. An empty event list or a missing bit throws
			// InvalidProgramException, so no partial restore is done.
			if ( ( firstElement.PhysicalEvents.Count == 0 ) || ( ( firstElement.PhysicalEvents[ 0 ].PhysicalEvent.Status & OlmEvent.OlmConnectorMask ) != OlmEvent.OlmConnectorMask ) )
			{
				throw new InvalidProgramException( "Invalid user template. First element is not the OTDR connector." );
			}

			// The offset is the template connector position minus the default first position. For
			// example, a template connector at 12.0 and a default first element at 10.0 give 2.0.
			// If the default collection is empty, the offset stays 0.
			double linkOffset = 0;
			LinkElementCollection defaultLinkElements = this.olmMeasurement.LinkElements;
			if ( defaultLinkElements.Count > 0 )
			{
				linkOffset = firstElement.Position - defaultLinkElements[ 0 ].Position;
			}

			// This runs before any position matching below, so every later tolerance check
			// compares the shifted template positions with the default ones.
			OffsetLinkElementPosition( userModifiedElements, linkOffset );

			double edfaGain;
			double userToDefaultIorRatio;
			// The IOR ratio and EDFA gain are applied to the template only when
			// GetUserToDefaultIorRatio does not return NaN. Otherwise the template keeps its own
			// values.
			if ( !double.IsNaN( GetUserToDefaultIorRatio( this.olmMeasurement, allWavelengthsSinglePulseTraces, out edfaGain, out userToDefaultIorRatio ) ) )
			{
				MultiWavelengthAnalysis.ApplyReferenceIor( userModifiedElements, userToDefaultIorRatio, edfaGain );
			}

			LinkElement lastGroup = null;
			foreach ( BaseLinkElement userElement in userModifiedElements.GetLinkElementsEnumerator() )
			{
				if ( BaseLinkElement.IsGroup( userElement ) )
				{
					lastGroup = userElement as LinkElement;
				}

				// Link start/end flags are moved first, and only from plain elements that are not
				// superimposed. Groups and colocalized elements get their flags in the colocalized
				// branch further down.
				if ( ( !BaseLinkElement.IsGroup( userElement ) ) && ( ( userElement.Status & LinkElementStatus.ColocalizedELement ) != LinkElementStatus.ColocalizedELement ) )
				{
					if ( ( ( userElement.Status & LinkElementStatus.LinkStart ) == LinkElementStatus.LinkStart ) || ( ( userElement.Status & LinkElementStatus.LinkEnd ) == LinkElementStatus.LinkEnd ) )
					{
						SubLinkElement matchingSubElement;
						LinkElement matchingElement = MultiPulseEventMatching.FindMatchingEvent( defaultLinkElements, userElement, out matchingSubElement );
						if ( matchingElement != null )
						{
							// For a sub, the flag has to land on the matching sub by position, so
							// ManageSubDesignatedAsLinkStartOrEnd is used. A top-level element
							// just ORs both flags onto its match.
							if ( BaseLinkElement.IsSub( userElement ) )
							{
								ManageSubDesignatedAsLinkStartOrEnd( new LinkElementPair( lastGroup, userElement ), matchingElement );
							}
							else
							{
								matchingElement.Status |= ( userElement.Status & ( LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd ) );
							}
							CheckLinkStartAndEndOrder( userElement, matchingElement );
						}
					}
				}

				// Only elements with something to carry over reach this block: changed,
				// colocalized, commented, or of connector or OTDR pigtail type.
				if ( userElement.Changed || ( ( userElement.Status & LinkElementStatus.ColocalizedELement ) == LinkElementStatus.ColocalizedELement ) || ( !string.IsNullOrEmpty( userElement.Comment ) )
				     || ( userElement.Type == LinkElementType.Connector ) || ( userElement.Type == LinkElementType.PassThruOtdrPigtail ) )
				{
					// This is true for a non-group element flagged colocalized, or for a group (or
					// the group holding a sub) whose subs are all colocalized.
					bool isArtificialCreation = CheckIfElementOrWholeGroupIsAddedByUser( userElement, userModifiedElements );

					if ( BaseLinkElement.IsSub( userElement ) & isArtificialCreation )
					{
						continue;
						//a sub link element alone has never been analysed => user created element => it should just be a modification of the element status (smart link start or smart group end)
						//some method already took care of this.
					}

					// True when the template's first physical event was flagged as artificially
					// detected.
					bool eventStatus =
						( userElement.PhysicalEvents.Count > 0 ) && ( ( userElement.PhysicalEvents[ 0 ].PhysicalEvent.Status & OlmEvent.OlmArtificialDetected ) == OlmEvent.OlmArtificialDetected );

					//artificial events that are withdrawn by the user are not restored
					if ( !eventStatus )
					{
						// Plain elements are always considered. A group is considered only when
						// the user built the whole group, meaning all of its subs are colocalized.
						if ( ( !BaseLinkElement.IsGroup( userElement ) ) || ( isArtificialCreation ) )
						{
							//event out of bounderies cannot be used
							double tolerance = MultiPulseEventMatching.GetPositionTolerance( userElement ) + GetConnexionFiberLengthTolerance( olmMeasurement.LaunchFiberLength );
							// Example: position 5000, tolerance 50, launch fiber 1000 and link
							// 3000 give 4950 > 4000, so the element is skipped. A position of -60
							// with tolerance 50 is skipped as well.
							if ( ( userElement.Position + tolerance < 0 ) || ( ( userElement.Position - tolerance ) > ( olmMeasurement.LaunchFiberLength + olmMeasurement.LinkLength ) ) )
							{
								continue;
							}

							// Colocalized elements do not exist in the default analysis, so they
							// are re-created here instead of matched.
							if ( ( userElement.Status & LinkElementStatus.ColocalizedELement ) == LinkElementStatus.ColocalizedELement )
							{
								if ( BaseLinkElement.IsSub( userElement ) )
								{
									SubLinkElement matchingSubElement;
									LinkElement matchingElement = MultiPulseEventMatching.FindMatchingEvent( defaultLinkElements, userElement, out matchingSubElement );
									if ( matchingElement != null )
									{
										//I have to restore something when superimposing a sub link element
										//can be a macrobend, a user added event, a user moved event.

										//the best solution is to superimpose over the closest element of reference. The sub might add a microbend.
										int templateEffectiveIndex = 0;
										if ( lastGroup != null )
										{
											// The index is corrected by the macrobends inserted in
											// the template group, so it points at the same
											// physical sub in the matching element.
											templateEffectiveIndex = GetTemplateEffectiveIndex( lastGroup, userElement as SubLinkElement );
										}

										// A matching element with no subs first gets a sub built
										// from itself, so the index-based lookups and inserts
										// below have a slot to work on.
										if ( matchingElement.SubLinkElements.Count == 0 )
										{
											SubLinkElement newSubElement = new SubLinkElement( matchingElement );
											matchingElement.SubLinkElements.Add( newSubElement );
											if ( matchingElement.Type == lastGroup.Type )
											{
												// When the matching element and the template group
												// have the same type, the generated sub is not
												// marked as changed.
												newSubElement.Changed = false; //reference event type change
											}
										}

										ManageSubDesignatedAsLinkStartOrEnd( new LinkElementPair( lastGroup, userElement ), matchingElement );

										//Check #sub mismatch
										int refActiveSubCount = 0;
										// Only subs that are not colocalized are counted on both
										// sides. Superimposed subs are user additions and do not
										// show whether the analysis found an extra event.
										foreach ( SubLinkElement sub in lastGroup.SubLinkElements )
										{
											if ( ( sub.Status & LinkElementStatus.ColocalizedELement ) != LinkElementStatus.ColocalizedELement )
											{
												refActiveSubCount++;
											}
										}

										int matchingActiveSubCount = 0;
										foreach ( SubLinkElement sub in matchingElement.SubLinkElements )
										{
											if ( ( sub.Status & LinkElementStatus.ColocalizedELement ) != LinkElementStatus.ColocalizedELement )
											{
												matchingActiveSubCount++;
											}
										}

										// Example: the template group has 2 active subs and the
										// match has 3. The analysis found an event the template
										// lacked, so the user sub is merged into the existing sub
										// rather than inserted.
										bool missingActiveSubEvent = matchingActiveSubCount > refActiveSubCount; //macrobend insertion or hidden andedge

										// The index is clamped to Count so that Insert can append
										// at the end when the template index is past the matching
										// sub list.
										templateEffectiveIndex = Math.Min( templateEffectiveIndex, matchingElement.SubLinkElements.Count );
										if ( missingActiveSubEvent )
										{
											SubLinkElement subElement = matchingElement.SubLinkElements[ templateEffectiveIndex ];
											subElement.Status = subElement.Status | userElement.Status;
										}
										else
										{
											//special User Event
											SubLinkElement userModifiedElement = (SubLinkElement)userElement.Clone();
											// The clone keeps only the wavelengths found on the
											// default connector's events, so the inserted sub
											// carries no data for wavelengths missing from this
											// measurement.
											RemoveWavelengthNotAnalysed( defaultLinkElements[ 0 ].PhysicalEvents, userModifiedElement.PhysicalEvents );
											matchingElement.SubLinkElements.Insert( templateEffectiveIndex, userModifiedElement );
											matchingElement.Changed = true; //other component would have changed the attributes (e.g. Microbend Added).
										}

										//Link Start & End
										if ( ( ( userElement.Status & LinkElementStatus.LinkStart ) == LinkElementStatus.LinkStart ) ||
										     ( ( userElement.Status & LinkElementStatus.LinkEnd ) == LinkElementStatus.LinkEnd ) )
										{
											matchingElement.Status |= ( userElement.Status & ( LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd ) );
										}
										CheckLinkStartAndEndOrder( userElement, matchingElement );
									}
								}
								else
								{
									LinkElement matchingElement;
									SubLinkElement matchingSubElement;

									double linkReferenceSuperimposePosition = userElement.Position;
									// A double.MaxValue tolerance always returns the nearest
									// default element, so matchingElement is the anchor for the
									// insertion index.
									MultiPulseEventMatching.FindMatchingEvent( defaultLinkElements, linkReferenceSuperimposePosition, double.MaxValue, out matchingElement, out matchingSubElement );

									int insertIndex = defaultLinkElements.IndexOf( matchingElement );

									// A positive offset means other template elements share this
									// position. Adding it keeps their relative stacking order in
									// the default collection.
									int indexOffset = GetIndexOffsetForSuperImposedElements( userElement as LinkElement, userModifiedElements );
									if ( indexOffset > 0 )
									{
										insertIndex += indexOffset;
									}
									else
									{
										// Without an offset, the index moves past default elements
										// sitting at the matched position when that position lies
										// more than positionEpsilon before the user element.
										// Example: match at 100.0, user at 100.5 and epsilon 0.1
										// insert after the 100.0 entries.
										while ( ( insertIndex < defaultLinkElements.Count ) &&
										        ( defaultLinkElements[ insertIndex ].Position < userElement.Position - positionEpsilon ) &&
										        ( defaultLinkElements[ insertIndex ].Position == matchingElement.Position ) )
										{
											insertIndex++;
										}
									}

									//define where is the default last element and invalid slots
									if ( !IsInsertionIndexOnLink( insertIndex ) )
									{
										continue;
									}

									// When the anchor is itself an artificial event that starts
									// where the user event starts, the anchor is only flagged
									// colocalized and no duplicate is inserted.
									if ( ( ( matchingElement.PhysicalEvents[ 0 ].PhysicalEvent.Status & OlmEvent.OlmArtificialDetected ) == OlmEvent.OlmArtificialDetected ) &&
									     MultiPulseEventMatching.CheckEventStartPositionMatch( matchingElement.PhysicalEvents[ 0 ], userElement.PhysicalEvents[ 0 ] ) )
									{
										//when distances from two events match:
										//superimposed on a user event should just consider the other user event as newly superimposed
										//events that lays on splice6 should not be added as superimposed.
										matchingElement.Status |= LinkElementStatus.ColocalizedELement;
									}
									else
									{
										// This inserts into olmMeasurement.LinkElements, which is
										// the same collection as defaultLinkElements, so later
										// matches in this loop can find the inserted element.
										BaseLinkElement insertedElement = LinkAnalysis.InsertLinkElement( userElement, insertIndex, this.olmMeasurement.LinkElements, this.olmMeasurement );
										insertedElement.Changed = userElement.Changed;

										if ( BaseLinkElement.IsGroup( userElement ) & isArtificialCreation ) //I don't want to restore from a template created on another switch.
										{
											foreach ( SubLinkElement subElement in ( (LinkElement)userElement ).SubLinkElements )
											{
												//micro/macrobend insertion into a superimposed element is just opaque
												SubLinkElement superImposedSubElement = (SubLinkElement)subElement.Clone(); //already no trace ref
												// Each cloned sub is trimmed to the wavelengths of
												// the default connector before it is added, as is
												// done for single sub insertions.
												RemoveWavelengthNotAnalysed( defaultLinkElements[ 0 ].PhysicalEvents, superImposedSubElement.PhysicalEvents );
												( (LinkElement)insertedElement ).SubLinkElements.Add( superImposedSubElement );
											}
										}
									}
								}
							}
						}

						//ConnectorInsertion has to be after in order to handle correctly ManageExtraSplices
						if ( ( userElement.Changed ) || ( !string.IsNullOrEmpty( userElement.Comment ) )
						     || ( userElement.Type == LinkElementType.Connector ) || ( userElement.Type == LinkElementType.PassThruOtdrPigtail ) )
						{
							// Attribute copying targets only non-colocalized elements, since
							// superimposed ones were already inserted or merged above.
							if ( ( userElement.Status & LinkElementStatus.ColocalizedELement ) != LinkElementStatus.ColocalizedELement )
							{
								SubLinkElement interactionEvent;
								LinkElement matchingElement;
								matchingElement = MultiPulseEventMatching.FindMatchingEvent( defaultLinkElements, userElement, out interactionEvent );
								// A sub-level match (interactionEvent) takes priority. The user's
								// type, ratios, splitter data, component, visibility, ID, names,
								// changed flag and comment are copied onto that sub.
								if ( ( interactionEvent != null ) && ( !BaseLinkElement.IsGroup( userElement ) ) )
								{
									interactionEvent.Type = userElement.Type;
									interactionEvent.Ratio = userElement.Ratio;

									interactionEvent.SplitterRatio = userElement.SplitterRatio;
									if ( userElement.SplitterRatio > 0 )
									{
										interactionEvent.Status |= userElement.Status & LinkElementStatus.None;
									}

									interactionEvent.TwoByNSplitter = userElement.TwoByNSplitter;

									interactionEvent.Component = userElement.Component;

									interactionEvent.Hidden = userElement.Hidden;
									interactionEvent.ID = userElement.ID;
									interactionEvent.UnbalancedSplitterPassThru = userElement.UnbalancedSplitterPassThru;
									interactionEvent.CustomElementName = userElement.CustomElementName;
									interactionEvent.Changed = userElement.Changed;
									interactionEvent.Comment = userElement.Comment;
								}
								else if ( matchingElement != null )
								{
									// A non-group template element copies the same attribute set
									// onto the matching top-level element. A group template
									// element only passes on its comment.
									if ( !BaseLinkElement.IsGroup( userElement ) )
									{
										matchingElement.Type = userElement.Type;
										matchingElement.Ratio = userElement.Ratio;
										matchingElement.SplitterRatio = userElement.SplitterRatio;
										if ( userElement.SplitterRatio > 0 )
										{
											matchingElement.Status |= userElement.Status & LinkElementStatus.None;
										}

										matchingElement.TwoByNSplitter = userElement.TwoByNSplitter;
										matchingElement.Component = userElement.Component;
										matchingElement.Hidden = userElement.Hidden;
										matchingElement.ID = userElement.ID;
										matchingElement.UnbalancedSplitterPassThru = userElement.UnbalancedSplitterPassThru;
										matchingElement.CustomElementName = userElement.CustomElementName;
										matchingElement.Changed = userElement.Changed;
										matchingElement.Comment = userElement.Comment;
									}
									else
									{
										matchingElement.Comment = userElement.Comment;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the sub's index in the template group minus one for each sub from that index
		/// down to 0 that MacroBendAnalysis reports as an inserted macrobend. Example: index 3 with
		/// subs 1 and 2 inserted gives 1. A sub not in the group gives -1.
		/// </summary>
		private int GetTemplateEffectiveIndex( LinkElement lastGroup, SubLinkElement userElement )
		{
			int templateEffectiveIndex;
			templateEffectiveIndex = lastGroup.SubLinkElements.IndexOf( userElement );
			for ( int s = templateEffectiveIndex; s >= 0; s-- )
			{
				if ( MacroBendAnalysis.CheckIfMacrobendWasInserted( lastGroup.SubLinkElements[ s ], lastGroup ) )
				{
					templateEffectiveIndex--;
				}
			}
			return templateEffectiveIndex;
		}

		private void RemoveWavelengthNotAnalysed( OlmPhysicalEventCollection refOlmEvents, OlmPhysicalEventCollection olmEvents )
		{
			// The loop runs backwards so that RemoveAt does not shift entries that have not been
			// visited yet.
			for ( int i = olmEvents.Count - 1; i >= 0; i-- )
			{
				if ( refOlmEvents.FindByWavelength( olmEvents[ i ].Wavelength ) == null )
				{
					olmEvents.RemoveAt( i );
				}
			}
		}

		/// <summary>
		/// Each flag is handled on its own, first LinkStart and then LinkEnd.
		/// </summary>
		private void ManageSubDesignatedAsLinkStartOrEnd( LinkElementPair templateElementPair, LinkElement matchingElement )
		{
			ManageSubDesignatedAsLinkStartOrEnd( templateElementPair, matchingElement, LinkElementStatus.LinkStart );
			ManageSubDesignatedAsLinkStartOrEnd( templateElementPair, matchingElement, LinkElementStatus.LinkEnd );
		}

		/// <summary>
		/// Acts only when the template sub carries the flag, and looks for the first sub of
		/// matchingElement that already has it. If that sub is within tolerance, the flag moves to
		/// the sub at the template's effective index. If no sub has the flag, the flag is set on
		/// that indexed sub when it is close enough, and on the group. If a flagged sub is too far
		/// away, the flag is cleared from the template instead.
		/// </summary>
		private void ManageSubDesignatedAsLinkStartOrEnd( LinkElementPair templateElementPair, LinkElement matchingElement, LinkElementStatus status )
		{
			SubLinkElement templateElement = templateElementPair.LinkElement as SubLinkElement;
			if ( ( templateElement.Status & status ) == status )
			{
				BaseLinkElement foundLinkElement = null;
				foreach ( BaseLinkElement element in matchingElement.SubLinkElements )
				{
					if ( ( element.Status & status ) == status )
					{
						foundLinkElement = element;
						break;
					}
				}

				// Colocalized subs must match within positionEpsilon. Other subs accept the
				// splitter window stop offset plus the window size plus 1.
				double positionTolerance = positionEpsilon;
				if ( ( templateElement.Status & LinkElementStatus.ColocalizedELement ) == 0 )
				{
					positionTolerance = olmMeasurement.SplitterRangeWindowStopOffset + olmMeasurement.SplitterRangeWindowSize + 1;
				}

				if ( foundLinkElement == null )
				{
					if ( ( templateElement.Status & LinkElementStatus.ColocalizedELement ) == 0 )
					{
						int templateElementIndex = GetTemplateEffectiveIndex( templateElementPair.GroupElement, templateElement );
						if ( ( templateElementIndex < matchingElement.SubLinkElements.Count ) &&
						     ( Math.Abs( matchingElement.SubLinkElements[ templateElementIndex ].Position - templateElement.Position ) < positionTolerance ) )
						{
							SubLinkElement subLinkElement = matchingElement.SubLinkElements[ templateElementIndex ];
							subLinkElement.Status |= status;
						}

						// The group gets the flag even when no sub lies close enough to the
						// template position.
						matchingElement.Status |= status;
					}
				}
				else
				{
					if ( Math.Abs( foundLinkElement.Position - templateElement.Position ) < positionTolerance )
					{
						// The flag is taken off the found sub before being placed at the effective
						// index, so only one sub carries it when the indices differ.
						foundLinkElement.Status &= ~status;
						if ( ( templateElement.Status & LinkElementStatus.ColocalizedELement ) == 0 )
						{
							int templateElementIndex = GetTemplateEffectiveIndex( templateElementPair.GroupElement, templateElement );
							if ( matchingElement.SubLinkElements.Count > templateElementIndex )
							{
								SubLinkElement subLinkElement = matchingElement.SubLinkElements[ templateElementIndex ];
								subLinkElement.Status |= status;
							}
						}
					}
					else
					{
						// Clearing the flag on the template marks it as not restored for later
						// checks on this template element.
						templateElement.Status &= ~status;
					}
				}
			}
		}

		/// <summary>
		/// Only the LinkStart variant runs, and its returned sub is discarded.
		/// </summary>
		private void CheckLinkStartAndEndOrder( BaseLinkElement templateElement, LinkElement matchingElement )
		{
			CheckLinkStartAndEndOrder( templateElement, matchingElement, LinkElementStatus.LinkStart );
		}

		/// <summary>
		/// Reorder LeS and LeE
		/// eg: superimposed LeE or LeS has to be replaced in reference element.
		/// </summary>
		private SubLinkElement CheckLinkStartAndEndOrder( BaseLinkElement templateElement, LinkElement matchingElement, LinkElementStatus status )
		{
			SubLinkElement lastLinkEndSubElement = null;
			if ( ( templateElement.Status & status ) == status )
			{
				bool leS_before_it = false;
				bool leE_before_it = false;

				// Walks the link up to matchingElement. From the first element carrying LinkEnd
				// onward, LinkEnd is cleared on every element before the match, and leE_before_it
				// records that an earlier end existed.
				foreach ( BaseLinkElement element in olmMeasurement.LinkElements.GetLinkElementsEnumerator() )
				{
					if ( element == matchingElement )
					{
						break;
					}

					if ( ( element.Status & LinkElementStatus.LinkEnd ) == LinkElementStatus.LinkEnd )
					{
						leE_before_it = true;
					}

					if ( leE_before_it )
					{
						element.Status &= ~LinkElementStatus.LinkEnd;
					}
				}

				//Link end is the last one
				foreach ( SubLinkElement subElement in matchingElement.SubLinkElements )
				{
					leS_before_it |= ( ( subElement.Status & LinkElementStatus.LinkStart ) == LinkElementStatus.LinkStart );
					if ( leE_before_it & leS_before_it )
					{
						subElement.Status |= LinkElementStatus.LinkEnd;
						lastLinkEndSubElement = subElement;
					}

					if ( ( subElement.Status & LinkElementStatus.LinkEnd ) == LinkElementStatus.LinkEnd )
					{
						if ( leS_before_it ) //2 LinkEnd in matching Element. Ignore after LinkStart
						{
							lastLinkEndSubElement = subElement;
							break;
						}

						leE_before_it = true;
						subElement.Status &= ~LinkElementStatus.LinkEnd;
					}
				}
			}
			// Returns the sub left holding LinkEnd, or null when the template lacks the status or
			// no sub was chosen.
			return lastLinkEndSubElement;
		}

		/// <summary>
		/// Valid slots lie after the link start group and at or before the link end group. Example:
		/// start group at 2 and end group at 7 allow 3 through 7. Without a start group no index is
		/// valid, and an index of Count or more is always rejected.
		/// </summary>
		private bool IsInsertionIndexOnLink( int insertionIndex )
		{
			LinkElementPair userLinkStart = LinkElementCollectionTools.GetLinkStartElement( olmMeasurement.LinkElements );

			int referenceGroupIndex;
			if ( userLinkStart.GroupElement != null )
			{
				referenceGroupIndex = olmMeasurement.LinkElements.IndexOf( userLinkStart.GroupElement );
				if ( insertionIndex <= referenceGroupIndex )
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			LinkElementPair userLinkEnd = LinkElementCollectionTools.GetLinkEndElement( olmMeasurement.LinkElements );
			if ( userLinkEnd.GroupElement != null )
			{
				referenceGroupIndex = olmMeasurement.LinkElements.IndexOf( userLinkEnd.GroupElement );
				if ( insertionIndex > referenceGroupIndex )
				{
					return false;
				}
			}

			if ( insertionIndex >= olmMeasurement.LinkElements.Count )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Counts the template elements just before linkElement that lie within positionEpsilon of
		/// it, walking backwards. The count includes the first one that carries LinkStart and stops
		/// there. Example: index 5 with 4 and 3 at the same position, where 3 is LinkStart, gives
		/// 2. An element not found gives 0.
		/// </summary>
		private int GetIndexOffsetForSuperImposedElements( LinkElement linkElement, LinkElementCollection templateElements )
		{
			int templateElementIndex = templateElements.IndexOf( linkElement );
			int firstSimilarElementIndex = templateElementIndex;
			while ( ( ( firstSimilarElementIndex - 1 ) >= 0 ) && ( Math.Abs( templateElements[ firstSimilarElementIndex - 1 ].Position - linkElement.Position ) < positionEpsilon ) )
			{
				firstSimilarElementIndex--;
				if ( ( templateElements[ firstSimilarElementIndex ].Status & LinkElementStatus.LinkStart ) == LinkElementStatus.LinkStart )
				{
					break;
				}
			}
			return templateElementIndex - firstSimilarElementIndex;
		}

		/// <summary>
		/// A sub is resolved to the top-level element listing it. A group, or a sub's group, counts
		/// as user-added when all of its subs are colocalized, which is also true for no subs or no
		/// group found. Any other element returns its own colocalized flag.
		/// </summary>
		private static bool CheckIfElementOrWholeGroupIsAddedByUser( BaseLinkElement linkElement, LinkElementCollection linkElements )
		{
			LinkElement group = null;
			if ( BaseLinkElement.IsGroup( linkElement ) )
			{
				group = linkElement as LinkElement;
			}
			else if ( BaseLinkElement.IsSub( linkElement ) )
			{
				SubLinkElement subElement = linkElement as SubLinkElement;
				foreach ( LinkElement element in linkElements )
				{
					int subElementIndex = element.SubLinkElements.IndexOf( subElement );
					if ( subElementIndex >= 0 )
					{
						group = element;
						break;
					}
				}
			}
			else
			{
				return ( ( linkElement.Status & LinkElementStatus.ColocalizedELement ) == LinkElementStatus.ColocalizedELement );
			}

			if ( group != null )
			{
				foreach ( SubLinkElement subElement in group.SubLinkElements )
				{
					if ( ( subElement.Status & LinkElementStatus.ColocalizedELement ) == 0 )
					{
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Each direction is built without the patch fallback. Events that have both AB and BA
		/// multi-pulse data then get per-direction traces and tags on the bidirectional physical
		/// event.
		/// </summary>
		public static void BuildMultiPulseEventAttributes( OlmBidirectionalMeasurement olmMeasurement )
		{
			BuildMultiPulseEventAttributes( olmMeasurement.MeasurementAB, false );
			BuildMultiPulseEventAttributes( olmMeasurement.MeasurementBA, false );

			//Set tag
			foreach ( BaseLinkElement linkElement in olmMeasurement.LinkElements.GetLinkElementsEnumerator( true ) )
			{
				foreach ( OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents )
				{
					if ( ( olmEvent.MultiPulseData != null ) && ( olmEvent.MultiPulseDataBA != null ) )
					{
						olmEvent.MultiPulseData.Traces = olmMeasurement.MeasurementAB.SinglePulseTraces;
						MultiPulseEventAttribute attributeAB = new MultiPulseEventAttribute( olmEvent.MultiPulseData );
						( (BidirectionalPhysicalEvent)olmEvent.PhysicalEvent ).EventAB.Tag = attributeAB;

						olmEvent.MultiPulseDataBA.Traces = olmMeasurement.MeasurementBA.SinglePulseTraces;
						MultiPulseEventAttribute attributeBA = new MultiPulseEventAttribute( olmEvent.MultiPulseDataBA );
						( (BidirectionalPhysicalEvent)olmEvent.PhysicalEvent ).EventBA.Tag = attributeBA;
					}
				}
			}
		}

		public static void BuildMultiPulseEventAttributes( OlmMeasurement olmMeasurement )
		{
			BuildMultiPulseEventAttributes( olmMeasurement, true );
		}

		/// <summary>
		/// Attributes are built only when the first event of the first element has multi-pulse
		/// data. A missing data set or a build with no detection or peak trace counts as failure,
		/// and a failure triggers the patch when allowPatch is true.
		/// </summary>
		public static void BuildMultiPulseEventAttributes( OlmMeasurement olmMeasurement, bool allowPatch )
		{
			if ( olmMeasurement == null || olmMeasurement.LinkElements == null || olmMeasurement.LinkElements.Count == 0 || olmMeasurement.LinkElements[ 0 ].PhysicalEvents.Count == 0 )
			{
				return;
			}

			LinkElementCollection references = olmMeasurement.LinkElements;

			bool failure = true;
			if ( references[ 0 ].PhysicalEvents[ 0 ].MultiPulseData != null )
			{
				failure = !BuildMultiPulseEventAttributes( olmMeasurement.LinkElements, olmMeasurement.SinglePulseTraces ); //TraceAB
			}

			if ( failure && allowPatch )
			{
				PatchMultiPulseEventAttributes( olmMeasurement );
			}
		}

		/// <summary>
		/// Every event with multi-pulse data is tagged. The result is true if at least one
		/// attribute got a detection or peak trace.
		/// </summary>
		private static bool BuildMultiPulseEventAttributes( LinkElementCollection linkElements, SinglePulseTraceCollection singlePulseTraces )
		{
			if ( linkElements == null || linkElements.Count == 0 || linkElements[ 0 ].PhysicalEvents.Count == 0 || linkElements[ 0 ].PhysicalEvents[ 0 ].MultiPulseData == null )
			{
				return false; //I don't want to take care of User events
			}

			bool success = false;
			//Setting events tags
			foreach ( BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator( true ) )
			{
				foreach ( OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents )
				{
					if ( olmEvent.MultiPulseData != null )
					{
						olmEvent.MultiPulseData.Traces = singlePulseTraces; //TraceAB
						MultiPulseEventAttribute attribute = new MultiPulseEventAttribute( olmEvent.MultiPulseData );
						olmEvent.PhysicalEvent.Tag = attribute;

						if ( ( attribute.DetectionTrace != null ) || ( attribute.PeakTrace != null ) )
						{
							success = true;
						}
					}
				}
			}

			return success;
		}

		internal static void PatchMultiPulseEventAttributes( OlmMeasurement olmMeasurement )
		{
			// A tag already present on the first event means attributes exist, so nothing is
			// redone.
			if ( olmMeasurement.LinkElements[ 0 ].PhysicalEvents[ 0 ].PhysicalEvent.Tag != null )
			{
				return;
			}

			// The patch re-runs a partial link analysis with default data management off, after
			// clearing link start/end flags from the elements.
			LinkAnalysis linkAnalysis = new LinkAnalysis( olmMeasurement );
			linkAnalysis.UseDefaultDataManagement = false;
			ClearStatus( olmMeasurement.LinkElements, LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd, EventStatus.HasLaunchLevelProblem | EventStatus.HasLaunchLevelProblem );
			linkAnalysis.ApplyPartialAnalysis();
		}

		public static void UpdateEventsMeasurement( OlmMeasurement olmMeasurement )
		{
			// Events are grouped by their index inside each element's PhysicalEvents, and the
			// first event of each column gives the wavelength used to pick traces.
			List<OlmPhysicalEventCollection> physicalEventTable = ExtraceMutliPulseEventTables( olmMeasurement );

			foreach ( OlmPhysicalEventCollection physicalEvents in physicalEventTable )
			{
				if ( physicalEvents.Count > 0 )
				{
					SinglePulseTraceCollection traces = FilterFinalAnalysisSinglePulseTraces( olmMeasurement.SinglePulseTraces, physicalEvents[ 0 ].Wavelength );
					// Only the first filtered trace's first fiber characteristic is used. Columns
					// with no matching trace or characteristic are left unchanged.
					if ( ( traces.Count > 0 ) && ( traces[ 0 ].PhysicalFiberCharacteristics.Count > 0 ) )
					{
						MultiPulseEventCharacterization.UpdateEventsMeasurement( physicalEvents, traces[ 0 ].PhysicalFiberCharacteristics[ 0 ] );
					}
				}
			}
		}

		private static List<OlmPhysicalEventCollection> ExtraceMutliPulseEventTables( OlmMeasurement olmMeasurement )
		{
			List<OlmPhysicalEventCollection> physicalEventTable = new List<OlmPhysicalEventCollection>();

			foreach ( BaseLinkElement linkElement in olmMeasurement.LinkElements.GetLinkElementsEnumerator( true ) )
			{
				// Groups and colocalized elements are skipped, so each column holds only
				// non-superimposed, non-group events.
				if ( ( ( linkElement.Status & LinkElementStatus.ColocalizedELement ) == 0 ) && ( !BaseLinkElement.IsGroup( linkElement ) ) )
				{
					for ( int i = 0; i < linkElement.PhysicalEvents.Count; i++ )
					{
						if ( physicalEventTable.Count <= i )
						{
							physicalEventTable.Add( new OlmPhysicalEventCollection() );
						}

						OlmPhysicalEvent physicalEvent = linkElement.PhysicalEvents[ i ];
						physicalEventTable[ i ].Add( physicalEvent );
					}
				}
			}
			return physicalEventTable;
		}

		public void ReAnalyseLink( bool skipSinglePulseAnalysis )
		{
			ReAnalyseLink( olmMeasurement.SinglePulseTraces, skipSinglePulseAnalysis, false ); //TraceAB
		}

		public void ReAnalyseLink( SinglePulseTraceCollection singlePulseTraces, bool skipSinglePulseAnalysis, bool forceFinalAnalysis )
		{
			// Clears earlier link elements, results and reports before analysing. With no used
			// wavelengths it returns and leaves them empty.
			this.olmMeasurement.SoftwareVersions.UpdateAssemblyInformation( assemblyInformation );

			if ( !skipSinglePulseAnalysis )
			{
				ClearOtdrEvents( singlePulseTraces );
			}
			olmMeasurement.LinkElements.Clear();
			olmMeasurement.LinkResults.Clear();
			olmMeasurement.LinkReports.Clear();

			List<double> usedWavelengths = LinkAnalysis.GetUsedWavelengths( singlePulseTraces );
			if ( usedWavelengths.Count == 0 )
			{
				return;
			}

			EndOfLinkFinder endOfLink = new EndOfLinkFinder();
			endOfLink.OlmMeasurement = this.olmMeasurement;

			double lastWavelength = usedWavelengths[ usedWavelengths.Count - 1 ];
			// Analyse runs once per wavelength after the end of link is found for that wavelength.
			foreach ( double waveLength in usedWavelengths ) //Sorted, very important, else one sample set might overwrite the other
			{
				endOfLink.CurrentWavelength = waveLength;
				endOfLink.FindOverviewEndOfLink( singlePulseTraces ); //TraceAB

				CurrentWavelength = waveLength;
				// lastAnalysis is true on an aborted measurement, when CompareWavelength of the
				// current and last wavelengths returns false, or when forceFinalAnalysis is set.
				bool lastAnalysis = ( ( olmMeasurement.CompletionStatus == CompletionStatus.Aborted ) || !CompareWavelength( waveLength, lastWavelength ) ) |
				                    forceFinalAnalysis;

				Analyse( singlePulseTraces, lastAnalysis ); //TraceAB
			}
		}

		public void ReplayAnalysis()
		{
			ReplayAnalysis( false );
		}

		/// <summary>
		/// Same clearing as ReAnalyseLink, but the end of link and connectivity come from this
		/// class's own methods, and traces build up in one collection across wavelengths.
		/// </summary>
		public void ReplayAnalysis( bool skipSinglePulseReanalyse )
		{
			OlmPerformanceCounterCategory.Current.LinkAnalysisAnalyseBegin();

			if ( !skipSinglePulseReanalyse )
			{
				ClearOtdrEvents( olmMeasurement.SinglePulseTraces ); //TraceAB
			}
			olmMeasurement.LinkElements.Clear();
			olmMeasurement.LinkResults.Clear();
			olmMeasurement.LinkReports.Clear();

			List<double> usedWavelengths = LinkAnalysis.GetUsedWavelengths( olmMeasurement.SinglePulseTraces );
			if ( usedWavelengths.Count == 0 )
			{
				return;
			}

			// This collection grows across all wavelengths, so each Analyse call sees every trace
			// added so far and not just the current one.
			SinglePulseTraceCollection singlePulseTraces = new SinglePulseTraceCollection();
			EndOfLinkFinder endOfLink = new EndOfLinkFinder();
			foreach ( double wavelength in usedWavelengths ) //Sorted, very important, else one sample set might overwrite the other
			{
				CurrentWavelength = wavelength;
				// ignore connectors traces, removed extra fbgs and detect bandwidth operation mode traces in link..
				AnalyseConnectivity( olmMeasurement.SinglePulseTraces ); //TraceAB
				FindOverviewEndOfLink( olmMeasurement.SinglePulseTraces ); //TraceAB

				SinglePulseTraceCollection traces = FilterFinalAnalysisSinglePulseTraces( olmMeasurement.SinglePulseTraces, wavelength ); //TraceAB
				for ( int i = 0; i < traces.Count; i++ )
				{
					//adding single pulse traces for each waveLenght, this is necessary if we are connectivity mode, without that the fiber characteristics cutter remove all traces keeping the last trace
					//on connectivity measure.
					singlePulseTraces.Add( traces[ i ] );

					//Only do a link analysis on long distance traces
					//no point in wasting time doing to much analysys on small traces
					bool lastAnalysis = i == ( traces.Count - 1 );
					// Connection validation traces are not analysed unless they are the last trace
					// of the wavelength. Example: three traces where the first is a validation
					// gives analyses on the second and third only.
					if ( !OlmMeasurement.IsTraceConnectionValidation( traces[ i ] ) || lastAnalysis )
					{
						Analyse( singlePulseTraces, lastAnalysis );
					}
				}
			}

			OlmPerformanceCounterCategory.Current.LinkAnalysisAnalyseEnd();
		}

		#endregion
	}
}
