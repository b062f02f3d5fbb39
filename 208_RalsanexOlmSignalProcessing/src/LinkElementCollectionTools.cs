namespace Ralsanex.Olm.SignalProcessing
{
  #region Using Declarations

  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;

  using Ralsanex.Olm;
  using Ralsanex.Olm.LinkReports;
  using Ralsanex.Otdr;

  #endregion // Using Declarations


  /// <summary>
  /// Performs different operations relative to LinkElementCollections
  /// </summary>
  public class LinkElementCollectionTools
  {


    /// <summary>
    /// Stable in effect only through the tuple key. List.Sort is unstable, so elements with equal
    /// positions may reorder. The collection object is refilled in place rather than replaced, so
    /// references that holders keep stay valid.
    /// </summary>
    public static void SortLinkElementsByPosition(LinkElementCollection linkElementList)
    {
      List<KeyValuePair<double, int>> positionIndexList = new List<KeyValuePair<double, int>>(linkElementList.Count);

      for (int i = 0; i < linkElementList.Count; i++)
      {
        positionIndexList.Add(new KeyValuePair<double, int>(linkElementList[i].Position, i));
      }

      // Sorts (position, original index) pairs, then rebuilds the list from those indices.
      positionIndexList.Sort(SortKeyValues);

      LinkElementCollection linkElementListTemp = new LinkElementCollection();

      for (int i = 0; i < linkElementList.Count; i++)
      {
        linkElementListTemp.Add(linkElementList[positionIndexList[i].Value]);
      }

      linkElementList.Clear();

      for (int i = 0; i < linkElementListTemp.Count; i++)
      {
        linkElementList.Add(linkElementListTemp[i]);
      }
    }

    /// <summary>
    /// compares two KeyValuePairs and returns a value stating which one should come first
    /// </summary>
    /// <remarks>
    /// this method is used to sort a List of KeyValuePairs. KeyValuePairs with Key set to an event position
    /// and Value set to the index of the event.
    /// </remarks>
    /// <param name="obj1">key value pair one</param>
    /// <param name="obj2">key value pair 2</param>
    /// <returns>&lt; 0 if obj1 &lt; obj2, 0 if obj1 == obj2, > 0 if obj1 > obj2 </returns>
    private static int SortKeyValues(KeyValuePair<double, int> obj1, KeyValuePair<double, int> obj2)
    {
      return obj1.Key.CompareTo(obj2.Key);
    }

    /// <summary>
    /// Gets all the Hrds in the LinkElements.
    /// </summary>
    /// <remarks>
    /// returns HRDs from group and sub elements.
    /// Does not return duplicates.
    /// </remarks>
    /// <param name="linkElements">The Link Elements containing the Hrd</param>
    /// <returns>The list of hrds ordered by position</returns>
    public static HrdCollection GetAllHrd(LinkElementCollection linkElements)
    {
      return GetAllHrd(linkElements, false);
    }

    /// <summary>
    /// Gets all the Hrds in the LinkElements
    /// </summary>
    /// <remarks>
    /// returns HRDs from group and sub elements.
    /// Does not return duplicates.
    /// </remarks>
    /// <param name="linkElements">The Link Elements containing the Hrd</param>
    /// <param name="installedOnly">set to true if only installed Hrds are required</param>
    /// <returns>The list of hrds ordered by position</returns>
    public static HrdCollection GetAllHrd(LinkElementCollection linkElements, bool installedOnly)
    {
      HrdCollection hrds = new HrdCollection();

      hrds.AddRange(GetHrdEnumerator(linkElements));
      // Sorting happens before filtering, so the installed-only result also comes out ordered by
      // position.
      hrds.SortByPosition();

      if (installedOnly)
      {
        int i = 0;

        // The index advances only when nothing is removed, so consecutive absent Hrds are all
        // checked.
        while (i < hrds.Count)
        {
          Hrd hrd = hrds[i];

          if (!hrd.IsPresentOnLine)
          {
            hrds.RemoveAt(i);
          }
          else
          {
            i++;
          }
        }
      }

      return hrds;
    }

    /// <summary>
    /// Gets all the link elements containing a Hrd (including sub elements)
    /// </summary>
    /// <remarks>
    /// Returns all link elements containing a Hrd
    /// Does not return duplicates.
    /// </remarks>
    /// <param name="linkElements">initial collection</param>
    /// <returns>list of link element containing a Hrd</returns>
    public static LinkElementCollection GetAllElementWithHrd(LinkElementCollection linkElements)
    {
      return GetAllElementWithHrd(linkElements, null, false);
    }

    /// <summary>
    /// Gets all the link elements containing a Hrd (including sub elements)
    /// </summary>
    /// <remarks>
    /// Returns all link elements containing a Hrd
    /// Does not return duplicates.
    /// </remarks>
    /// <param name="linkElements">initial collection</param>
    /// <param name="hrdType">Filtering Hrd type set to null in case of non filtering</param>
    /// <param name="installedOnly">set to true in order to have only installed Hrds</param>
    /// <returns>list of link element containing a Hrd</returns>
    public static LinkElementCollection GetAllElementWithHrd(LinkElementCollection linkElements, Hrd hrdType, bool installedOnly)
    {
      LinkElementCollection elements = new LinkElementCollection();

      IEnumerable<LinkElement> enumerator = GetLinkElementEnumerator(linkElements);

      foreach (LinkElement linkElement in enumerator)
      {
        if (linkElement.Hrd != null)
        {
          bool typeIsCorrect = true;

          if (hrdType != null)
          {
            typeIsCorrect = linkElement.Hrd.IsSameType(hrdType);
          }

          if (typeIsCorrect)
          {
            if (installedOnly)
            {
              if (linkElement.Hrd.IsPresentOnLine)
              {
                elements.Add(linkElement);
              }
            }
            else
            {
              elements.Add(linkElement);
            }
          }
        }
      }

      SortLinkElementsByPosition(elements);

      return elements;
    }

    /// <summary>
    /// Gets all link elements in the LinkElementCollection
    /// </summary>
    /// <param name="linkElements">link element collection</param>
    /// <returns>enumerator</returns>
    public static IEnumerable<LinkElement> GetLinkElementEnumerator(LinkElementCollection linkElements)
    {
      // Breadth-first traversal. Nested branch collections are appended to the list being
      // iterated, so top-level elements come before their branches' elements. Each
      // MultiLinkElement is yielded before its branches.
      List<LinkElementCollection> linkElementCollectionList = new List<LinkElementCollection>();
      linkElementCollectionList.Add(linkElements);

      for (int collectionIndex = 0; collectionIndex < linkElementCollectionList.Count; collectionIndex++)
      {
        foreach (LinkElement linkElement in linkElementCollectionList[collectionIndex])
        {
          MultiLinkElement multiLink = linkElement as MultiLinkElement;

          if (multiLink != null)
          {
            // Appending while the outer for loop reads Count is intended. The foreach runs over
            // the collection, not the list, so no enumeration is modified.
            linkElementCollectionList.AddRange(multiLink.Links);
          }

          yield return linkElement;
        }
      }
    }


    /// <summary>
    /// Gets all Hrds in a LinkElementCollection
    /// </summary>
    /// <param name="linkElements">the link Elements to check</param>
    /// <returns>the list of Hrds found</returns>
    public static IEnumerable<Hrd> GetHrdEnumerator(LinkElementCollection linkElements)
    {
      foreach (LinkElement linkElement in GetLinkElementEnumerator(linkElements))
      {
        if (linkElement.Hrd != null)
        {
          yield return linkElement.Hrd;
        }
      }
    }

    /// <summary>
    /// Gets all link elements containing Hrds
    /// </summary>
    /// <param name="linkElements">the link Elements to check</param>
    /// <returns>the list of link elements found</returns>
    public static IEnumerable<LinkElement> GetHrdEnumeratorInLinkElements(LinkElementCollection linkElements)
    {
      foreach (LinkElement linkElement in GetLinkElementEnumerator(linkElements))
      {
        if (linkElement.Hrd != null)
        {
          yield return linkElement;
        }
      }
    }

    /// <summary>
    /// Gets the branch and the link element index associated to a given link element Id
    /// </summary>
    /// <remarks>
    /// This method is useful in order to get the parent collection of a given link element.
    /// </remarks>
    /// <param name="linkElementsToBrowse">The master collection to browse</param>
    /// <param name="linkElement">the link element to look for</param>
    /// <param name="branch">the branch that contains the link element</param>
    /// <param name="elementIndex">the link element index in the branch</param>
    public static void FindBranchAndIndex(LinkElementCollection linkElementsToBrowse, LinkElement linkElement, out LinkElementCollection branch, out int elementIndex)
    {
      // When the element is not found, branch stays null and the index stays 0, so callers must
      // test branch rather than the index.
      branch = null;
      elementIndex = 0;

      List<LinkElementCollection> linkElementCollectionList = new List<LinkElementCollection>();
      linkElementCollectionList.Add(linkElementsToBrowse);

      for (int collectionIndex = 0; collectionIndex < linkElementCollectionList.Count; collectionIndex++)
      {
        LinkElementCollection linkElementsForModification = linkElementCollectionList[collectionIndex];

        for (int i = 0; i < linkElementsForModification.Count; i++)
        {
          LinkElement linkEl = linkElementsForModification[i];

          //check if group contains link element
          if (linkEl == linkElement)
          {
            branch = linkElementsForModification;
            elementIndex = i;

            return;
          }

          MultiLinkElement multiLink = linkEl as MultiLinkElement;

          if (multiLink != null)
          {
            linkElementCollectionList.AddRange(multiLink.Links);
          }
        }
      }
    }

    internal static void InsertElementInCollection(BaseLinkElement element, LinkElementCollection linkElements)
    {
      LinkElement linkElement = element as LinkElement;

      if (linkElement == null)
      {
        throw new NotImplementedException("Insertion not implemented for SubLinkElement type.");
      }

      // Finds the first element strictly beyond the new position. An element at an equal position
      // goes after existing ones there.
      LinkElement nextElement = null;
      LinkElement preceedingElement = null;

      foreach (LinkElement currentLinkElement in linkElements)
      {
        if (currentLinkElement.Position > linkElement.Position)
        {
          nextElement = currentLinkElement;
          break;
        }

        preceedingElement = currentLinkElement;
      }

      // With no predecessor, the section is measured from position 0. For example, inserting at
      // 120 after an element at 80 gives a section length of 40.
      double prePos = 0;

      if (preceedingElement != null)
      {
        prePos = preceedingElement.Position;
      }

      if (nextElement == null)
      {
        linkElements.Add(linkElement);
      }
      else
      {
        linkElements.Insert(linkElements.IndexOf(nextElement), linkElement);
      }

      if (linkElement.PreviousFiberSection == null)
      {
        linkElement.PreviousFiberSection = new OlmFiberSection();
      }

      // Only the inserted element's section is set. The following element's PreviousFiberSection
      // keeps its old length.
      linkElement.PreviousFiberSection.Length = linkElement.Position - prePos;
    }

    /// <summary>
    /// Remove link element (sub link element not supported) from link element collection
    /// </summary>
    /// <param name="linkElements">link element collection</param>
    /// <param name="item">LinkElement to remove</param>
    public static void RemoveLinkElement(LinkElementCollection linkElements, LinkElement item)
    {
      List<LinkElementCollection> linkElementCollectionList = new List<LinkElementCollection>();
      linkElementCollectionList.Add(linkElements);

      for (int collectionIndex = 0; collectionIndex < linkElementCollectionList.Count; collectionIndex++)
      {
        LinkElementCollection linkElementsForModification = linkElementCollectionList[collectionIndex];

        foreach (LinkElement linkEl in linkElementCollectionList[collectionIndex])
        {
          //check if group contains link element
          if (linkEl == item)
          {
            // Returns straight after Remove, which stops the foreach over the modified collection
            // from going on.
            linkElementCollectionList[collectionIndex].Remove(linkEl);
            return;
          }

          MultiLinkElement multiLink = linkEl as MultiLinkElement;

          if (multiLink != null)
          {
            linkElementCollectionList.AddRange(multiLink.Links);
          }
        }
      }
    }

    /// <summary>
    /// removes all echos from a link element collection
    /// </summary>
    /// <param name="linkElements">collection to update</param>
    public static void ClearAllEchos(LinkElementCollection linkElements)
    {
      List<LinkElementCollection> linkElementCollectionList = new List<LinkElementCollection>();
      linkElementCollectionList.Add(linkElements);

      //loop on all collections
      for (int collectionIndex = 0; collectionIndex < linkElementCollectionList.Count; collectionIndex++)
      {
        LinkElementCollection linkElementsForModification = linkElementCollectionList[collectionIndex];
        int i = 0;

        //loop on all elements of the current collection
        while (i < linkElementCollectionList[collectionIndex].Count)
        {
          LinkElement linkEl = linkElementsForModification[i];

          MultiLinkElement multiLink = linkEl as MultiLinkElement;

          if (multiLink != null)
          {
            linkElementCollectionList.AddRange(multiLink.Links);
          }
          else if (linkEl.Hrd != null && linkEl.Hrd.PossibleEcho)
          {
            linkElementsForModification.RemoveAt(i);
            // Skips the increment because RemoveAt shifts the next element into slot i.
            continue;
          }

          i++;
        }
      }
    }

    /// <summary>
    /// Finds a corresponding link element inside a collection
    /// </summary>
    /// <remarks>
    /// Here a corresponding link element is an element with identical id.
    /// The method does not employ a position test.
    /// One may prefer to call FindCorrespondingLinkElement(LinkElement linkElementToFind, LinkElementCollection linkElements, bool comparePositions) 
    /// with comparePositions == true, if the position of potential corresponding element is important.
    /// </remarks>
    /// <param name="id">id of link element to look for</param>
    /// <param name="linkElements">the collection where the element should be found</param>
    /// <returns>the corresponding element. Null if not found</returns>
    public static LinkElement FindCorrespondingLinkElement(string id, LinkElementCollection linkElements)
    {
      // A throwaway probe that carries only the ID, since the position test is disabled below.
      LinkElement element = new LinkElement();
      element.ID = id;

      return FindCorrespondingLinkElement(element, linkElements, false);
    }

    /// <summary>
    /// Finds a corrsponding link element inside a collection
    /// </summary>
    /// <remarks>
    /// Here a corresponding link element is an element with identical id and
    /// having the same position (set comparePositions to true), or not (set
    /// comparePositions to false).
    /// </remarks>
    /// <param name="linkElementToFind">the linkElement to find the corresponding element</param>
    /// <param name="linkElements">the collection where the element element should be found</param>
    /// <param name="comparePositions">boolean setting if position is mandatory or not</param>
    /// <returns>the corresponding element. Null if not found</returns>
    public static LinkElement FindCorrespondingLinkElement(LinkElement linkElementToFind, LinkElementCollection linkElements, bool comparePositions)
    {
      LinkElement foundElement = null;

      List<LinkElementCollection> linkElementCollectionList = new List<LinkElementCollection>();
      linkElementCollectionList.Add(linkElements);

      for (int collectionIndex = 0; collectionIndex < linkElementCollectionList.Count; collectionIndex++)
      {
        LinkElementCollection linkElementsForModification = linkElementCollectionList[collectionIndex];

        for (int i = 0; i < linkElementCollectionList[collectionIndex].Count; i++)
        {
          LinkElement linkEl = linkElementsForModification[i];

          //check if multi link element contains link element
          MultiLinkElement multiLink = linkEl as MultiLinkElement;
          // Branches are queued before the ID test, so the search stays breadth-first, top level
          // first.
          if (multiLink != null)
          {
            linkElementCollectionList.AddRange(multiLink.Links);
          }

          // Throws if a stored element has a null ID.
          if (linkEl.ID.Equals(linkElementToFind.ID))
          {
            if (comparePositions)
            {
              // Fixed position window in the same units as Position. An ID match outside it does
              // not stop the search.
              double delta = 0.1;

              if (Math.Abs(linkEl.Position - linkElementToFind.Position) <= delta)
              {
                return linkEl;
              }
            }
            else
            {
              //element has the same id
              return linkEl;
            }
          }
        }
      }

      return foundElement;
    }

    /// <summary>
    /// looks for a corresponding LinkElement relative to position.
    /// </summary>
    /// <remarks>
    /// returns the closest corresponding LinkElement in a specified tolerance
    /// disregards any other attribute except position
    /// </remarks>
    /// <param name="linkElementToFind">the LinkElement we want to match</param>
    /// <param name="linkElements">the collection in which the corresponding LinkElement should be found</param>
    /// <param name="tolerance">timinig tolerance</param>
    /// <returns>the corresponding LinkElement or null if not found</returns>
    public static LinkElement FindCorrespondingLinkElement(LinkElement linkElementToFind, LinkElementCollection linkElements, double tolerance)
    {
      LinkElement foundElement = null;

      double match = Double.PositiveInfinity;

      foreach (LinkElement linkEl in GetLinkElementEnumerator(linkElements))
      {
        double delta = Math.Abs(linkEl.Position - linkElementToFind.Position);

        // Strict less-than keeps the first of equally close elements in traversal order.
        if (delta <= tolerance && delta < match)
        {
          foundElement = linkEl;
          match = delta;
        }
      }

      return foundElement;
    }

    /// <summary>
    /// looks for a corresponding LinkElement relative to position.
    /// </summary>
    /// <remarks>
    /// returns the closest corresponding LinkElement in a fix tolerance (0.1m)
    /// disregards any other attribute except position
    /// </remarks>
    /// <param name="linkElementToFind">the LinkElement we want to match</param>
    /// <param name="linkElements">the collection in which the corresponding LinkElement should be found</param>
    /// <returns>the corresponding LinkElement or null if not found</returns>
    public static LinkElement FindCorrespondingLinkElement(LinkElement linkElementToFind, LinkElementCollection linkElements)
    {
      const double tolerance = 0.1;

      LinkElement foundElement = FindCorrespondingLinkElement(linkElementToFind, linkElements, tolerance);

      return foundElement;
    }


    private static PhysicalEvent ConvertLinkElementToPhysicalEvent(LinkElement linkElement, double wavelength)
    {
      // A new Random per call. Calls close together can draw the same sequence.
      Random randomGenerator = new Random();

      // Measured event for this wavelength. When none exists, a synthetic event is built from the
      // element's highest loss and reflectance.
      OlmPhysicalEvent olmPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength, false);

      PhysicalEvent physicalEvent = new PhysicalEvent();

      bool hasActualOlmPhysicalEvent;

      if (olmPhysicalEvent == null)
      {
        olmPhysicalEvent = new OlmPhysicalEvent();
        olmPhysicalEvent.Wavelength = wavelength;
        physicalEvent.Position = linkElement.Position;
        physicalEvent.Loss = linkElement.HighestLoss;
        physicalEvent.Reflectance = linkElement.HighestReflectance;
        olmPhysicalEvent.PhysicalEvent = physicalEvent;
        hasActualOlmPhysicalEvent = false;
      }
      else
      {
        // Cloned so the Hrd adjustments below never change the stored measurement.
        physicalEvent = (PhysicalEvent)olmPhysicalEvent.PhysicalEvent.Clone();
        hasActualOlmPhysicalEvent = true;
      }

      physicalEvent.Comment = linkElement.ID;

      if (linkElement.Hrd != null)
      {
        //consider Off Reflectance
        if (Math.Abs(wavelength - linkElement.Hrd.ReflectiveWavelength) < 1e-9)
        {
          physicalEvent.Reflectance = Math.Max(linkElement.Hrd.NominalOnReflectance, physicalEvent.Reflectance);

          // the HRD is at a reflective wavelength. make sure the loss is between 25 and 40dB
          physicalEvent.Loss = Math.Max(25 + randomGenerator.NextDouble() * 15, physicalEvent.Loss);
        }
        else if (!hasActualOlmPhysicalEvent || Double.IsNaN(physicalEvent.Reflectance))
        {
          //only at non-reflective wavelengths hrds should get off reflectance

          double offReflectance = linkElement.Hrd.MaxOffReflectance - randomGenerator.NextDouble() * 20;
          physicalEvent.Reflectance = Double.IsNaN(physicalEvent.Reflectance) ? offReflectance : Math.Max(offReflectance, physicalEvent.Reflectance);
        }
      }

      return physicalEvent;
    }

    /// <summary>
    /// Converts a link elements collection to an list of physical event nodes
    /// </summary>
    /// <remarks>
    /// Converts a LinkElementsCollection to an list of physical event nodes
    /// </remarks>
    /// <param name="linkElements">the link Element collection to convert</param>
    /// <param name="wavelength">the active wavelength</param>
    /// <returns> the root node</returns>
    public static PhysicalEventNode ConvertLinkElementsToPhysicalEventNodes(LinkElementCollection linkElements, double wavelength)
    {
      PhysicalEventNode rootNode = AddLinkElementsNodes(linkElements, null, wavelength);

      return rootNode;
    }

    private static PhysicalEventNode AddLinkElementsNodes(LinkElementCollection linkElements, PhysicalEventNode parentNode, double wavelength)
    {
      PhysicalEventNode rootNode = null;

      PhysicalEventNode newPhysicalEventNode = null;
      // Each element links to the previous one. Branch chains hang off the MultiLink node, so it
      // gets one next node per branch plus one for the next sibling.
      PhysicalEventNode previousPhysicalEventNode = parentNode;

      for (int i = 0; i < linkElements.Count; i++)
      {
        LinkElement linkElement = linkElements[i];

        newPhysicalEventNode = new PhysicalEventNode();
        newPhysicalEventNode.PhysicalEvent = ConvertLinkElementToPhysicalEvent(linkElement, wavelength);
        newPhysicalEventNode.PreviousPhysicalEventNode = previousPhysicalEventNode;

        if (previousPhysicalEventNode != null)
        {
          previousPhysicalEventNode.NextPhysicalEventNodeList.Add(newPhysicalEventNode);
        }

        if (rootNode == null)
        {
          rootNode = newPhysicalEventNode;
        }

        MultiLinkElement multiLink = linkElements[i] as MultiLinkElement;
        if (multiLink != null)
        {
          foreach (LinkElementCollection lec in multiLink.Links)
          {
            AddLinkElementsNodes(lec, newPhysicalEventNode, wavelength);
          }
        }

        previousPhysicalEventNode = newPhysicalEventNode;
      }

      // Null for an empty collection.
      return rootNode;
    }

    /// <summary>
    /// Gets the splitter elements contained in the LinkElementCollection at the required stage level
    /// </summary>
    /// <param name="linkElements">the linkElementCollection</param>
    /// <param name="stageLevel">the stage level</param>
    public static LinkElementCollection GetSplitters(LinkElementCollection linkElements, int stageLevel)
    {
      List<KeyValuePair<int, LinkElementCollection>> linkElementCollectionList = new List<KeyValuePair<int, LinkElementCollection>>();
      // The root collection is stage 1, and each nested branch is its parent's stage plus one.
      linkElementCollectionList.Add(new KeyValuePair<int, LinkElementCollection>(1, linkElements));

      // Build list of collections according to stages
      for (int collectionIndex = 0; collectionIndex < linkElementCollectionList.Count; collectionIndex++)
      {
        LinkElementCollection currLinkElements = linkElementCollectionList[collectionIndex].Value;
        foreach (LinkElement linkEl in currLinkElements)
        {
          MultiLinkElement multiLink = linkEl as MultiLinkElement;

          if (multiLink != null)
          {
            foreach (LinkElementCollection lec in multiLink.Links)
            {
              linkElementCollectionList.Add(new KeyValuePair<int, LinkElementCollection>(linkElementCollectionList[collectionIndex].Key + 1, lec));
            }
          }
        }
      }

      LinkElementCollection splitters = new LinkElementCollection();

      // Extract from each collection those which are at the required stage 
      for (int collectionIndex = 0; collectionIndex < linkElementCollectionList.Count; collectionIndex++)
      {
        // Only splitters directly in a stage's collection count. A stage with no splitters
        // contributes nothing.
        if (linkElementCollectionList[collectionIndex].Key == stageLevel)
        {
          LinkElementCollection currLinkElements = linkElementCollectionList[collectionIndex].Value;
          foreach (LinkElement linkEl in currLinkElements)
          {
            if (linkEl.Type == LinkElementType.Splitter)
            {
              splitters.Add(linkEl);
            }
          }
        }
      }

      return splitters;
    }

    /// <summary>
    /// Clears all physical events and Hrd link reports from a LinkElementsCollection
    /// </summary>
    /// <remarks>Iterates the LinkElements and all nested SubLinkElements</remarks>
    /// <param name="linkElements">the LinkElements to clear</param>
    public static void ClearLinkElementsMeasurements(LinkElementCollection linkElements)
    {
      IEnumerable<LinkElement> enumerator = GetLinkElementEnumerator(linkElements);

      foreach (LinkElement linkElement in enumerator)
      {
        linkElement.PhysicalEvents.Clear();

        foreach (SubLinkElement subElement in linkElement.SubLinkElements)
        {
          subElement.PhysicalEvents.Clear();
        }

        if (linkElement.Hrd != null)
        {
          linkElement.Hrd.Loss = Double.NaN;
          linkElement.Hrd.TotalLoss = Double.NaN;
          linkElement.Hrd.InConflict = false;
          linkElement.Hrd.LinkReports.Clear();
        }
      }
    }

    /// <summary>
    /// Gets the rank of the BaseLinkElement in the LinkElementCollection
    /// </summary>
    /// <param name="linkElement">the BaseLinkElement</param>
    /// <param name="linkElements">the collection</param>
    /// <returns>the rank. -1 if not found</returns>
    internal static int GetBaseElementRank(BaseLinkElement linkElement, LinkElementCollection linkElements)
    {
      //link element is not suposed to be a group element
      if (BaseLinkElement.IsGroup(linkElement))
      {
        throw new ArgumentException("link element cannot be a group element");
      }

      int rank = 0;

      //loop on all link elements
      foreach (BaseLinkElement linkEl in linkElements.GetLinkElementsEnumerator())
      {
        //discard group elements
        if (!BaseLinkElement.IsGroup(linkEl))
        {
          //check if we found it
          if (linkElement == linkEl)
          {
            return rank;
          }
          else
          {
            rank++;
          }
        }
      }
      //link element not found in collection
      return -1;
    }

    /// <summary>
    /// Gets the virtual measurement of a group of elements
    /// </summary>
    /// <remarks>
    /// Creates a virtual multileg event from the first and last link element of a group.
    /// When the requested elements are not found, returns null.
    /// </remarks>
    /// <param name="groupStart">the first BaseLinkElement</param>
    /// <param name="groupEnd">the last BaseLinkElement</param>
    /// <returns>the virtual events the representing the group measurement. null if not possible to create the event group</returns>
    internal static OlmPhysicalEventCollection GetVirtualGroupMeasurement(BaseLinkElement groupStart, BaseLinkElement groupEnd)
    {
      //invalid input arguments
      if (groupStart == null || groupEnd == null)
      {
        return null;
      }

      OlmPhysicalEventCollection events = new OlmPhysicalEventCollection();

      //copy group start element physical events
      foreach (OlmPhysicalEvent physEvent in groupStart.PhysicalEvents)
      {
        // Matched by wavelength. If the end element lacks this wavelength, olmPhysicalEvent is
        // null and the CursorB copy throws.
        OlmPhysicalEvent olmPhysicalEvent = groupEnd.PhysicalEvents.FindByWavelength(physEvent.Wavelength);
        OlmPhysicalEvent newOlmPhysicalEvent1 = new OlmPhysicalEvent();

        events.Add(newOlmPhysicalEvent1);

        //copy cursor A
        newOlmPhysicalEvent1.PhysicalEvent = new Ralsanex.Otdr.PhysicalEvent();
        newOlmPhysicalEvent1.PhysicalEvent.CursorA = physEvent.PhysicalEvent.CursorA;
        newOlmPhysicalEvent1.PhysicalEvent.Position = physEvent.PhysicalEvent.Position;

        //copy cursor B from group end element
        newOlmPhysicalEvent1.PhysicalEvent.CursorB = olmPhysicalEvent.PhysicalEvent.CursorB;

        //calculate group loss by adding losses of first and last element
        MultiPulseEventAttribute prev = physEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
        MultiPulseEventAttribute next = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

        // Loss is recomputed only when both ends carry multi-pulse data. Otherwise the event has
        // only cursors and position.
        if (prev != null && next != null)
        {
          MultiPulseEventAttribute att = new MultiPulseEventAttribute();

          newOlmPhysicalEvent1.PhysicalEvent.Tag = att;

          att.PreviousRbs = prev.PreviousRbs;
          att.NextRbs = next.NextRbs;

          MultiPulseEventCharacterization.UpdateEventLoss(newOlmPhysicalEvent1, null);
        }
      }

      return events;
    }

    /// <summary>
    /// Gets the otdr connector link element
    /// </summary>
    /// <remarks>
    /// Assumes that otdr connector is the first element of the collection.
    /// Throws an exception if OTDR connector tag not found.
    /// </remarks>
    /// <param name="linkElements">The link element collection to search</param>
    /// <returns>the otdr connector. null if not found</returns>
    internal static LinkElementPair GetOtdrConnectorElement(LinkElementCollection linkElements)
    {
      LinkElementPair otdrConnectorElement;

      otdrConnectorElement = new LinkElementPair();

      // An empty collection returns an empty pair without the OTDR-launch check.
      if (linkElements.Count == 0)
      {
        return otdrConnectorElement;
      }

      otdrConnectorElement.GroupElement = linkElements[0];

      if (otdrConnectorElement.GroupElement.SubLinkElements.Count > 0)
      {
        otdrConnectorElement.LinkElement = otdrConnectorElement.GroupElement.SubLinkElements[0];
      }
      else
      {
        otdrConnectorElement.LinkElement = otdrConnectorElement.GroupElement;
      }

      // Every wavelength event of the connector must carry the OtdrLaunch flag. Any missing flag
      // throws instead of returning null.
      foreach (OlmPhysicalEvent physEvent in otdrConnectorElement.LinkElement.PhysicalEvents)
      {
        if ((physEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel)
        {
          throw new InvalidOperationException("The first element is not tagged as an OTDR connector.");
        }
      }

      return otdrConnectorElement;
    }

    /// <summary>
    /// Gets the link start element
    /// </summary>
    /// <param name="linkElements">The link element collection to search</param>
    /// <returns>the link start element. null if not found</returns>
    public static LinkElementPair GetLinkStartElement(LinkElementCollection linkElements)
    {
      return GetElementByStatus(linkElements, LinkElementStatus.LinkStart);
    }

    /// <summary>
    /// Gets the link end element
    /// </summary>
    /// <param name="linkElements">The link element collection to search</param>
    /// <returns>the link end element. null if not found</returns>
    internal static LinkElementPair GetLinkEndElement(LinkElementCollection linkElements)
    {
      return GetElementByStatus(linkElements, LinkElementStatus.LinkEnd);
    }

    internal static LinkElementPair GetLoopStartElement(LinkElementCollection linkElements)
    {
      return GetElementByStatus(linkElements, LinkElementStatus.LoopStart);
    }

    internal static LinkElementPair GetLoopEndElement(LinkElementCollection linkElements)
    {
      return GetElementByStatus(linkElements, LinkElementStatus.LoopEnd);
    }

    /// <summary>
    /// Gets the last element
    /// </summary>
    /// <remarks>
    /// Gets the last group element of the collection, together with the
    /// last element of this group it has sub link elements.
    /// </remarks>
    /// <param name="linkElements">The link element collection to search</param>
    /// <returns> Last element of element collection. null if not found</returns>
    internal static LinkElementPair GetLastElement(LinkElementCollection linkElements)
    {
      LinkElementPair lastLinkElement;
      lastLinkElement = new LinkElementPair();

      if (linkElements.Count > 0)
      {
        lastLinkElement.GroupElement = linkElements[linkElements.Count - 1];

        if (lastLinkElement.GroupElement.SubLinkElements.Count > 0)
        {
          lastLinkElement.LinkElement = lastLinkElement.GroupElement.SubLinkElements[lastLinkElement.GroupElement.SubLinkElements.Count - 1];
        }
        else
        {
          lastLinkElement.LinkElement = lastLinkElement.GroupElement;
        }
      }

      return lastLinkElement;
    }

    /// <summary>
    /// Gets the fiber end element
    /// </summary>
    /// <remarks>
    /// Gets the first element tagged fiber end starting from the end of the
    /// LinkElementCollection
    /// </remarks>
    /// <param name="linkElements">link element collection to search</param>
    /// <returns>the fiber end element. null if not found</returns>
    public static LinkElementPair GetFiberEndElement(LinkElementCollection linkElements)
    {
      LinkElementPair fiberEndElement;
      fiberEndElement = new LinkElementPair();

      if (linkElements.Count == 0)
      {
        return fiberEndElement;
      }

      for (int i = linkElements.Count - 1; i >= 0; i--)
      {
        LinkElement linkElement = linkElements[i];

        // Scans from the end. The first group found with the flag is taken, and a flagged sub
        // inside it refines LinkElement.
        if ((linkElement.Status & LinkElementStatus.Fiber) == LinkElementStatus.Fiber)
        {
          fiberEndElement.LinkElement = linkElement;
          fiberEndElement.GroupElement = linkElement;

          if (linkElement.SubLinkElements.Count > 0)
          {
            foreach (SubLinkElement subElement in linkElement.SubLinkElements)
            {
              if ((subElement.Status & LinkElementStatus.Fiber) == LinkElementStatus.Fiber)
              {
                fiberEndElement.LinkElement = subElement;
                break;
              }
            }
          }

          break;
        }
      }
      return fiberEndElement;
    }

    /// <summary>
    /// Checks if there is an element tagged as defined in the input parameter
    /// </summary>
    /// <param name="linkElements">link element collection to search</param>
    /// <param name="status">status to look for</param>
    /// <returns>first element with the searched status</returns>
    public static LinkElementPair GetElementByStatus(LinkElementCollection linkElements, LinkElementStatus status)
    {
      LinkElementPair linkElement;
      linkElement = new LinkElementPair();

      if (linkElements.Count == 0)
      {
        return linkElement;
      }

      LinkElement groupLinkElement = null;

      foreach (BaseLinkElement currlinkElement in linkElements.GetLinkElementsEnumerator())
      {
        if (BaseLinkElement.IsGroup(currlinkElement))
        {
          //save current group element
          groupLinkElement = currlinkElement as LinkElement;
        }
        else
        {
          // Any overlapping bit matches, so combined statuses also match. The group is taken from
          // the last group seen before the sub.
          if ((currlinkElement.Status & status) != 0)
          {
            linkElement.LinkElement = currlinkElement;

            if (BaseLinkElement.IsSub(currlinkElement))
            {
              linkElement.GroupElement = groupLinkElement;
            }
            else
            {
              linkElement.GroupElement = currlinkElement as LinkElement;
            }

            break;
          }
        }
      }

      return linkElement;
    }

    internal static LinkElementPair GetElementByEventStatus(LinkElementCollection linkElements, EventStatus status)
    {
      LinkElementPair linkElement;
      linkElement = new LinkElementPair();

      if (linkElements.Count == 0)
      {
        return linkElement;
      }

      LinkElement groupLinkElement = null;

      foreach (BaseLinkElement currlinkElement in linkElements.GetLinkElementsEnumerator())
      {
        if (BaseLinkElement.IsGroup(currlinkElement))
        {
          //save current group element
          groupLinkElement = currlinkElement as LinkElement;
        }
        else
        {
          foreach (OlmPhysicalEvent mpe in currlinkElement.PhysicalEvents)
          {
            if ((mpe.PhysicalEvent.Status & status) != 0)
            {
              linkElement.LinkElement = currlinkElement;

              if (BaseLinkElement.IsSub(currlinkElement))
              {
                linkElement.GroupElement = groupLinkElement;
              }
              else
              {
                linkElement.GroupElement = currlinkElement as LinkElement;
              }

              return linkElement;
            }
          }
        }
      }

      return linkElement;
    }

    /// <summary>
    /// Checks if there is an element with given the given type
    /// </summary>
    /// <param name="linkElements">link element collection to search</param>
    /// <param name="type">type of the element to look for</param>
    /// <returns>link element with the required type</returns>
    public static LinkElementPair GetElementByType(LinkElementCollection linkElements, LinkElementType type)
    {
      bool selectLastOccurrence = false;
      LinkElementPair linkElement = GetElementByType(linkElements, type, selectLastOccurrence);

      return linkElement;
    }

    /// <summary>
    /// Finds an element with a specified link element type
    /// </summary>
    /// <param name="linkElements">the input link element collection to look for</param>
    /// <param name="type">link element type</param>
    /// <param name="selectLastOccurrence">identify if last element with the given type should be selected</param>
    /// <returns>the element to be found. Null if not found</returns>
    public static LinkElementPair GetElementByType(LinkElementCollection linkElements, LinkElementType type, bool selectLastOccurrence)
    {
      LinkElementPair linkElement;
      linkElement = new LinkElementPair();

      if (linkElements.Count == 0)
      {
        return linkElement;
      }

      LinkElement groupLinkElement = null;

      foreach (BaseLinkElement currlinkElement in linkElements.GetLinkElementsEnumerator())
      {
        if (BaseLinkElement.IsGroup(currlinkElement))
        {
          //save current group element
          groupLinkElement = currlinkElement as LinkElement;
        }
        else
        {
          if (currlinkElement.Type == type)
          {
            linkElement.LinkElement = currlinkElement;

            if (BaseLinkElement.IsSub(currlinkElement))
            {
              linkElement.GroupElement = groupLinkElement;
            }
            else
            {
              linkElement.GroupElement = currlinkElement as LinkElement;
            }

            // With selectLastOccurrence the loop continues and later matches overwrite earlier
            // ones.
            if (!selectLastOccurrence)
            {
              return linkElement;
            }
          }
        }
      }

      return linkElement;
    }

    /// <summary>
    /// Gets an element with a specified unique ID
    /// </summary>
    /// <param name="linkElements">the input link element collection to look for</param>
    /// <param name="id">the element ID</param>
    /// <returns>the element to be found. Null if not found</returns>
    public static LinkElementPair GetElementById(LinkElementCollection linkElements, string id)
    {
      LinkElementPair linkElement;
      linkElement = new LinkElementPair();

      if (linkElements.Count == 0)
      {
        return linkElement;
      }

      for (int i = 0; i < linkElements.Count; i++)
      {
        LinkElement groupEl = linkElements[i];

        if (groupEl.SubLinkElements.Count > 0)
        {
          // Matching a group ID returns LinkElement as null. A plain element returns itself in
          // both slots.
          if (groupEl.ID.Equals(id))
          {
            linkElement.GroupElement = groupEl;
            linkElement.LinkElement = null;
            return linkElement;
          }

          // Look in sub linkElements
          for (int j = 0; j < groupEl.SubLinkElements.Count; j++)
          {
            SubLinkElement linkEl = groupEl.SubLinkElements[j];

            if (linkEl.ID.Equals(id))
            {
              linkElement.GroupElement = groupEl;
              linkElement.LinkElement = linkEl;
              return linkElement;
            }
          }
        }
        else if (groupEl.ID.Equals(id))
        {
          linkElement.GroupElement = groupEl;
          linkElement.LinkElement = groupEl;

          return linkElement;
        }
      }

      return linkElement;
    }

    internal static OlmPhysicalEventCollection ExtractOlmEventCollection(LinkElementCollection linkElements, double wavelength)
    {
      OlmPhysicalEventCollection events = new OlmPhysicalEventCollection();

      foreach (LinkElement element in linkElements)
      {
        // A missing wavelength may add a null entry, so positions still line up with linkElements.
        events.Add(element.PhysicalEvents.FindByWavelength(wavelength));
      }

      return events;
    }

    internal static OlmPhysicalEventCollection ConvertLinkElementCollectionToOlmEventCollection(LinkElementCollection linkElements,
      double launchOffset, double additionalPositionTolerance)
    {
      OlmPhysicalEventCollection events = new OlmPhysicalEventCollection();

      foreach (LinkElement element in linkElements)
      {
        events.Add(ConvertLinkElementToOlmEvent(element, launchOffset, additionalPositionTolerance));
      }

      return events;
    }

    private static OlmPhysicalEvent ConvertLinkElementToOlmEvent(LinkElement linkElement,
      double launchOffset, double additionalPositionTolerance)
    {
      OlmPhysicalEvent olmEvent = new OlmPhysicalEvent();
      OlmPhysicalEvent sharpestEvent = OlmAnalysis.GetSharpestOlmEvent(linkElement);
      // The length comes from the sharpest event. Cursors are shifted by the launch offset. For
      // example, position 100, length 2 and offset 5 give A 105 and B 107.
      double length = sharpestEvent.PhysicalEvent.Length;
      olmEvent.PositionTolerance = sharpestEvent.PositionTolerance + additionalPositionTolerance;

      olmEvent.PhysicalEvent = new PhysicalEvent();
      olmEvent.PhysicalEvent.Position = linkElement.Position;
      olmEvent.PhysicalEvent.CursorA = linkElement.Position + launchOffset;
      olmEvent.PhysicalEvent.CursorB = linkElement.Position + length + launchOffset;
      olmEvent.PhysicalEvent.Type = OlmAnalysis.ConvertLinkElementTypeToEventType(linkElement.Type);
      olmEvent.PhysicalEvent.Status = OlmAnalysis.ConvertLinkElementStatusToEventStatus(linkElement.Status);

      //look for worst (highest reflectance or loss) physical event
      OlmPhysicalEvent worstEvent = null;


      // The worst event prefers a defined loss over NaN, then a higher loss from non-derived
      // events. When all losses are NaN, it takes the highest reflectance. It stays null when the
      // element has no events, and the copy below then throws.
      foreach (OlmPhysicalEvent phEv in linkElement.PhysicalEvents)
      {
        if (worstEvent == null)
        {
          worstEvent = phEv;
        }
        else if ((Double.IsNaN(worstEvent.PhysicalEvent.Loss) && Double.IsNaN(phEv.PhysicalEvent.Loss) && (Double.IsNaN(worstEvent.PhysicalEvent.Reflectance) || phEv.PhysicalEvent.Reflectance > worstEvent.PhysicalEvent.Reflectance))
            ||
          ((Double.IsNaN(worstEvent.PhysicalEvent.Loss) && !Double.IsNaN(phEv.PhysicalEvent.Loss)) || (worstEvent.PhysicalEvent.Loss < phEv.PhysicalEvent.Loss) && (phEv.PhysicalEvent.Status & EventStatus.IsAutoGenerated) == 0))
        {
          worstEvent = phEv;
        }
      }

      //Copy properties from worst event
      olmEvent.Wavelength = worstEvent.Wavelength;
      olmEvent.PhysicalEvent.Loss = worstEvent.PhysicalEvent.Loss;
      olmEvent.PhysicalEvent.Reflectance = worstEvent.PhysicalEvent.Reflectance;
      // Overwrites the status converted from the element just above.
      olmEvent.PhysicalEvent.Status = worstEvent.PhysicalEvent.Status;
      olmEvent.PhysicalEvent.Tag = worstEvent.PhysicalEvent.Tag;

      return olmEvent;
    }

    internal static LinkElementCollection ConvertOlmEventCollectioToLinkElementCollection(OlmPhysicalEventCollection olmEvents)
    {
      LinkElementCollection linkEl = new LinkElementCollection();

      //loop on olm events
      foreach (OlmPhysicalEvent e in olmEvents)
      {
        //create a new link element from olm event
        LinkElement le = new LinkElement();

        // set it with the input physical event
        le.PhysicalEvents = new OlmPhysicalEventCollection();
        le.PhysicalEvents.Add(e);

        // set position
        le.Position = e.PhysicalEvent.Position;

        //set previous fiber section
        le.PreviousFiberSection = new OlmFiberSection();
        // Throws if an event has no PreviousFiberSection.
        le.PreviousFiberSection.Length = e.PreviousFiberSection.Length;

        //add to collection
        linkEl.Add(le);
      }

      return linkEl;
    }
    /// <summary>
    /// Identifies the link elements matching those of the measurement received as input argument.
    /// , using best match principle 
    /// </summary>
    /// <remarks>
    /// <p>This method can be used for fiber baseline checking or hrd detection.</p>
    /// <p>It is supposed that the main path Eol is matching the one of the measurement to check. </p>
    /// </remarks>
    /// <param name="elements">the elements in which matching elements are looked for</param>
    /// <param name="elementsToMatch">input olm measurement to match</param>
    public LinkElementCollection IdentifyMatchingElements(LinkElementCollection elements, LinkElementCollection elementsToMatch)
    {
      double additionalPositionTolerance;
      double launchOffset = OlmAnalysis.GetLaunchOffset(elementsToMatch, out additionalPositionTolerance);

      OlmPhysicalEventCollection olmEvents = ConvertLinkElementCollectionToOlmEventCollection(elementsToMatch, launchOffset, additionalPositionTolerance);

      MultiPulseEventMatching matching = new MultiPulseEventMatching();

      return matching.IdentifyMatchingElements(elements, olmEvents);
    }

    /// <summary>
    /// Flatens the Link element collection of a OlmMeasurement.
    /// </summary>
    /// <remarks>
    /// Every sub is associated the group to which he belongs to.
    /// </remarks>
    /// <param name="olmMeasurement">the olmMeasurement to flaten</param>
    /// <returns>the collection of flat Link element</returns>
    public static LinkElementCollection BuildFlatenedLinkElementCollection(OlmMeasurement olmMeasurement)
    {
      return BuildFlatenedLinkElementCollection(olmMeasurement, false);
    }

    /// <summary>
    /// Flatens the Link element collection of a OlmMeasurement.
    /// </summary>
    /// <remarks>
    /// Every sub is associated the group to which he belongs to.
    /// </remarks>
    /// <param name="olmMeasurement">the olmMeasurement to flaten</param>
    /// <param name="removeElementsWithoutPhysEvents">remove all physical events from link element collection if no olm physical events are present</param>
    /// <returns>the collection of flat Link element</returns>
    public static LinkElementCollection BuildFlatenedLinkElementCollection(OlmMeasurement olmMeasurement, bool removeElementsWithoutPhysEvents)
    {
      return BuildFlatenedLinkElementCollection(olmMeasurement, olmMeasurement.LinkElements, false, false, removeElementsWithoutPhysEvents);
    }

    /// <summary>
    /// Flatens the Link element collection of a OlmMeasurement.
    /// </summary>
    /// <remarks>
    /// It does not work with OLM Link which has sub which does not contains all groups
    /// Every sub is associated the group to which he belongs to.
    /// </remarks>
    /// <param name="olmMeasurement">the olmMeasurement to flaten</param>
    /// <param name="insertAdditionalElementForEachGroup">in order to card the previous group sub in the flatened collection</param>
    /// <param name="removeElementsWithoutPhysEvents">remove all physical events from link element collection if no olm physical events are present</param>
    /// <returns>the collection of flat Link element</returns>
    public static LinkElementCollection BuildFlatenedLinkElementCollection(OlmMeasurement olmMeasurement, bool insertAdditionalElementForEachGroup, bool removeElementsWithoutPhysEvents)
    {
      return BuildFlatenedLinkElementCollection(olmMeasurement, olmMeasurement.LinkElements, insertAdditionalElementForEachGroup, false, removeElementsWithoutPhysEvents);
    }


    /// <summary>
    /// Flatens the Link element collection of a OlmMeasurement.
    /// </summary>
    /// <remarks>
    /// It does not work with OLM Link which has sub which does not contains all groups
    /// Every sub is associated the group to which he belongs to.
    /// </remarks>
    /// <param name="olmMeasurement">the olmMeasurement to flaten</param>
    /// <param name="linkElements">collection to flatten</param>
    /// <param name="insertAdditionalElementForEachGroup">in order to card the previous group sub in the flatened collection</param>
    /// <param name="keepMacrobendSubs">in order to consider macrobend sub link elements as subs otherwise they are considered as groups</param>
    /// <param name="removeElementsWithoutPhysEvents">remove all physical events from link element collection if no olm physical events are present</param>
    /// <returns>the collection of flat Link element</returns>
    internal static LinkElementCollection BuildFlatenedLinkElementCollection(OlmMeasurement olmMeasurement, LinkElementCollection linkElements, bool insertAdditionalElementForEachGroup, bool keepMacrobendSubs, bool removeElementsWithoutPhysEvents)
    {
      LinkElementCollection flatenCollection = new LinkElementCollection();

      LinkElement groupEl = null;

      double previousStart = double.NaN;
      double previousEnd = double.NaN;

      foreach (BaseLinkElement linkEl in linkElements.GetLinkElementsEnumerator())
      {
        if (BaseLinkElement.IsGroup(linkEl))
        {
          groupEl = (LinkElement)linkEl;
        }

        // A non-short-circuit OR. It keeps every non-group element, and keeps groups as well when
        // insertAdditionalElementForEachGroup is set.
        if (BaseLinkElement.IsGroup(linkEl) == false | insertAdditionalElementForEachGroup)
        {
          bool isMacrobendWithoutPreviousSection = false;

          // Macrobend subs that CheckIfMacrobendWasInserted reports are dropped from the flat
          // list. Any link start or end flag they carry is reapplied to the nearest remaining
          // element after the loop.
          if (BaseLinkElement.IsSub(linkEl) && linkEl.Type == LinkElementType.Macrobend && keepMacrobendSubs == false)
          {
            isMacrobendWithoutPreviousSection = MacroBendAnalysis.CheckIfMacrobendWasInserted((SubLinkElement)linkEl, groupEl);
          }

          if (isMacrobendWithoutPreviousSection && ((linkEl.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) != 0))
          {
            //Keep link start and end
            if ((linkEl.Status & (LinkElementStatus.LinkStart)) != 0)
            {
              previousStart = linkEl.Position;
            }

            if ((linkEl.Status & (LinkElementStatus.LinkEnd)) != 0)
            {
              previousEnd = linkEl.Position;
            }
          }

          if (isMacrobendWithoutPreviousSection == false)
          {
            //Copy element
            LinkElement linkelementCopy = new LinkElement(linkEl);

            if (linkelementCopy.Type == LinkElementType.Macrobend && ((linkelementCopy.Status & LinkElementStatus.None) == 0))
            {
              // A macrobend without an OLM loss flag is reported as Unknown in the flat copy.
              linkelementCopy.Type = LinkElementType.Unknown;
            }

            if (insertAdditionalElementForEachGroup)
            {
              if (BaseLinkElement.IsGroup(linkEl))
              {
                linkelementCopy.Comment = "Group";
              }
              else if (BaseLinkElement.IsSub(linkEl))
              {
                linkelementCopy.Comment = "Sub";
              }
            }

            // update positoin tolerance
            OlmAnalysis.UpdatePositionTolerance(linkelementCopy, olmMeasurement);

            if (groupEl != null && BaseLinkElement.IsSub(linkEl))
            {
              if (linkEl.PreviousFiberSection == null)
              {
                int index = groupEl.SubLinkElements.IndexOf((SubLinkElement)linkEl);

                if (index > 0)
                {
                  SubLinkElement le = groupEl.SubLinkElements[index - 1];

                  // A sub without its own section, placed at the same position right after a
                  // macrobend sub, inherits that macrobend's sections. Indexes are paired, so the
                  // copy must have at least as many events as the macrobend.
                  if (le.Type == LinkElementType.Macrobend && le.Position == linkEl.Position)
                  {
                    linkelementCopy.PreviousFiberSection = le.PreviousFiberSection;

                    //update OLM event previous fiber section
                    for (int i = 0; i < le.PhysicalEvents.Count; i++)
                    {
                      linkelementCopy.PhysicalEvents[i].PreviousFiberSection = le.PhysicalEvents[i].PreviousFiberSection;
                      linkelementCopy.PhysicalEvents[i].PreviousFiberSectionShown = le.PhysicalEvents[i].PreviousFiberSectionShown;
                    }
                  }
                }
              }
            }

            flatenCollection.Add(linkelementCopy);
          }
        }
      }

      if (!double.IsNaN(previousStart))
      {
        // Can return null when the flat list has no non-group element. In that case the status
        // assignment throws.
        BaseLinkElement foundElement = GetNearestElement(flatenCollection, previousStart);
        foundElement.Status |= LinkElementStatus.LinkStart;
      }

      if (!double.IsNaN(previousEnd))
      {
        BaseLinkElement foundElement = GetNearestElement(flatenCollection, previousEnd);
        foundElement.Status |= LinkElementStatus.LinkEnd;
      }

      if (removeElementsWithoutPhysEvents)
      {
        // Iterates backward so RemoveAt does not shift indexes still to be visited.
        for (int i = flatenCollection.Count - 1; i >= 0; i--)
        {
          if (flatenCollection[i].PhysicalEvents == null || flatenCollection[i].PhysicalEvents.Count == 0)
          {
            flatenCollection.RemoveAt(i);
          }
        }
      }

      return flatenCollection;
    }

    /// <summary>
    /// Stops at the first distance increase, so the result is the nearest element only when
    /// positions are ascending. For example, with positions 10, 20, 30 and target 22, it stops at
    /// 30 and returns 20.
    /// </summary>
    private static BaseLinkElement GetNearestElement(LinkElementCollection linkElements, double position)
    {
      double lastDiff = Double.MaxValue;

      BaseLinkElement nearestElement = null;

      foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator())
      {
        if (BaseLinkElement.IsGroup(element))
        {
          continue;
        }

        double curDiff = Math.Abs(element.Position - position);

        if (curDiff >= lastDiff)
        {
          break;
        }

        lastDiff = curDiff;
        nearestElement = element;
      }

      return nearestElement;
    }

    internal static void UnhideLinkElement(BaseLinkElement linkElement, LinkElementCollection linkElements)
    {
      if (linkElement == null)
      {
        throw new ArgumentNullException("linkElement");
      }

      if (linkElements == null)
      {
        throw new ArgumentNullException("linkElements");
      }

      LinkElementPair linkElementPair = LinkElementPair.IdentifyElementInCollection(linkElement, linkElements);

      if (linkElementPair.LinkElement == null)
      {
        throw new ArgumentException("linkElement not found in collection.");
      }

      // The cast reaches Hidden through the base type.
      if (linkElementPair.GroupElement != null)
      {
        ((BaseLinkElement)linkElementPair.GroupElement).Hidden = false;
      }

      //sub link element may be N/A is link element is a group
      if (linkElementPair.LinkElement != null)
      {
        linkElementPair.LinkElement.Hidden = false;
      }

      //update OLM event and link element previous fiber sections 
      //based on link element hidden state
      UpdateHiddenSections(linkElements);
    }

    internal static void ClearPreviousFiberSectionShown(BaseLinkElement baseLinkElement)
    {
      baseLinkElement.PreviousFiberSectionShown = null;

      foreach (OlmPhysicalEvent olmEvent in baseLinkElement.PhysicalEvents)
      {
        olmEvent.PreviousFiberSectionShown = null;
      }
    }

    /// <summary>
    /// Walks the flattened enumeration in order and accumulates fiber sections across runs of
    /// hidden elements, so the first visible element after a run shows the summed section. Despite
    /// its name, wasVisible holds the previous element's Hidden flag.
    /// </summary>
    internal static void UpdateHiddenSections(LinkElementCollection linkElements)
    {
      //holds hidden section current values
      HiddenSection hiddenSection = new HiddenSection();
      // this boolean indicates that previous element was hidden
      bool wasVisible = false;
      LinkElement parentElement = null;
      int currSubCount = 0;

      //Iterate on all elements
      foreach (BaseLinkElement baseLinkElement in linkElements.GetLinkElementsEnumerator())
      {
        //link element has become visible: start over hidden section tracking
        if (!wasVisible)
        {
          // The previous element was visible, so any accumulated hidden run ends here. The
          // displayed section and the accumulator restart from this element.
          ClearPreviousFiberSectionShown(baseLinkElement);

          hiddenSection.Clear();
        }

        // update link element hidden state if parent is hidden
        if (BaseLinkElement.IsGroup(baseLinkElement))
        {
          parentElement = baseLinkElement as LinkElement;

          currSubCount = 0;
        }
        else
        {
          if (BaseLinkElement.IsSub(baseLinkElement))
          {
            // Counts hidden subs of the current group. When the count reaches the group's sub
            // count, the group itself is marked hidden below.
            if (baseLinkElement.Hidden)
              currSubCount++;
          }
          else
          {
            // A plain element ends any group context, so later subs cannot be attributed to a
            // stale parent.
            parentElement = null;

            currSubCount = 0;
          }

          //If link element is hidden, clear displayed section
          if (baseLinkElement.Hidden)
          {
            ClearPreviousFiberSectionShown(baseLinkElement);
          }

          //last link element was hidden or this link element is hidden
          if (baseLinkElement.Hidden || wasVisible)
          {
            // An element enters the accumulator when it is hidden, or when it is the first visible
            // element after a hidden one. That visible element closes the run and receives the
            // summed section as its shown section.
            bool includeSectionLoss = true;

            //sub link element second, third, .... element
            //Excludes loss count for element one because it has already been counted 
            //in previous link element loss.
            if (BaseLinkElement.IsSub(baseLinkElement) && parentElement.SubLinkElements[0] != baseLinkElement)
            {
              // Only the first sub of a group carries the section loss. Later subs add length but
              // no loss, because that loss is already counted in the preceding element.
              includeSectionLoss = false;
            }

            hiddenSection.Update(baseLinkElement, includeSectionLoss);
          }

          //Do this only if the element is nested in a group
          if (parentElement != null)
          {
            //If all sub elements are hidden, then the group element is hidden
            if (parentElement.SubLinkElements.Count == currSubCount)
            {
              // Hiding the group is a side effect of this pass. Its events' loss is added to the
              // hidden run with includeSectionLoss false.
              parentElement.Hidden = true;
              // Group loss is added to the run without section loss.
              hiddenSection.Update(parentElement, false);
            }

            //The group element is visible, the first sublink element is hidden:
            //the hidden section preceding the group element is shown
            if (parentElement != null && !((BaseLinkElement)parentElement).Hidden && parentElement.SubLinkElements[0].Hidden && BaseLinkElement.IsSub(baseLinkElement) && baseLinkElement.PreviousFiberSectionShown != null)
            {
              // A visible group whose first sub is hidden takes the accumulated shown section from
              // the sub, per wavelength, so the section is displayed before the group.
              parentElement.PreviousFiberSectionShown = baseLinkElement.PreviousFiberSectionShown;

              for (int i = 0; i < baseLinkElement.PhysicalEvents.Count; i++)
              {
                OlmPhysicalEvent olmEvent = parentElement.PhysicalEvents.FindByWavelength(baseLinkElement.PhysicalEvents[i].Wavelength);
                if (olmEvent != null)
                {
                  olmEvent.PreviousFiberSectionShown = baseLinkElement.PhysicalEvents[i].PreviousFiberSectionShown;
                }
              }
            }
          }

          //record this link element visibility state
          wasVisible = baseLinkElement.Hidden;
        }
      }
    }

    private class HiddenSection
    {
      internal HiddenSection()
      {
        this.olmFiberSection = null;
        this.fiberSections = new Collection<FiberSection>();
      }
      public OlmFiberSection olmFiberSection;
      public Collection<FiberSection> fiberSections;

      /// <summary>
      /// Accumulates one section for the element and one per physical-event index. Index i of
      /// fiberSections pairs with PhysicalEvents[i], so every element is assumed to list its
      /// wavelengths in the same order.
      /// </summary>
      internal void Update(BaseLinkElement baseLinkElement, bool includeSectionLoss)
      {
        bool isGroup = BaseLinkElement.IsGroup(baseLinkElement);

        if (!isGroup)
        {
          if (baseLinkElement.PreviousFiberSection != null)
          {
            if (olmFiberSection == null)
            {
              // The first section in a run is cloned, so later additions never change the
              // element's own PreviousFiberSection. Later sections add length and take the latest
              // comment.
              olmFiberSection = (OlmFiberSection)baseLinkElement.PreviousFiberSection.Clone();
            }
            else
            {
              olmFiberSection.Comment = baseLinkElement.PreviousFiberSection.Comment;
              olmFiberSection.Length += baseLinkElement.PreviousFiberSection.Length;
            }
          }

          if (!baseLinkElement.Hidden)
          {
            //update link element previous fiber section shown
            //as soon as hidden state != previous hidden state
            baseLinkElement.PreviousFiberSectionShown = olmFiberSection;
          }
        }

        bool isSub = BaseLinkElement.IsSub(baseLinkElement);

        //now move on OLM physical events
        for (int i = 0; i < baseLinkElement.PhysicalEvents.Count; i++)
        {
          OlmPhysicalEvent olmEvent = baseLinkElement.PhysicalEvents[i];
          FiberSection otdrSectionFromBase = olmEvent.PreviousFiberSection;
          FiberSection physicalEventFiberSectionVary = null;

          //no section in this collection at index i as a first olm physical
          //is found without a previous fiber section starting at index 0.
          if (fiberSections.Count <= i)
          {
            // A new slot is only created when the event has a section. If it has none, the index
            // stays empty and later events at that index start a new slot.
            if (otdrSectionFromBase != null)
            {
              physicalEventFiberSectionVary = (FiberSection)otdrSectionFromBase.Clone();

              if (includeSectionLoss == false)
              {
                physicalEventFiberSectionVary.Loss = 0;
              }

              fiberSections.Add(physicalEventFiberSectionVary);
            }
          }
          else
          {
            physicalEventFiberSectionVary = fiberSections[i];

            if (!isGroup && otdrSectionFromBase != null)
            {
              physicalEventFiberSectionVary.Comment = otdrSectionFromBase.Comment;
              physicalEventFiberSectionVary.CursorB = otdrSectionFromBase.CursorB;
              physicalEventFiberSectionVary.Length += otdrSectionFromBase.Length;

              if (includeSectionLoss)
              {
                physicalEventFiberSectionVary.Loss += otdrSectionFromBase.Loss;
              }
            }
          }

          if (baseLinkElement.Hidden)
          {
            if (!isSub)
            {
              //add loss if base element is a link element
              if (physicalEventFiberSectionVary != null)
              {
                // The loss of a hidden non-sub element is folded into the section. For example, a
                // section loss of 0.3 dB plus a hidden event loss of 0.5 dB shows 0.8 dB on the
                // next visible element.
                physicalEventFiberSectionVary.Loss += baseLinkElement.PhysicalEvents[i].PhysicalEvent.Loss;
              }
            }
          }
          else
          {
            //BaseLinkelement is visible 
            //Set the previous fiber section to the current hidden sectioon
            olmEvent.PreviousFiberSectionShown = physicalEventFiberSectionVary;
          }

        }
      }

      internal void Clear()
      {
        olmFiberSection = null;
        fiberSections.Clear();
      }
    }

    /// <summary>
    /// Adds to the HrdCollection all the HrdTypeVariety holded by LinkElements
    /// </summary>
    /// <param name="linkElements">the link Element collection</param>
    /// <returns>the hrd collection with all HRD type variety</returns>
    public static HrdCollection GetInstalledHrdTypeVariety(LinkElementCollection linkElements)
    {
      return GetInstalledHrdTypeVariety(linkElements, false);
    }

    /// <summary>
    /// Adds to the HrdCollection all the HrdTypeVariety holded by LinkElements
    /// </summary>
    /// <param name="linkElements">the link Element collection</param>
    /// <param name="installedOnly">set to true is Hrd Type should be present in line</param>
    /// <returns>the hrd collection with all HRD type variety</returns>
    public static HrdCollection GetInstalledHrdTypeVariety(LinkElementCollection linkElements, bool installedOnly)
    {
      HrdCollection hrds = LinkElementCollectionTools.GetAllHrd(linkElements);
      hrds = hrds.GetHrdTypeVariety(installedOnly);

      return hrds;
    }

    /// <summary>
    /// Gets all the link elements to detect
    /// </summary>
    /// <remarks>
    /// Returns all link elements containing a Hrd
    /// Does not return duplicates.
    /// </remarks>
    /// <param name="linkElements">initial set to search</param>
    /// <returns>all link elements to detect</returns>
    public static LinkElementCollection GetHrdToDetect(LinkElementCollection linkElements)
    {
      // Sorted by position, so the first Hrd to detect is the nearest one.
      LinkElementCollection elements = GetAllElementWithHrd(linkElements);

      LinkElementCollection result = new LinkElementCollection();

      foreach (LinkElement le in elements)
      {
        if (le.Hrd.IsToDetect)
        {
          result.Add(le);
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the reference Hrd type in the expected elements
    /// </summary>
    /// <remarks>
    /// The first Hrd type to detect is returned 
    /// </remarks>
    /// <param name="expectedElements">the expected link element</param>
    /// <param name="selectDefaultIfNotFound">if not found, return the default Hrd</param>
    /// <returns>reference hrd type</returns>
    public static Hrd GetHrdTypeToDetect(LinkElementCollection expectedElements, bool selectDefaultIfNotFound)
    {
      Hrd hrdRef = null;

      LinkElementCollection possibleElements = GetHrdToDetect(expectedElements);

      if (possibleElements.Count > 0)
      {
        // Cloned so that setting Removed never changes the expected element's Hrd.
        hrdRef = (Hrd)possibleElements[0].Hrd.Clone();

        hrdRef.Status = HrdStatus.Removed;
      }
      else if (selectDefaultIfNotFound)
      {
        hrdRef = new Hrd();
        // Fallback reference Hrd, with reflectances in dB and the reflective wavelength in meters.
        hrdRef.NominalOnReflectance = -0.5;
        hrdRef.MaxOffReflectance = -30;
        hrdRef.ReflectiveWavelength = 1650e-9;

        hrdRef.Status = HrdStatus.Removed;
      }

      return hrdRef;
    }

    /// <summary>
    /// Gets all LinkelementsContaining a list of IDs
    /// </summary>
    /// <remarks>
    /// Retrieves linKElements assigned to their IDs
    /// </remarks>
    /// <param name="IDs">the IDs to look for</param>
    /// <param name="linkElements">the collection in which search should be done</param>
    /// <returns></returns>
    public static LinkElementCollection GetAllLinkElementsAssociatedWithIdList(List<string> IDs, LinkElementCollection linkElements)
    {
      LinkElementCollection linkWithId = new LinkElementCollection();
      foreach (string id in IDs)
      {
        for (int i = 0; i < linkElements.Count; i++)
        {
          LinkElement el = linkElements[i];
          List<string> allId = el.GetAllAssociatedIds();
          foreach (string al in allId)
          {
            if (id == al)
            {
              // An element matching several listed IDs is added once. The order follows the IDs
              // list, then collection order.
              if (!linkWithId.Contains(el))
              {
                linkWithId.Add(el);
              }
              break;
            }
          }
        }
      }

      return linkWithId;
    }

    /// <summary>
    /// Suppresses the OTDR connector fail and warning Tags from the first element
    /// of the LinkElementCollection
    /// </summary>
    /// <param name="linkElements">the LinkElementCollection</param>
    public static void SuppressOtdrConnectorFail(LinkElementCollection linkElements)
    {
      LinkElementPair otdrConnectorElement = LinkElementCollectionTools.GetOtdrConnectorElement(linkElements);

      if (otdrConnectorElement.LinkElement != null)
      {
        otdrConnectorElement.LinkElement.Status &= ~LinkElementStatus.None;
      }

      // Group status flags are cleared on subs too. Reports are stripped only from the selected
      // LinkElement.
      if (otdrConnectorElement.IsGroup)
      {
        foreach (SubLinkElement subElement in otdrConnectorElement.GroupElement.SubLinkElements)
        {
          subElement.Status &= ~LinkElementStatus.None;
        }
      }

      if (otdrConnectorElement.LinkElement != null)
      {
        RemoveOtdrConnectorLinkReports(otdrConnectorElement.LinkElement.LinkReports);
      }
    }

    private static void RemoveOtdrConnectorLinkReports(LinkReportCollection linkReportCollection)
    {
      // Rebuilt from a clone so that removal does not modify the collection being enumerated, and
      // order is kept.
      LinkReportCollection clone = (LinkReportCollection)linkReportCollection.Clone();

      linkReportCollection.Clear();

      foreach (LinkReport report in clone)
      {
        if (!IsOtdrConnectorLinkReport(report))
        {
          linkReportCollection.Add(report);
        }
      }
    }

    private static bool IsOtdrConnectorLinkReport(LinkReport report)
    {
      return (report is OtdrConnectorFailLinkReport || report is OtdrConnectorWarningLinkReport || report is OtdrConnectorLossFailLinkReport || report is OtdrConnectorLossWarningLinkReport);
    }

  }
}
