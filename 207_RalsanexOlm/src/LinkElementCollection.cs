using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Flattens its items into one "items" array on serialization and rebuilds from it; elements
    /// that are MultiLinkElement carry nested collections, so the model forms a tree of paths.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.CollectionDataContract(Name = "OlmLinkElementCollection")]
    public class LinkElementCollection : Collection<LinkElement>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// Holds the array read by the serialization constructor until OnDeserialized adds it; it
        /// is not serialized itself and is null whenever the collection is live.
        /// </summary>
        [NonSerialized]
        LinkElement[] loadedItems;

        /// <summary>
        /// 	Initializes a new instance of the <see cref="LinkElementCollection" /> class.
        /// </summary>
        public LinkElementCollection()
        {
        } 

        /// <summary>
        /// 	Initializes a new instance of the <see cref="LinkElementCollection" /> class.
        /// </summary>
        /// <param name="list">The list from which the elements are copied.</param>
        public LinkElementCollection(IList<LinkElement> list)
            : base(list)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="LinkElementCollection"/> class.
        /// </summary>
        /// <param name="info">The object to populate with data.</param>
        /// <param name="context">
        /// 	The destination (see <see cref="StreamingContext" />) for this serialization.
        /// </param>
        [System.CLSCompliant(false)]
        protected LinkElementCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            // Items are only staged here, because the contained elements may not be fully
            // deserialized yet when this constructor runs.
            this.loadedItems = (LinkElement[])info.GetValue("items", typeof(LinkElement[]));
        }

        /// <summary>
        ///     Implements the <b>BinaryFormatter</b>.
        /// </summary>
        /// <param name="sender">
        ///     The object that initiated the callback. The
        ///     functionality for this parameter is not currently
        ///     implemented.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            OnDeserialized(new System.Runtime.Serialization.StreamingContext());
        }

        /// <summary>
        /// Implements the <b>DataContractSerializer</b> serialization.
        /// </summary>
        /// <param name="context">
        ///     The destination (see <see cref="StreamingContext"/>) for this
        ///     serialization.
        /// </param>
        [System.Runtime.Serialization.OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Null once items have been added, so a second callback (both the BinaryFormatter and
            // the DataContract hooks can fire) adds nothing twice.
            if (this.loadedItems != null)
            {
                foreach (var i in this.loadedItems)
                {
                    Add(i);
                }
                this.loadedItems = null;
            }
        }

        /// <summary>
        ///     Populates a <see cref="SerializationInfo" /> with the data needed to serialize
        ///     the target object.
        /// </summary>
        /// <param name="info">The object to populate with data.</param>
        /// <param name="context">
        /// 	The destination (see <see cref="StreamingContext" />) for this serialization.
        /// </param>
        [System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            // Copies into a plain array so the stored value does not depend on this collection
            // type; the constructor reads it back under the same "items" key.
            var linkElements = new LinkElement[this.Count];
            this.CopyTo(linkElements, 0);
            info.AddValue("items", linkElements);
        }

        /// <summary>
        /// 	Gets an enumerator for <see cref="LinkElement" /> and for
        /// 	<see cref="SubLinkElement" />.
        /// </summary>
        /// <returns>An enumerator for <see cref="LinkElement" /> and for
        /// 	<see cref="SubLinkElement" />.</returns>
        public IEnumerable<BaseLinkElement> GetLinkElementsEnumerator()
        {
            return GetLinkElementsEnumerator(true);
        }

        /// <summary>
        /// 	Gets an enumerator for <see cref="LinkElement" />, and enumerators for
        /// 	<see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is <c>false</c>
        /// 	or just for <see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is
        /// 	<c>true</c>.
        /// </summary>
        /// <param name="includeGroup">if set to <c>true</c> , then it includes both, the
        /// 	<see cref="LinkElement" /> elements and the <see cref="SubLinkElement" />
        /// 	elements.</param>
        /// <returns>An enumerator for <see cref="LinkElement" />, and enumerators for
        /// 	<see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is <c>false</c>
        /// 	or just for <see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is
        /// 	<c>true</c>.</returns>
        public IEnumerable<BaseLinkElement> GetLinkElementsEnumerator(bool includeGroup)
        {
            return GetLinkElementsEnumerator(includeGroup, true);
        }

        /// <summary>
        /// 	Gets an enumerator for <see cref="LinkElement" />, and enumerators for
        /// 	<see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is <c>false</c>
        /// 	or just for <see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is
        /// 	<c>true</c>.
        /// </summary>
        /// <param name="includeGroup">if set to <c>true</c> , then it includes both, the
        /// 	<see cref="LinkElement" /> elements and the <see cref="SubLinkElement" />
        /// 	elements.</param>
        /// <param name="includeSubElements">if set to <c>true</c>, then it includes the 
        /// <see cref="SubLinkElement"/> elements in the enumaration; <c>false</c> otherwise.
        /// </param>
        /// <returns>An enumerator for <see cref="LinkElement" />, and enumerators for
        /// 	<see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is <c>false</c>
        /// 	or just for <see cref="SubLinkElement" /> if <paramref name="includeGroup" /> is
        /// 	<c>true</c>.</returns>
        public IEnumerable<BaseLinkElement> GetLinkElementsEnumerator(bool includeGroup, bool includeSubElements)
        {
            // Depth-first order: each element, then its sub-elements, then every branch of a
            // MultiLinkElement before moving on to the next element.
            foreach (var lme in this)
            {
                // With includeGroup false an element that has sub-elements is skipped, so only its
                // sub-elements stand for it.
                if (includeGroup || lme.SubLinkElements.Count == 0)
                    yield return lme;

                if (includeSubElements)
                {
                    foreach (var sme in lme.SubLinkElements)
                        yield return sme;
                }

                if (lme is MultiLinkElement ml)
                {
                    // Recurses with the same flags, so nested branches are filtered exactly like
                    // the top level.
                    foreach (var lc in ml.Links)
                        foreach (var i in lc.GetLinkElementsEnumerator(includeGroup, includeSubElements))
                            yield return i;
                }
            }
        }

        /// <summary>
        /// 	Determines whether this instance is using two by n splitter ; otherwise <c>false</c>.
        /// </summary>
        public bool IsTwoByNSplitter
        {
            get
            {
                // Elements with sub-elements are judged only by their sub-elements; their own
                // TwoByNSplitter flag is not consulted.
                for (var linkIndex = this.Count - 1; linkIndex >= 0; linkIndex--)
                {
                    var linkElement = this[linkIndex];
                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        for (var sleIndex = linkElement.SubLinkElements.Count - 1; sleIndex >= 0; sleIndex--)
                        {
                            var subLinkElement = linkElement.SubLinkElements[sleIndex];
                            if (subLinkElement.TwoByNSplitter)
                                return true;
                        }
                    }
                    else
                    {
                        if (linkElement.TwoByNSplitter)
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 	Determines whether this instance is using a unbalanced splitter ; otherwise <c>false</c>.
        /// </summary>
        public bool IsUnbalancedSplitter
        {
            get
            {
                for (var linkIndex = this.Count - 1; linkIndex >= 0; linkIndex--)
                {
                    var linkElement = this[linkIndex];
                    // Unlike IsTwoByNSplitter, the element's own type is checked even when it has
                    // sub-elements.
                    if (linkElement.Type == LinkElementType.UnbalancedSplitter)
                        return true;

                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        for (var sleIndex = linkElement.SubLinkElements.Count - 1; sleIndex >= 0; sleIndex--)
                        {
                            var subLinkElement = linkElement.SubLinkElements[sleIndex];
                            if (subLinkElement.Type == LinkElementType.UnbalancedSplitter)
                                return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 	Determines whether this instance is using two by n splitter before the last element on link; otherwise <c>false</c>.
        /// </summary>
        public bool IsTwoByNSplitterBeforeLastElementOnLink
        {
            get
            {
                for (var linkIndex = this.Count - 1; linkIndex >= 0; linkIndex--)
                {
                    var linkElement = this[linkIndex];
                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        for (var sleIndex = linkElement.SubLinkElements.Count - 1; sleIndex >= 0; sleIndex--)
                        {
                            var subLinkElement = linkElement.SubLinkElements[sleIndex];
                            // A splitter flagged LinkEnd does not count; only one found earlier on
                            // the path does.
                            if ((subLinkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd &&
                                subLinkElement.TwoByNSplitter)
                                return true;
                        }
                    }
                    else
                    {
                        if ((linkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd &&
                            linkElement.TwoByNSplitter)
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 	Gets an enumerator for <see cref="LinkElementCollection.HrdOpticalPath" />.
        /// </summary>
        /// <returns>
        /// 	An enumerator for <see cref="LinkElementCollection.HrdOpticalPath" />.
        /// </returns>
        public IEnumerable<HrdOpticalPath> GetHrdOpticalPathEnumerator()
        {
            // Walks every root-to-leaf path without recursion; fullPath is the current path from
            // the origin and pendingPaths a stack of branches still to visit.
            List<LinkElement> fullPath = new List<LinkElement>();
            // A null entry marks the point where all branches of a MultiLinkElement were pushed;
            // reaching it means those branches are done and the walk resumes the parent path.
            List<LinkElementCollection> pendingPaths = new List<LinkElementCollection>();

            // For each MultiLinkElement entered, how many elements of the parent path were still
            // left to unwind when the walk branched.
            Stack<int> pendingPathsResumedByMultilinkStack = new Stack<int>();
            int numOfPendingPathsResumedByMultilink;
            pendingPaths.Add(this);

            while (pendingPaths.Count > 0)
            {
                int pathIndex = pendingPaths.Count - 1;
                // Popping the marker also drops the MultiLinkElement itself from fullPath, since
                // it was left there while its branches ran.
                if (pendingPaths[pathIndex] == null)
                {
                    fullPath.RemoveAt(fullPath.Count - 1);

                    // Number of Links pending to be Resumed
                    numOfPendingPathsResumedByMultilink = pendingPathsResumedByMultilinkStack.Pop();
                }
                else
                {
                    // Number of Links pending to be Resumed
                    numOfPendingPathsResumedByMultilink = pendingPaths[pathIndex].Count;
                    // A branch's elements are appended after the shared prefix, so each yielded
                    // path starts at the origin.
                    fullPath.AddRange(pendingPaths[pathIndex]);
                }

                pendingPaths.RemoveAt(pathIndex);

                // Unwinds the just-added elements from the tail, yielding a path for each HRD
                // found, so paths to deeper elements come first.
                while (numOfPendingPathsResumedByMultilink > 0)
                {
                    int fpIndex = fullPath.Count - 1;
                    MultiLinkElement ml = fullPath[fpIndex] as MultiLinkElement;
                    if (ml != null)
                    {
                        // The marker goes below the branches so it is popped only after all of
                        // them; the MultiLinkElement stays at the tail of fullPath meanwhile.
                        pendingPaths.Add(null);
                        pendingPaths.AddRange(ml.Links);

                        // Minus one because the MultiLinkElement is removed when the marker is
                        // popped, not by this loop; e.g. 3 elements left with the last a
                        // MultiLinkElement pushes 2.
                        pendingPathsResumedByMultilinkStack.Push(numOfPendingPathsResumedByMultilink - 1);
                        numOfPendingPathsResumedByMultilink = 0;
                        break;
                    }

                    // One path is yielded per sub-element with an HRD, each ending at the same
                    // element; HrdOpticalPath.Hrd always picks the first such sub-element.
                    foreach (var subLinkElement in fullPath[fpIndex].SubLinkElements)
                    {
                        if (subLinkElement.Hrd == null)
                            continue;

                        yield return new HrdOpticalPath(fullPath.ToArray());
                    }

                    if (fullPath[fpIndex].Hrd != null)
                    {
                        yield return new HrdOpticalPath(fullPath.ToArray());
                    }


                    fullPath.RemoveAt(fpIndex);
                    numOfPendingPathsResumedByMultilink--;
                }
            }
        }

        /// <summary>
        /// 	Gets the correct HRD in the case if it is more than one.
        /// </summary>
        public HrdOpticalPath FirstMostValuableHrd
        {
            get
            {
				HrdOpticalPath hrdOpticalPath = null;
		        // Returns the first path in walk order whose HRD is MostValuable, or null if none
		        // is; the enumeration stops early at that point.
		        foreach (HrdOpticalPath hrdOP in GetHrdOpticalPathEnumerator())
		        {
			        if (hrdOP.Hrd.MostValuable)
			        {
                        hrdOpticalPath = hrdOP;
				        break;
			        }
		        }
		        return hrdOpticalPath;
            }
        }

        /// <summary>
        /// 	Gets an enumerator for <see cref="LinkElementCollection.LinkElementItem" />.
        /// </summary>
        /// <returns>
        /// 	An enumerator for <see cref="LinkElementCollection.LinkElementItem" />.
        /// </returns>
        public IEnumerable<LinkElementItem> GetLinkElementItemEnumerator()
        {
            for (var i = 0; i < this.Count; i++)
            {
                var le = this[i];
                // CollectionIndex -1 and a null MultiLinkElement mark top-level items.
                yield return new LinkElementItem(le, this, null, i, -1);
                var ml = le as MultiLinkElement;
                if (ml != null)
                {
                    for (var j = 0; j < ml.Links.Count; j++)
                    {
                        var lec = ml.Links[j];
                        foreach (var lei in lec.GetLinkElementItemEnumerator())
                        {
                            // Only items with no owner yet are claimed, so each item keeps its
                            // nearest enclosing MultiLinkElement and the branch index j within it.
                            if (lei.MultiLinkElement == null)
                            {
                                lei.MultiLinkElement = ml;
                                lei.CollectionIndex = j;
                            }

                            yield return lei;
                        }
                    }

                }
            }
        }

        /// <summary>Clones this Instance.</summary>
        /// <returns>A copy of this Instance.</returns>
        public virtual object Clone()
        {
            var clone = new LinkElementCollection();
            // Each element is cloned so the copy shares no elements; null entries are kept at
            // their positions.
            foreach (var le in this.Items)
            {
                if (le != null)
                    clone.Add((LinkElement)le.Clone());
                else
                    clone.Add(le);
            }
            return clone;
        }
        
        /// <summary>
        /// Returns each <see cref="LinkElement"/> associated with one of the given IDs.
        /// </summary>
        public static LinkElementCollection GetAllLinkElementsAssociatedWithIdList(List<string> IDs, LinkElementCollection linkElements)
        {
            LinkElementCollection associatedLinkElements = new LinkElementCollection();

            // Output follows the order of IDs, then of linkElements; an element matching several
            // IDs is added only once, and an empty ID list gives an empty result.
            foreach (string id in IDs)
            {
                for (int i = 0; i < linkElements.Count; i++)
                {
                    LinkElement linkElement = linkElements[i];
                    var linkElementIDs = linkElement.GetAllAssociatedIds();

                    foreach (string linkElementID in linkElementIDs)
                    {
                        if (id == linkElementID)
                        {
                            // do not add the same one twice
                            if (!associatedLinkElements.Contains(linkElement))
                            {
                                associatedLinkElements.Add(linkElement);
                                // it doesn't need to be considered further
                                break;
                            }
                        }
                    }
                }
            }

            return associatedLinkElements;
        }

        /// <summary>
        /// 	Represents a <see cref="LinkHrd" /> and an optical path from the
        /// 	<see cref="LinkElement" /> origin.
        /// </summary>
        public class HrdOpticalPath
        {
            LinkElementCollection opticalPath;

            /// <summary>
            /// 	Initializes a new instance of the <see cref="HrdOpticalPath" /> class.
            /// </summary>
            /// <param name="opticalPath">The optical path.</param>
            public HrdOpticalPath(IList<LinkElement> opticalPath)
            {
                // Copies the list, so later changes to the walker's working path do not change
                // this path.
                this.opticalPath = new LinkElementCollection(opticalPath);

            }

            /// <summary>
            /// 	Gets or sets the optical path to this HRD.
            /// </summary>
            public LinkElementCollection OpticalPath
            {
                get { return opticalPath; }
                internal set { opticalPath = value; }
            }

            /// <summary>
            /// 	Gets the last link element in the path.
            /// </summary>
            public LinkElement LinkElement
            {
                // Throws when the path is empty; the walker never yields an empty path.
                get { return opticalPath[opticalPath.Count - 1]; }
            }

            /// <summary>
            /// 	Gets the "nearest" <see cref="SubLinkElement" /> containing the HRD.
            /// </summary>
            public SubLinkElement SubLinkElement
            {
                get
                {
                    var le = this.LinkElement;
                    foreach (var sle in le.SubLinkElements)
                        if (sle.Hrd != null)
                            return sle;

                    return null;
                }
            }

            /// <summary>
            /// 	Gets the HRD, if any.
            /// </summary>
            public Hrd Hrd
            {
                get
                {
                    // A sub-element's HRD takes precedence over the element's own.
                    var sle = this.SubLinkElement;
                    if (sle != null)
                        return sle.Hrd;

                    return this.LinkElement.Hrd;
                }
            }
        }

        /// <summary>
        /// 	Represents a <see cref="LinkElement" /> extended with other derived infos.
        /// </summary>
        public class LinkElementItem
        {
            readonly LinkElement linkElement;
            readonly LinkElementCollection linkElementCollection;
            readonly int index;

            /// <summary>
            /// 	Initializes a new instance of the <see cref="LinkElementItem" /> class.
            /// </summary>
            public LinkElementItem(LinkElement linkElement, LinkElementCollection linkElementCollection, MultiLinkElement multiLinkElement, int index, int collectionIndex)
            {
                this.linkElement = linkElement;
                this.linkElementCollection = linkElementCollection;
                this.MultiLinkElement = multiLinkElement;
                this.index = index;
                this.CollectionIndex = collectionIndex;
            }

            /// <summary>
            /// 	Gets the LinkElement.
            /// </summary>
            public LinkElement LinkElement
            {
                get { return linkElement; }
            }

            /// <summary>
            /// 	Gets the LinkElementCollection.
            /// </summary>
            public LinkElementCollection LinkElementCollection
            {
                get { return linkElementCollection; }
            }

            /// <summary>
            /// 	Gets the MultiLinkElement.
            /// </summary>
            public MultiLinkElement MultiLinkElement { get; internal set; }

            /// <summary>
            /// 	Gets the index.
            /// </summary>
            public int Index
            {
                get { return index; }
            }

            /// <summary>
            /// 	Gets the collection's index.
            /// </summary>
            public int CollectionIndex { get; internal set; }
        }
    }
}
