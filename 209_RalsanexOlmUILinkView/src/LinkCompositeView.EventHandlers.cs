using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
	internal partial class LinkCompositeView : UserControl
	{
		#region Private Methods
		/// <summary>This method performs the necessary actions when the next LinkElementSection instance
		/// needs to be selected.
		/// </summary>
		private void SelectNextSectionControl()
		{
			visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
			// Copy the index before SetCurrentlySelectedType runs. Its first step unselects using
			// PreviousSelectedIndex and PreviouslySelectionType; if this copy were made later, the
			// old selection would not be cleared.
			visibleRange.PreviousSelectedIndex = visibleRange.SelectedIndex;
			this.SetCurrentlySelectedType();
			LinkElementSection linkElementSection = LinkElementSections[visibleRange.SelectedIndex];
			RaiseFiberSectionSelectedEvent(linkElementSection);
			int nextIndex = visibleRange.SelectedIndex + 1;
			{
				// Section i ends at element i+1, so that element is scrolled in after the section
				// is selected.
				if (nextIndex < LinkElementControls.Count)
				{
					LinkElementControl linkElementControl = LinkElementControls[nextIndex];
					if (ScrollingSupported)
					{
						this.ScrollLinkElementIntoView(linkElementControl);
					}
				}
			}
		}

		/// <summary>Raises the navigation sound matching the pressed key when sound is enabled.
		/// </summary>
		private void NotSelectableMakeBeep(KeyPressed keyPressed)
		{
			{
				if (this.EnableSoundFunctionalities)
				{
					SoundMode soundMode = SoundMode.UnSelect;
					switch (keyPressed)
					{
						case (KeyPressed.Left):
						case (KeyPressed.Up):
						    {
						       soundMode = SoundMode.Left;
						    }
							break;
						case (KeyPressed.Right):
						case (KeyPressed.Down):
						    {
						       soundMode = SoundMode.Right;
						    }
							break;
						    default:
						        break;
					}
					// Keys other than the four arrows leave the mode at UnSelect and make no
					// sound.
					if (soundMode != SoundMode.UnSelect)
					{
						SoundEventArgs soundEventArgs = new SoundEventArgs(soundMode);
						OnSoundRaised(soundEventArgs);
					}
				}
			}
		}

		/// <summary>This method performs the necessary actions when the next LinkElementControl instance
		/// needs to be selected.
		/// </summary>
		/// <param name="linkElementIndex">The link element index.</param>
		private void CalculateLinkElementPositions(int linkElementIndex)
		{
			{
				// Out-of-range indices skip scrolling only.
				if (linkElementIndex >= 0 && linkElementIndex < LinkElementControls.Count)
				{
					LinkElementControl linkElementControl = LinkElementControls[linkElementIndex];
					this.ScrollLinkElementIntoView(linkElementControl);
				}
			}
			this.UpdateVisibleRange();
			this.DrawNavigators();
			// Runs even when the index is out of range: the range, navigators and a null element
			// notification are always refreshed.
			OnLinkedElementSelected(null);
		}

		/// <summary>
		/// Repaints the inner panel, only updating it when the link holds many elements.
		/// </summary>
		private void RefreshInnerPanel()
		{
			if (linkViewSpecificAdaptee != null)
			{
				// Above 15 elements, Update paints only regions already invalidated, with no full
				// invalidation. Refresh invalidates and repaints the whole panel and its children
				// at once, so it is kept for short links.
				if (linkViewSpecificAdaptee.ElementsLinkedList.Count > 15)
				{
					innerPanel.Update();
				}
				else
				{
					innerPanel.Refresh();
				}
			}
		}

		/// <summary>
		/// Moves the selection from the currently selected section to the following link element.
		/// </summary>
		private void UpdateSectionIfEnabled()
		{
			// Needs at least two elements and a section selected. Section i is followed by element
			// i+1.
			if (visibleRange != null && linkViewSpecificAdaptee != null && linkViewSpecificAdaptee.ElementsLinkedList.Count > 1 && visibleRange.CurrentlySelectionType == typeof(LinkElementSection))
			{
				UnRegisterVisibleChangedEvent();
				// On the last section there is no following element. The selection stays, but the
				// handler is still re-attached.
				if (visibleRange.SelectedIndex + 1 < LinkElementControls.Count)
				{
					visibleRange.SelectedIndex++;
					visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
					SetCurrentlySelectedType();
					RaiseLinkElementSelectedEvent(LinkElementControls[visibleRange.SelectedIndex]);
				}
				RegisterVisibleChangedEvent();
			}
		}

		/// <summary>
		/// Selects the link element or section indicated by the visible range and raises the matching events.
		/// </summary>
		private void SetCurrentlySelectedType()
		{
			SetUnSelectCurrentlySelectedType();
			if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
			{
				if (visibleRange.SelectedIndex < LinkElementControls.Count)
				{
					LinkElementControl linkElementControl = LinkElementControls[visibleRange.SelectedIndex];
					linkElementControl.Selected = true;
					UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, true);
					if (linkElementControl.Elements != null)
					{
						// The linked list is indexed like LinkElementControls, so the same index
						// gives this control's data.
						LinkElementEventArgs linkElementEventArgs = new LinkElementEventArgs(linkViewSpecificAdaptee.ElementsLinkedList[visibleRange.SelectedIndex].Value);
						linkElementEventArgs.ElementLocation = linkElementControl.Location;
						linkElementEventArgs.ElementSize = linkElementControl.Size;
						linkElementEventArgs.VisibleRange = visibleRange;
						OnLinkedElementSelected(linkElementEventArgs);
					}
					else
					{
						MeasurementPair measurementPair = linkElementControl.Element.MeasurementPair;
						// SelectedYIndex is one-based against MeasurementPairs, hence the +1. A
						// pair at list position 2 matches row 3, and a pair not in the list gives
						// 0. The event is raised only when the element's pair is not on the
						// selected row.
						if (targetMultiMeasurement != null && ((ITargetMeasurement)targetMultiMeasurement).MeasurementPairs.IndexOf(measurementPair) + 1 != visibleRange.SelectedYIndex)
						{
							RaiseLinkElementSelectedEvent(linkElementControl);
						}
					}
					if (ScrollingSupported)
					{
						this.ScrollLinkElementIntoView(linkElementControl);
					}
					else if (DisplayScrollBar)
					{
						// Without scrolling, the range must be current before the scrollbar
						// position is set from it.
						this.UpdateVisibleRange();
						this.UpdateScrollbarPosition(linkElementControl);
					}
					if (linkElementControl.Elements != null)
					{
						// Grouped controls use the position of their first element as the
						// remembered position.
						this.LastSelectedLinkElementPosition = linkElementControl.Elements[0].Position.Value;
					}
					else
					{
						this.LastSelectedLinkElementPosition = linkElementControl.Element.Position.Value;
					}
					UpdateSelection(true);
				}
			}
			else if (visibleRange.CurrentlySelectionType == typeof(LinkElementSection) && visibleRange.SelectedIndex < LinkElementSections.Count)
			{
				LinkElementSection linkElementSection = LinkElementSections[visibleRange.SelectedIndex];
				linkElementSection.Selected = true;
				RaiseFiberSectionSelectedEvent(linkElementSection);
				if (ScrollingSupported)
				{
					this.ScrollLinkSectionIntoView(linkElementSection);
				}
				LinkElementControl linkElementControl = LinkElementControls[visibleRange.SelectedIndex];
				if (linkElementControl.Elements != null)
				{
					this.LastSelectedLinkElementPosition = linkElementControl.Elements[0].Position.Value;
				}
				else
				{
					this.LastSelectedLinkElementPosition = linkElementControl.Element.Position.Value;
				}
				UpdateSelection(false);
			}
		}

		/// <summary>This method performs the necessary actions to raise the fiber section selected event.
		/// </summary>
		private void RaiseFiberSectionSelectedEvent(LinkElementSection currentlySelectedSection)
		{
			{
				FiberSectionSelectedEventArgs fiberSectionSelectedEventArgs;
				// Grouped sections pass element lists; single ones pass single elements.
				if (currentlySelectedSection.CurrentElements != null)
				{
					fiberSectionSelectedEventArgs = new FiberSectionSelectedEventArgs(currentlySelectedSection.CurrentElements, currentlySelectedSection.PreviousElements);
				}
				else
				{
					fiberSectionSelectedEventArgs = new FiberSectionSelectedEventArgs(currentlySelectedSection.CurrentElement, currentlySelectedSection.PreviousElement);
				}
				fiberSectionSelectedEventArgs.VisibleRange = visibleRange;
				fiberSectionSelectedEventArgs.SectionLocation = currentlySelectedSection.Location;
				fiberSectionSelectedEventArgs.SectionSize = currentlySelectedSection.Size;
				OnFiberSectionSelected(fiberSectionSelectedEventArgs);
			}
		}

		/// <summary>This method performs the necessary actions when the currently selected linkelementcontrol instance
		/// needs to be unselected.
		/// </summary>
		private void SetUnSelectCurrentlySelectedType()
		{
			// Unselection follows the previous type and index, not the current ones. An index of
			// -1 or one past the end clears nothing.
			if (visibleRange.PreviouslySelectionType == typeof(LinkElementControl))
			{
				// Section colouring around the old element is cleared before the element itself is
				// unselected.
				UpdateSectionDesignBothDirection(visibleRange.PreviousSelectedIndex, false);
				{
					if (visibleRange.PreviousSelectedIndex != -1 && visibleRange.PreviousSelectedIndex < LinkElementControls.Count)
					{
						LinkElementControls[visibleRange.PreviousSelectedIndex].Selected = false;
					}
				}
			}
			else if (visibleRange.PreviouslySelectionType == typeof(LinkElementSection) && visibleRange.PreviousSelectedIndex != -1 && visibleRange.PreviousSelectedIndex < LinkElementSections.Count)
			{
				LinkElementSections[visibleRange.PreviousSelectedIndex].Selected = false;
			}
		}

		/// <summary>This method updates the left and right fiber sections for the currently selected linkelementcontrol in order
		/// to display fiber sections in different colors during selection and unsselection action.
		/// </summary>
		/// <param name="targetIndex">The target index.</param>
		/// <param name="effectRequired">if set to <c>true</c> [effect required].</param>
		private void UpdateSectionDesignBothDirection(int targetIndex, bool effectRequired)
		{
			// Sections and elements share indices: section k lies between element k and element
			// k+1. So element i has section i-1 on its left and section i on its right. For
			// element 3 these are sections 2 and 3; for element 0 the left index is -1, which
			// UpdateLeftSection skips.
			int minusTargetIndex = targetIndex - 1;
			UpdateLeftSection(effectRequired, minusTargetIndex);
			UpdateRightSection(targetIndex, effectRequired);
		}

		/// <summary>
		/// Updates Right fiber section color
		/// </summary>
		private void UpdateRightSection(int targetIndex, bool effectRequired)
		{
			if (targetIndex >= 0 && targetIndex < LinkElementSections.Count)
			{
				LinkElementSection section = LinkElementSections[targetIndex];
				if (section != null)
				{
					Direction direction = Direction.None;
					if (effectRequired)
					{
						// The right-hand section gets Left, the side where the selected element
						// lies. UpdateLeftSection passes Right for the same reason. None clears
						// the effect when unselecting.
						direction = Direction.Left;
					}
					section.DesignSection(direction);
				}
			}
		}

		/// <summary>
		/// Updates Left fiber section color
		/// </summary>
		private void UpdateLeftSection(bool effectRequired, int minusTargetIndex)
		{
			if (minusTargetIndex >= 0 && minusTargetIndex < LinkElementSections.Count)
			{
				LinkElementSection section = LinkElementSections[minusTargetIndex];
				if (section != null)
				{
					Direction direction = Direction.None;
					if (effectRequired)
					{
						direction = Direction.Right;
					}
					section.DesignSection(direction);
				}
			}
		}

		/// <summary>Performs the necessary actions required when the linkelementcontrol specified by
		/// index on the left is not visible.</summary>
		/// <param name="currentLeftVisibleLinkElementIndex">The current left visible link element index.</param>
		private void LeftInvisibleLinkElementNavigate(int currentLeftVisibleLinkElementIndex)
		{
			// -1, one before the first element, is clamped to 0 so the left arrow still brings the
			// first element fully in. Anything below -1 does nothing.
			if (currentLeftVisibleLinkElementIndex >= -1)
			{
				if (currentLeftVisibleLinkElementIndex == -1)
				{
					currentLeftVisibleLinkElementIndex = 0;
				}
				if (currentLeftVisibleLinkElementIndex < LinkElementControls.Count)
				{
					LinkElementControl linkElementControl = LinkElementControls[currentLeftVisibleLinkElementIndex];
					if (linkElementControl != null)
					{
						this.ScrollLinkElementIntoView(linkElementControl);
					}
				}
			}
		}

		/// <summary>Performs the necessary actions required when the linkelementcontrol specified by
		/// index on the right is not visible.</summary>
		/// <param name="currentRightVisibleLinkElementIndex">The current right visible link element index.</param>
		private void RightInvisibleLinkElementNavigate(int currentRightVisibleLinkElementIndex)
		{
			// Count, one past the end, is mapped to the last element. Index 0 is never scrolled to
			// from the right arrow, because of the > 0 check below.
			if (currentRightVisibleLinkElementIndex <= LinkElementControls.Count)
			{
				if (currentRightVisibleLinkElementIndex == LinkElementControls.Count)
				{
					currentRightVisibleLinkElementIndex -= 1;
				}
				if (currentRightVisibleLinkElementIndex > 0)
				{
					LinkElementControl linkElementControl = LinkElementControls[currentRightVisibleLinkElementIndex];
					if (linkElementControl != null)
					{
						this.ScrollLinkElementIntoView(linkElementControl);
					}
				}
			}
		}

		/// <summary>
		/// Sets the color of the focus for linkelementview.
		/// </summary>
		private void SetFocusColorLinkView()
		{
			// Walks up the parent chain to the nearest LinkView and stops there. With none,
			// nothing happens.
			for (Control parentControl = innerPanel.Parent; parentControl != null; parentControl = parentControl.Parent)
			{
				if (parentControl is LinkView)
				{
					LinkView parentView = parentControl as LinkView;
					parentView.SetFocusColor();
					parentView.Update();
					break;
				}
			}
		}

		/// <summary>
		/// Raises the diagnostics sound once per acquisition when a diagnosed element is found.
		/// </summary>
		private void RaiseDiagnosticsSound()
		{
			if (linkViewSpecificAdaptee.LinkInformation.TargetMeasurementMode == TargetMode.MultiPort)
			{
				// The sound is suppressed while disabled, and the search stops at the first
				// diagnosed list.
				if (EnableSoundFunctionalities && !isDiagnosticsFoundDuringAcquisition)
				{
					foreach (ElementList elementList in linkViewSpecificAdaptee.ElementsLinkedList)
					{
						// Only the first element of each list is checked for a diagnosis.
						if (elementList[0].Diagnosed)
						{
							OnSoundRaised(new SoundEventArgs(SoundMode.Diagnostic));
							isDiagnosticsFoundDuringAcquisition = true;
							break;
						}
					}
				}
				// The flag is cleared once acquisition completes, so the diagnostic sound plays at
				// most once per acquisition. If completion arrives in the same call, the next
				// acquisition can sound again.
				if (linkViewSpecificAdaptee.LinkInformation.AcquisitionCompleted)
				{
					isDiagnosticsFoundDuringAcquisition = false;
				}
			}
		}

		/// <summary>
		/// Sets the direction for horizontal scrolling.
		/// </summary>
		/// <param name="delta">The delta.</param>
		private void SetScrollDirection(int delta)
		{
			// A positive delta scrolls towards the left, a negative one towards the right, and
			// zero means no movement.
			if (delta > 0)
			{
				ScrollParameters.CurrentScrollDirection = Direction.Left;
			}
			else if (delta < 0)
			{
				ScrollParameters.CurrentScrollDirection = Direction.Right;
			}
			else
			{
				ScrollParameters.CurrentScrollDirection = Direction.None;
			}
		}

		#endregion

		#region Events and Delegates

		/// <summary>Called when [fiber section selected].</summary>
		/// <param name="fiberSectionSelectedEventArgs">The fiber section selected event arguments.</param>
		protected virtual void OnFiberSectionSelected(FiberSectionSelectedEventArgs fiberSectionSelectedEventArgs)
		{
			if (FiberSectionSelected != null)
			{
				// selectionType changes only when someone listens. With no handler attached it
				// keeps its previous value.
				selectionType = Selection.LinkSection;
				FiberSectionSelected(this, fiberSectionSelectedEventArgs);
			}
		}

		/// <summary>Called when [fiber element dropped].</summary>
		/// <param name="dragEventArgs">The drag event arguments.</param>
		protected virtual void OnFiberElementDropped(DragEventArgs dragEventArgs)
		{
			FiberElementDropped?.Invoke(this, dragEventArgs);
		}

		/// <summary>Called when [linked element selected].</summary>
		/// <param name="linkElementEventArgs">The link element event arguments.</param>
		protected virtual void OnLinkedElementSelected(LinkElementEventArgs linkElementEventArgs)
		{
			if (LinkedElementSelected != null)
			{
				// As with sections, selectionType is set to Element only when a handler is
				// attached.
				selectionType = Selection.LinkElement;
				LinkedElementSelected(this, linkElementEventArgs);
			}
		}

		/// <summary>Called when [link composite view enter].</summary>
		protected virtual void OnLinkCompositeViewEnter()
		{
			LinkCompositeViewEnter?.Invoke();
		}

		/// <summary>Called when [sound raised].</summary>
		/// <param name="soundEventArgs">The sound event arguments.</param>
		protected virtual void OnSoundRaised(SoundEventArgs soundEventArgs)
		{
			LinkViewSoundRaised?.Invoke(soundEventArgs);
		}

		/// <summary>Called when [link view delete key press].</summary>
		protected virtual void OnLinkViewDeleteKeyPress()
		{
			LinkViewDeleteKeyPress?.Invoke();
		}

		/// <summary>Called when [link view escape key press].</summary>
		protected virtual void OnLinkViewEscapeKeyPress()
		{
			LinkViewEscapeKeyPress?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Called when [link element control mouse down].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnLinkElementControlMouseDown(object sender, MouseEventArgs e)
		{
			LinkElementControlMouseDown?.Invoke(sender, e);
		}

		/// <summary>Called when [link element control mouse up].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnLinkElementControlMouseUp(object sender, MouseEventArgs e)
		{
			LinkElementControlMouseUp?.Invoke(sender, e);
		}

		/// <summary>Called when [selected link element mouse move].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnSelectedLinkElementMouseMove(object sender, MouseEventArgs e)
		{
			SelectedLinkElementMouseMove?.Invoke(sender, e);
		}

		/// <summary>Called when [link element section mouse down].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnLinkElementSectionMouseDown(object sender, MouseEventArgs e)
		{
			LinkElementSectionMouseDown?.Invoke(sender, e);
		}

		/// <summary>Called when [link element section mouse up].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnLinkElementSectionMouseUp(object sender, MouseEventArgs e)
		{
			LinkElementSectionMouseUp?.Invoke(sender, e);
		}

		/// <summary>Called when [selected link element section mouse move].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnSelectedLinkElementSectionMouseMove(object sender, MouseEventArgs e)
		{
			SelectedLinkElementSectionMouseMove?.Invoke(sender, e);
		}

		/// <summary>Called when [link view scrolling started].</summary>
		protected virtual void OnLinkViewScrollingStarted()
		{
			LinkViewScrollStarted?.Invoke();
		}

		/// <summary>Called when [link view key pressed].</summary>
		/// <param name="e">The <see cref="LinkViewKeyPressedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
		{
			LinkViewKeyPressed?.Invoke(e);
		}

		/// <summary>Called when [link element selection started].</summary>
		/// <param name="e">The <see cref="LinkElementEventArgs"/> instance containing the event data.</param>
		protected virtual void OnLinkElementSelectionStarted(LinkElementEventArgs e)
		{
			LinkElementSelectionStarted?.Invoke(this, e);
		}

		/// <summary>Called when [fiber seciton selection started].</summary>
		/// <param name="e">The <see cref="FiberSectionSelectedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnFiberSecionSelectionStarted(FiberSectionSelectedEventArgs e)
		{
			FiberSectionSelectionStarted?.Invoke(this, e);
		}

		/// <summary>Called when [link element control before mouse down].</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnLinkElementControlBeforeMouseDown(object sender, MouseEventArgs e)
		{
			LinkElementControlBeforeMouseDown?.Invoke(sender, e);
		}

		#endregion
		#region Event Declaration

		/// <summary>
		/// Handles the BrowseKeyPressed event of the innerPanel control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		private void innerPanel_BrowseKeyPressed(object sender, KeyEventArgs e)
		{
			ProcessOnKeyPress(e.KeyData);
		}

		/// <summary>
		/// Handles the Resize event of the LinkCompositeView control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void LinkCompositeView_Resize(object sender, EventArgs e)
		{
			{
				// An empty link, a missing adaptee or a view without scrolling ignores resizes
				// entirely.
				if (visibleRange != null && linkViewSpecificAdaptee != null && !linkViewSpecificAdaptee.ElementsLinkedList.IsEmpty && this.ScrollingSupported)
				{
					// SetElements receives the selected index but may reset
					// visibleRange.SelectedIndex while rebuilding. The index is saved here and
					// restored afterwards so a resize keeps the selection.
					int actualSelectedIndex = visibleRange.SelectedIndex;
					if (targetMeasurement != null)
					{
						SetElements(targetMeasurement, visibleRange, visibleRange.SelectedIndex);
					}
					else if (targetMultiMeasurement != null)
					{
						SetElements(targetMultiMeasurement, visibleRange, visibleRange.SelectedIndex);
					}
					visibleRange.SelectedIndex = actualSelectedIndex;
					this.UpdateWidthDuringNoScrolling();
				}
			}
		}

		/// <summary>
		/// Handles the LinkScrollingCompleted event of the LinkCompositeView control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="LinkElementScrollEventArgs"/> instance containing the event data.</param>
		private void LinkScrollingCompleted(object sender, LinkElementScrollEventArgs e)
		{
			if (visibleRange != null && linkViewSpecificAdaptee != null)
			{
				this.RearrangeLinkElementPositionAfterLinkScroll(ScrollParameters.CurrentScrollDirection);
			}
		}

		/// <summary>
		/// Handles the VisibleRangeChanged event of the visibleRange control.
		/// </summary>
		/// <param name="visibleRange">The visible range.</param>
		private void visibleRange_VisibleRangeChanged(VisibleRange visibleRange)
		{
			SetFocusColorLinkView();
			// Detach the handler while the selection is applied. Otherwise scrolling and range
			// updates inside SetCurrentlySelectedType could raise this handler again, re-entering
			// it.
			UnRegisterVisibleChangedEvent();
			SetCurrentlySelectedType();
			RegisterVisibleChangedEvent();
		}

		/// <summary>
		/// Handles the MouseUp event of the picBoxLeftNavigator control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void picBoxLeftNavigator_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.UnRegisterVisibleChangedEvent();
				// StartIndex - 1 may be -1; LeftInvisibleLinkElementNavigate maps that to the
				// first element.
				int leftIndex = visibleRange.StartIndex - 1;
				if (visibleRange.StartIndex >= 0 && visibleRange.StartIndex < LinkElementControls.Count)
				{
					LinkElementControl startingControlInstance = LinkElementControls[visibleRange.StartIndex];
					if (startingControlInstance.Selected)
					{
						// A selected element is scrolled into view as soon as its left edge is cut
						// off. An unselected one may hang up to 4 pixels past the edge before it
						// counts as hidden. For example, Left = -3 moves on to the previous
						// element instead.
						if (startingControlInstance.Left < 0)
						{
							this.ScrollLinkElementIntoView(startingControlInstance);
						}
						else
						{
							LeftInvisibleLinkElementNavigate(leftIndex);
						}
					}
					else
					{
						if (startingControlInstance.Left + 4 < 0)
						{
							this.ScrollLinkElementIntoView(startingControlInstance);
						}
						else
						{
							LeftInvisibleLinkElementNavigate(leftIndex);
						}
					}
				}
				this.RegisterVisibleChangedEvent();
			}
		}

		/// <summary>
		/// Handles the MouseUp event of the picBoxRightNavigator control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void picBoxRightNavigator_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.UnRegisterVisibleChangedEvent();
				int rightIndex = visibleRange.EndIndex + 1;
				// EndIndex 0 is excluded, so a range ending on the first element ignores the right
				// arrow.
				if (visibleRange.EndIndex < LinkElementControls.Count && visibleRange.EndIndex > 0)
				{
					LinkElementControl endControlInstance = LinkElementControls[visibleRange.EndIndex];
					if (endControlInstance.Selected)
					{
						if (endControlInstance.Right > innerPanel.Right)
						{
							this.ScrollLinkElementIntoView(endControlInstance);
						}
						else
						{
							RightInvisibleLinkElementNavigate(rightIndex);
						}
					}
					else
					{
						// Same rule as the left arrow, with a 5 pixel tolerance on the right edge
						// for unselected elements.
						if (endControlInstance.Right - 5 > innerPanel.Right)
						{
							this.ScrollLinkElementIntoView(endControlInstance);
						}
						else
						{
							RightInvisibleLinkElementNavigate(rightIndex);
						}
					}
				}
				this.RegisterVisibleChangedEvent();
			}
		}

		/// <summary>
		/// Handles the LinkScrolling event of the LinkCompositeView control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="LinkElementScrollEventArgs"/> instance containing the event data.</param>
		private void LinkScrolling(object sender, LinkElementScrollEventArgs e)
		{
			if (visibleRange != null && linkViewSpecificAdaptee != null)
			{
				SetScrollDirection(e.MovementDelta);
				// A zero delta leaves the panel and range untouched.
				if (ScrollParameters.CurrentScrollDirection != Direction.None)
				{
					if (ScrollParameters.CurrentScrollDirection == Direction.Right)
					{
						if (visibleRange.StartIndex > 0)
						{
							OnLinkViewScrollingStarted();
						}
						else if (visibleRange.StartIndex == 0)
						{
							// At the start of the link, scrolling-started is raised only when the
							// first element is not aligned with the panel's left edge and the
							// offset test below holds.
							int startIndexLeft = LinkElementControls[0].Left;
							if (startIndexLeft != innerPanel.Left)
							{
								if (startIndexLeft + 68 > innerPanel.Left)
								{
									OnLinkViewScrollingStarted();
								}
							}
						}
					}
					else if (ScrollParameters.CurrentScrollDirection == Direction.Left)
					{
						if (visibleRange.EndIndex < (LinkElementControls.Count - 1))
						{
							OnLinkViewScrollingStarted();
						}
						else if (visibleRange.EndIndex == (LinkElementControls.Count - 1))
						{
							int endIndexLeft = LinkElementControls[LinkElementControls.Count - 1].Left;
							int endIndexRight = LinkElementControls[LinkElementControls.Count - 1].Right;
							IBaseElement baseElement = LinkElementControls[LinkElementControls.Count - 1].Elements != null ? LinkElementControls[LinkElementControls.Count - 1].Elements[0] : LinkElementControls[LinkElementControls.Count - 1].Element;
							if (endIndexRight != innerPanel.Right)
							{
								// The last sub-element of a group is tested with a 14 pixel
								// reduction on its right edge. Every other last element is
								// compared with its full right edge.
								if (baseElement.IsSubElement && baseElement.SubElementIndexInGroup == (baseElement.GroupElementSubLinkElementsCount - 1))
								{
									if (endIndexLeft + 68 > endIndexRight - 14)
									{
										OnLinkViewScrollingStarted();
									}
								}
								else
								{
									if (endIndexLeft + 68 >= endIndexRight)
									{
										OnLinkViewScrollingStarted();
									}
								}
							}
						}
					}

					// Listeners are told about scrolling before the panel actually moves. The
					// visible range is then recomputed with the change handler detached, so
					// scrolling alone never changes the selection.
					innerPanel.ScrollHorizontal(e.MovementDelta);
					UnRegisterVisibleChangedEvent();
					UpdateVisibleRange();
					this.DrawNavigators();
					// Passing null still sets selectionType to Element when a handler is attached;
					// listeners receive no element data.
					OnLinkedElementSelected(null);
					RegisterVisibleChangedEvent();
				}
			}
		}

		/// <summary>
		/// Handles the LinkedElementSelected event of the LinkElement control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="LinkElementEventArgs"/> instance containing the event data.</param>
		private void LinkElementSelected(object sender, LinkElementEventArgs e)
		{
			e.VisibleRange = visibleRange;
			LinkElementControl linkElement = (LinkElementControl)sender;
			if (linkElement.Elements != null)
			{
				this.LastSelectedLinkElementPosition = linkElement.Elements[0].Position.Value;
			}
			else
			{
				this.LastSelectedLinkElementPosition = linkElement.Element.Position.Value;
			}

			UpdateSelection(true);
			if (VisibleRangeUpdateByItself)
			{
				UnRegisterVisibleChangedEvent();
				if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl))
				{
					if (LinkElementControls.Count > 0 && visibleRange.SelectedIndex < LinkElementControls.Count)
					{
						LinkElementControl previouslySelectedLinkElement = null;
						if (visibleRange.SelectedIndex != -1)
						{
							previouslySelectedLinkElement = LinkElementControls[visibleRange.SelectedIndex];
						}
						if (previouslySelectedLinkElement != null)
						{
							// Selecting a different element unselects the old one, moves the index
							// and swaps the section colouring. Clicking the same element only
							// scrolls it into view.
							if (previouslySelectedLinkElement != linkElement)
							{
								previouslySelectedLinkElement.Selected = false;
								int elementIndex = LinkElementControls.IndexOf(linkElement);
								visibleRange.SelectedIndex = LinkElementControls.IndexOf(linkElement);
								if (ScrollingSupported)
								{
									this.ScrollLinkElementIntoView(linkElement);
								}
								UpdateSectionDesignBothDirection(visibleRange.PreviousSelectedIndex, false);
								UpdateSectionDesignBothDirection(elementIndex, true);
							}
							else if (ScrollingSupported)
							{
								this.ScrollLinkElementIntoView(linkElement);
							}
							OnLinkedElementSelected(e);
						}
					}
				}
				else if (visibleRange.CurrentlySelectionType == typeof(LinkElementSection) && LinkElementSections.Count > 0 && visibleRange.SelectedIndex < LinkElementSections.Count)
				{
					LinkElementSection previouslySelectedSection = LinkElementSections[visibleRange.SelectedIndex];
					if (previouslySelectedSection != null)
					{
						previouslySelectedSection.Selected = false;
						// Switching from a section to an element changes the selection type before
						// the event, so listeners see an element selection.
						visibleRange.SelectedIndex = LinkElementControls.IndexOf(linkElement);
						visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
						e.VisibleRange = visibleRange;
						OnLinkedElementSelected(e);
						if (ScrollingSupported)
						{
							this.ScrollLinkElementIntoView(linkElement);
						}
						UpdateSectionDesignBothDirection(visibleRange.PreviousSelectedIndex, false);
						UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, true);
					}
				}
			}
			else
			{
				// Without self-updating, every range event is removed and only the change handler
				// is restored. Selection-started is raised before selected, so the surrounding
				// view sees the start first.
				visibleRange.UnRegisterAllEvents();
				visibleRange.SelectedIndex = LinkElementControls.IndexOf(linkElement);
				RegisterVisibleChangedEvent();
				OnLinkElementSelectionStarted(e);
				e.VisibleRange = visibleRange;
				OnLinkedElementSelected(e);
			}
		}

		/// <summary>
		/// Updates the LinkElementView, state of the application.
		/// </summary>
		private void UpdateSelection(bool elementSelected)
		{
			// The two flags are always opposite; exactly one kind of selection is recorded.
			IsLinkElementAlreadySelectedDuringAcquisition = elementSelected;
			IsLinkElementSectionAlreadySelectedDuringAcquisition = !elementSelected;
		}

		/// <summary>
		/// Handles the FiberSectionSelected event of the section control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="FiberSectionSelectedEventArgs"/> instance containing the event data.</param>
		private void section_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
		{
			e.VisibleRange = visibleRange;
			UpdateSelection(false);
			if (e.CommonPreviousElements != null)
			{
				// Grouped sections remember the first element on their previous side, single ones
				// that element itself.
				this.LastSelectedLinkElementPosition = e.CommonPreviousElements[0].Position.Value;
			}
			else
			{
				this.LastSelectedLinkElementPosition = e.CommonPreviousElement.Position.Value;
			}

			LinkElementSection linkElementSection = (LinkElementSection)sender;
			if (VisibleRangeUpdateByItself)
			{
				UnRegisterVisibleChangedEvent();
				if (visibleRange.CurrentlySelectionType == typeof(LinkElementSection))
				{
					if (LinkElementSections.Count > 0 && visibleRange.SelectedIndex < LinkElementSections.Count)
					{
						LinkElementSection previouslySelectedSection = LinkElementSections[visibleRange.SelectedIndex];
						if (previouslySelectedSection != null)
						{
							if (previouslySelectedSection != linkElementSection)
							{
								previouslySelectedSection.Selected = false;
								visibleRange.SelectedIndex = LinkElementSections.IndexOf(linkElementSection);
								ScrollSection(linkElementSection);
							}
							else
							{
								ScrollIntoViewDefaultBehaviour(linkElementSection);
							}
							UpdateVisibleRange();
							this.DrawNavigators();
							OnFiberSectionSelected(e);
						}
					}
				}
				else if (visibleRange.CurrentlySelectionType == typeof(LinkElementControl) && LinkElementControls.Count > 0 && visibleRange.SelectedIndex < LinkElementControls.Count)
				{
					LinkElementControl previouslySelectedLinkElement = LinkElementControls[visibleRange.SelectedIndex];
					if (previouslySelectedLinkElement != null)
					{
						// Clear the colouring around the old element while its index is still the
						// selected one, then switch the type to section.
						UpdateSectionDesignBothDirection(visibleRange.SelectedIndex, false);
						previouslySelectedLinkElement.Selected = false;
						visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
						visibleRange.SelectedIndex = LinkElementSections.IndexOf(linkElementSection);
						ScrollSection(linkElementSection);
						UpdateVisibleRange();
						this.DrawNavigators();
						OnFiberSectionSelected(e);
					}
				}
				// Both branches end here, so sections around the previously selected element are
				// always cleared.
				UpdateSectionDesignBothDirection(visibleRange.PreviousSelectedIndex, false);
				RegisterVisibleChangedEvent();
			}
			else
			{
				// Same sequence as for elements: range events dropped, index set, change handler
				// restored, then started before selected.
				visibleRange.UnRegisterAllEvents();
				visibleRange.SelectedIndex = LinkElementSections.IndexOf(linkElementSection);
				RegisterVisibleChangedEvent();
				OnFiberSecionSelectionStarted(e);
				e.VisibleRange = visibleRange;
				OnFiberSectionSelected(e);
			}
		}

		/// <summary>
		/// Scrolls the section.
		/// </summary>
		/// <param name="currentlySelectedSection">The currently selected section.</param>
		private void ScrollSection(LinkElementSection currentlySelectedSection)
		{
			// Multi-measurement views with scrolling scroll by index; all others use the default
			// section behaviour.
			if (targetMultiMeasurement != null && ScrollingSupported)
			{
				this.ScrollSectionForMulti(visibleRange.SelectedIndex);
			}
			else
			{
				ScrollIntoViewDefaultBehaviour(currentlySelectedSection);
			}
		}

		/// <summary>
		/// Handles the LostFocus event of the LinkView control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void LinkView_LostFocus(object sender, EventArgs e)
		{
			for (Control parentControl = innerPanel.Parent; parentControl != null; parentControl = parentControl.Parent)
			{
				if (parentControl is LinkView)
				{
					(parentControl as LinkView).KillFocusColor();
					break;
				}
			}
		}

		/// <summary>
		/// Handles the GotFocus event of the LinkView control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void LinkView_GotFocus(object sender, EventArgs e)
		{
			for (Control parentControl = innerPanel.Parent; parentControl != null; parentControl = parentControl.Parent)
			{
				if (parentControl is LinkView)
				{
					(parentControl as LinkView).SetFocusColor();
					break;
				}
			}
		}

		/// <summary>
		/// Handles the LinkElementControlMouseUp event of the linkElement control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void linkElement_LinkElementControlMouseUp(object sender, MouseEventArgs e)
		{
			OnLinkElementControlMouseUp(sender, e);
		}

		/// <summary>
		/// Handles the LinkElementControlMouseDown event of the linkElement control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void linkElement_LinkElementControlMouseDown(object sender, MouseEventArgs e)
		{
			OnLinkElementControlMouseDown(sender, e);
		}

		/// <summary>
		/// Handles the SelectedLinkElementMouseMove event of the linkElement control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void linkElement_SelectedLinkElementMouseMove(object sender, MouseEventArgs e)
		{
			OnSelectedLinkElementMouseMove(sender, e);
		}

		/// <summary>
		/// Handles the SelectedLinkElementSectionMouseMove event of the section control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void section_SelectedLinkElementSectionMouseMove(object sender, MouseEventArgs e)
		{
			OnSelectedLinkElementSectionMouseMove(sender, e);
		}

		/// <summary>
		/// Handles the LinkElementSectionMouseUp section of the section control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void section_LinkElementSectionMouseUp(object sender, MouseEventArgs e)
		{
			OnLinkElementSectionMouseUp(sender, e);
		}

		/// <summary>
		/// Handles the LinkElementSectionMouseDown event of the section control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void section_LinkElementSectionMouseDown(object sender, MouseEventArgs e)
		{
			OnLinkElementSectionMouseDown(sender, e);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// components holds designer-created objects; it is null when the designer added none.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
