/*
 * Turns a textual link definition into a position-sorted list of simulated OTDR physical events,
 * using optical elements loaded from XML files or passed in directly. A generation pass splits the
 * definition with the translator and expands composite elements two levels deep into their
 * children. It then walks the elements in order, building each element's events through the
 * translator, merger and reverser, and shifts them by the running fibre length. Port, output-port,
 * direction, origin and counter values live in one shared tag service, which steers matching and
 * is re-initialized after every pass. When the first element carries an origin tag, its child tree
 * is enumerated into branch paths, and Generate links the trunk and branch events into a tree of
 * PhysicalEventNode. Generation, loading and tag or port-map changes run under one lock object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Ralsanex.Otdr.Simulation.Generator.Tags;
using Ralsanex.Otdr.Simulation.Generator.Translators;
using Ralsanex.Otdr.Simulation.Generator.Repositories;
using Ralsanex.Otdr.Simulation.Generator.Mergers;
using Ralsanex.Otdr.Simulation.Generator.Matchers;
using Ralsanex.Otdr.Simulation.Generator.Reversers;

namespace Ralsanex.Otdr.Simulation.Generator
{
    /// <summary>
    /// Holds the merged element catalog, the injected services and the tag state that one
    /// generation pass reads and rewrites. Methods that generate events depend on the loaded
    /// elements and on the current tag values.
    /// </summary>
    public class OpticalLinkGenerator
    {
        /// <summary>
        /// Catalog that every load merges into through Combine; translation and expansion look up
        /// element names here.
        /// </summary>
        private OpticalElementCollection opticalElements;
        private IOpticalElementTranslator translator;
        private IOpticalElementMerger merger;
        private OpticalElementMatcherFactory matcherFactory;
        private IOpticalTagService tagService;
        private IOpticalElementReverser reverser;
        /// <summary>
        /// Counts InternalGenerate passes and is published as the generate-count tag. A branched
        /// Generate call runs one pass for the trunk plus one per branch path, so it raises the
        /// counter by more than one.
        /// </summary>
        private int generateCount = 0;

        /// <summary>
        /// Wires the default service implementations into the internal constructor.
        /// </summary>
        public OpticalLinkGenerator()
            : this(new OpticalElementTranslatorService(), new OverrideHigherElementMerger(), new OpticalElementMatcherFactory(), new TagService(), new PositionReverser())
        {
        }

        /// <summary>
        /// Lock shared by loading, generation, port-map and tag changes, so that the catalog and
        /// tag service are not changed during a pass.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Sequence names flagged by StartSimulationSequence. RealExpandOpticalElements bumps one
        /// counter per flagged name for the first non-empty definition it handles and then clears
        /// the dictionary, so each flag counts once.
        /// </summary>
        private Dictionary<string, bool> incrementSequenceName = new Dictionary<string, bool>();

        /// <summary>
        /// Takes the collaborators explicitly, and initializes the tag service before any pass
        /// runs.
        /// </summary>
        internal OpticalLinkGenerator(IOpticalElementTranslator translator, IOpticalElementMerger merger, OpticalElementMatcherFactory matcherFactory, IOpticalTagService tagService, IOpticalElementReverser reverser)
        {
            opticalElements = new OpticalElementCollection();
            this.translator = translator;
            this.merger = merger;
            this.matcherFactory = matcherFactory;
            this.tagService = tagService;
            this.reverser = reverser;

            this.tagService.Initialize();
        }

        /// <summary>
        /// Merges caller-supplied elements under the lock. These elements are not recorded in
        /// loadedSimulationData, so they are never reloaded from disk.
        /// </summary>
        public void LoadOpticalElements(OpticalElementCollection newOpticalElements)
        {
            lock (this.syncRoot)
            {
                opticalElements.Combine(newOpticalElements);
            }
        }

        /// <summary>
        /// Maps each loaded file path to the timestamp seen at load time; LoadSimulationDataChanges
        /// compares against it to decide what to re-read.
        /// </summary>
        private readonly Dictionary<string, DateTime> loadedSimulationData = new Dictionary<string, DateTime>();

        /// <summary>
        /// Accepts either one file or a directory. A path that is neither does nothing. Errors from
        /// XmlRepository.Load propagate from here, unlike the silent retry on reload.
        /// </summary>
        public void LoadOpticalElementsFromPath(string url)
        {
            if (File.Exists(url))
            {
                //Load single file.
                lock (this.syncRoot)
                {
                    OpticalElementCollection elements = XmlRepository.Load(url);
                    opticalElements.Combine(elements);
                    // A single file is tracked by its full path, while directory entries below are
                    // tracked by the path Directory.GetFiles returns, which is built from the
                    // given directory string.
                    string fullPath = Path.GetFullPath(url);
                    loadedSimulationData[fullPath] = GetFileModifiedDate(url);
                }
                return;
            }

            if (Directory.Exists(url))
            {
                //Load all xml files from Directory
                lock (this.syncRoot)
                {
                    // Only top-level files matching *.xml are read; subdirectories are not
                    // searched.
                    foreach (string filePath in Directory.GetFiles(url, "*.xml"))
                    {

                        OpticalElementCollection elements = XmlRepository.Load(filePath);
                        opticalElements.Combine(elements);
                        loadedSimulationData[filePath] = GetFileModifiedDate(filePath);
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads every tracked file whose timestamp has moved, and merges its elements into the
        /// catalog again. It takes no lock itself; Generate (through InternalGenerate) and
        /// GetFirstChildName call it while already holding syncRoot.
        /// </summary>
        private void LoadSimulationDataChanges()
        {
            // New timestamps are gathered here and written after the loop, because changing
            // loadedSimulationData while enumerating it would throw.
            Dictionary<string, DateTime> lockDatesToUpdate = null;
            foreach (var item in loadedSimulationData)
            {
                DateTime currentFileClosingWriteUtc = GetFileModifiedDate(item.Key);
                // A change counts only if the difference exceeds one second in either direction.
                // Example: stored 10:00:00.0 and current 10:00:00.5 differ by 5,000,000 ticks,
                // which does not exceed TicksPerSecond (10,000,000), so no reload happens; a
                // current time of 10:00:02 triggers one.
                if (Math.Abs((item.Value - currentFileClosingWriteUtc).Ticks) > (TimeSpan.TicksPerSecond))
                {
                    try
                    {
                        OpticalElementCollection elements = XmlRepository.Load(item.Key);
                        opticalElements.Combine(elements);
                        if (lockDatesToUpdate == null)
                        {
                            lockDatesToUpdate = new Dictionary<string, DateTime>();
                        }
                        // Only files that loaded without error get their new timestamp. A failed
                        // file keeps its old one and stays "changed" for the next call.
                        lockDatesToUpdate[item.Key] = currentFileClosingWriteUtc;
                    }
                    catch (Exception)
                    {
                        //Exception if we trying to read not fully saved file.
                        //Just leaved file lock, to try it once again at next access attempt.
                    }
                }
            }
            // Writes the gathered timestamps back now that enumeration is finished.
            if (lockDatesToUpdate != null)
            {
                foreach (var item in lockDatesToUpdate)
                {
                    loadedSimulationData[item.Key] = item.Value;
                }
            }
        }

        /// <summary>
        /// Returns the later of the last-write and creation times in UTC. A file whose creation
        /// time is newer than its last write time therefore still shows up as changed.
        /// </summary>
        private static DateTime GetFileModifiedDate(string fileName)
        {
            DateTime lastWriteUtc = File.GetLastWriteTimeUtc(fileName);
            DateTime creationUtc = File.GetCreationTimeUtc(fileName);
            //https://stackoverflow.com/questions/45971159/how-to-find-close-timestamp-of-file
            //Fast weak solution but it works
            return lastWriteUtc > creationUtc ? lastWriteUtc : creationUtc;
        }

        /// <summary>
        /// Only zeroes the pass counter. Loaded elements, tags and sequence flags are left as they
        /// are.
        /// </summary>
        public void Reset()
        {
            generateCount = 0;
        }

        /// <summary>
        /// Flags a sequence so its per-element counter tag is incremented during the next
        /// expansion; repeated calls before that expansion still count once.
        /// </summary>
        public void StartSimulationSequence(string sequenceName)
        {
            incrementSequenceName[sequenceName] = true;
        }

        /// <summary>
        /// Convenience overload that discards the event tree and returns only the trunk events.
        /// </summary>
        public PhysicalEventCollection Generate(string linkDefinition)
        {
            PhysicalEventNode physicalEventNode;
            return Generate(linkDefinition, out physicalEventNode);
        }

        /// <summary>
        /// Runs a first pass that produces the trunk events and may collect branch paths. Without
        /// branch paths, firstPhysicalNode stays null and only the linear list is returned. With
        /// branch paths, it builds a linked node tree: the trunk chain ends in the root node, and
        /// each branch is regenerated and hung under its splitter node from dict.
        /// </summary>
        public PhysicalEventCollection Generate(string linkDefinition, out PhysicalEventNode firstPhysicalNode)
        {
            lock (this.syncRoot)
            {
                firstPhysicalNode = null;
                List<string> opticalPathsDef = new List<string>();
                Dictionary<string, PhysicalEventNode> dict = new Dictionary<string, PhysicalEventNode>();
                // Clears the origin tag before the first pass.
                tagService.ChangeTags(OpticalElement.OriginTag, String.Empty);
                string nodeName;
                PhysicalEventCollection nodeEvents;
                bool lastDefinitionIsNode;
                PhysicalEventCollection ret = InternalGenerate(linkDefinition, opticalPathsDef, dict, false, out nodeName, out nodeEvents, out lastDefinitionIsNode);

                if (opticalPathsDef.Count > 0)
                {
                    // The root node exists here, because opticalPathsDef is only filled after
                    // ExpandOpticalPaths has registered the empty-key root in dict.
                    firstPhysicalNode = dict[String.Empty];

                    if (ret.Count > 0)
                    {
                        // Links the trunk events into a singly branched chain; after the loop,
                        // currentPn and last are the same tail node.
                        PhysicalEventNode first = null;
                        PhysicalEventNode last = null;
                        PhysicalEventNode currentPn = null;
                        foreach (var item in ret)
                        {
                            PhysicalEventNode pn = new PhysicalEventNode();
                            pn.PhysicalEvent = item;
                            pn.PreviousPhysicalEventNode = last;
                            if (first == null)
                            {
                                first = pn;
                            }
                            if (last != null)
                            {
                                last.NextPhysicalEventNodeList.Add(pn);
                            }
                            last = pn;
                            currentPn = pn;
                        }
                        if (first != null)
                        {
                            // The root node takes over the tail event, so branch nodes already
                            // attached to the root follow the end of the trunk.
                            firstPhysicalNode.PhysicalEvent = currentPn.PhysicalEvent;
                            // With two or more events, the root replaces the tail node in the
                            // chain and the chain head is returned. With one event, the root node
                            // itself is returned carrying that event.
                            if (currentPn.PreviousPhysicalEventNode != null)
                            {
                                firstPhysicalNode.PreviousPhysicalEventNode = currentPn.PreviousPhysicalEventNode;
                                currentPn.PreviousPhysicalEventNode.NextPhysicalEventNodeList.Clear();
                                currentPn.PreviousPhysicalEventNode.NextPhysicalEventNodeList.Add(firstPhysicalNode);
                                firstPhysicalNode = first;
                            }
                        }
                    }

                    // Each branch path is generated again with extractNode set. Events before the
                    // node marker are dropped, so a branch starts at its splitter element.
                    foreach (var item in opticalPathsDef)
                    {
                        string nodeName2;
                        PhysicalEventCollection nodeEvents2;
                        bool lastDefinitionIsNodeTag;
                        PhysicalEventCollection ret2 = InternalGenerate(item, null, dict, true, out nodeName2, out nodeEvents2, out lastDefinitionIsNodeTag);
                        PhysicalEventNode firstPhysicalEventNode2 = null;
                        // Chains the branch events the same way as the trunk;
                        // firstPhysicalEventNode2 is the branch head.
                        if (ret2.Count > 0)
                        {
                            PhysicalEventNode last2 = null;
                            foreach (var item2 in ret2)
                            {
                                PhysicalEventNode pn2 = new PhysicalEventNode();
                                pn2.PhysicalEvent = item2;
                                pn2.PreviousPhysicalEventNode = last2;
                                if (firstPhysicalEventNode2 == null)
                                {
                                    firstPhysicalEventNode2 = pn2;
                                }
                                if (last2 != null)
                                {
                                    last2.NextPhysicalEventNodeList.Add(pn2);
                                }
                                last2 = pn2;
                            }
                        }
                        else
                        {
                            // A branch with no events but a known node name still gets an empty
                            // head node, so the node below is processed.
                            if (!String.IsNullOrEmpty(nodeName2))
                            {
                                firstPhysicalEventNode2 = new PhysicalEventNode();
                            }
                        }

                        if (firstPhysicalEventNode2 != null)
                        {
                            // The splitter node that ExpandOpticalPaths registered under this name
                            // in dict.
                            PhysicalEventNode node = dict[nodeName2];
                            // The first branch reaching a node gives it a zero-loss event with NaN
                            // reflectance, placed at the branch's first event position; later
                            // branches reuse it.
                            if (node.PhysicalEvent == null)
                            {
                                node.PhysicalEvent = new PhysicalEvent();
                                node.PhysicalEvent.Position = firstPhysicalEventNode2.PhysicalEvent.Position;
                                node.PhysicalEvent.Loss = 0;
                                node.PhysicalEvent.Reflectance = double.NaN;
                                if (nodeEvents2 != null && nodeEvents2.Count > 0)
                                {
                                    // Placeholder children, which have no event yet (nested
                                    // splitter nodes created during path enumeration), get a chain
                                    // of the splitter element's own events inserted between this
                                    // node and them.
                                    for (int index = 0; index < node.NextPhysicalEventNodeList.Count; index++)
                                    {
                                        PhysicalEventNode outputNode = node.NextPhysicalEventNodeList[index];
                                        if (outputNode.PhysicalEvent == null)
                                        {
                                            PhysicalEventNode firstNode = null;
                                            PhysicalEventNode lastNode = null;
                                            PhysicalEventNode currentNode = null;
                                            foreach (var outputItem in nodeEvents2)
                                            {
                                                currentNode = new PhysicalEventNode();
                                                currentNode.PhysicalEvent = outputItem;
                                                currentNode.PreviousPhysicalEventNode = lastNode;
                                                if (firstNode == null)
                                                {
                                                    firstNode = currentNode;
                                                }
                                                if (lastNode != null)
                                                {
                                                    lastNode.NextPhysicalEventNodeList.Add(currentNode);
                                                }
                                                lastNode = currentNode;
                                            }

                                            // When the branch ended on a node name, the inserted
                                            // chain's last node takes the placeholder's former
                                            // predecessor as its back-link.
                                            if (lastDefinitionIsNodeTag)
                                            {
                                                currentNode.PreviousPhysicalEventNode = outputNode.PreviousPhysicalEventNode;
                                            }
                                            outputNode.PreviousPhysicalEventNode = currentNode;
                                            currentNode.NextPhysicalEventNodeList.Add(outputNode);

                                            // The placeholder is reached through the inserted
                                            // chain from now on.
                                            node.NextPhysicalEventNodeList[index] = firstNode;
                                        }
                                    }
                                }
                            }
                            // Branches that end on a node name are not appended as a child of the
                            // node; other branches become a new child of it.
                            if (!lastDefinitionIsNodeTag)
                            {
                                firstPhysicalEventNode2.PreviousPhysicalEventNode = node;
                                node.NextPhysicalEventNodeList.Add(firstPhysicalEventNode2);
                            }
                        }

                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Runs one generation pass. It reloads changed files, splits and expands the definition,
        /// then walks the elements while updating port and direction tags, and appends events when
        /// begin is true. The out values give the first node name met, the events of that node
        /// element, and whether the walk ended on a known node name. The tag service is
        /// re-initialized before returning.
        /// </summary>
        internal PhysicalEventCollection InternalGenerate(string linkDefinition, List<string> opticalPathsDef, Dictionary<string, PhysicalEventNode> dict, bool extractNode, out string nodeName, out PhysicalEventCollection nodeEvents, out bool lastDefinitionIsNode)
        {
            nodeName = String.Empty;
            nodeEvents = null;
            lastDefinitionIsNode = false;
            LoadSimulationDataChanges();
            PhysicalEventCollection generatedEvents = new PhysicalEventCollection();
            string[] definitions = this.translator.Separate(linkDefinition);
            bool end = true;
            // Path collection happens only on the first pass, and only when the first element
            // carries a non-empty origin tag.
            if (opticalPathsDef != null && definitions.Length > 0)
            {
                OpticalElement first = this.translator.Translate(definitions[0], this.opticalElements);
                string[] originTag;
                if (first.Tags.TryGetValue(OpticalElement.OriginTag, out originTag) && originTag != null && originTag.Length > 0)
                {
                    // Each array is one path through the first element's child tree, with splitter
                    // names prefixed by NodeSymbol.
                    List<string[]> arrays = ExpandOpticalPaths(first, dict);
                    bool first2 = true;
                    StringBuilder sb = new StringBuilder();
                    foreach (string[] array in arrays)
                    {
                        sb.Length = 0;
                        foreach (string str in array)
                        {
                            // The first NodeSymbol entry across all paths cuts the trunk.
                            // definitions becomes the entries before it, and end is cleared so the
                            // trunk gets no end event. Example: path [A, NodeSymbol+N, L1] gives
                            // trunk definitions from "A".
                            if (first2 && str.StartsWith(OpticalElement.NodeSymbol, StringComparison.Ordinal))
                            {
                                first2 = false;
                                definitions = this.translator.Separate(sb.ToString());
                                end = false;
                            }
                            if (sb.Length > 0)
                            {
                                sb.Append(OpticalElement.ConnectElementSymbol);
                            }
                            sb.Append(str);
                        }
                        // Each full path is stored joined by ConnectElementSymbol, ready for the
                        // per-branch passes in Generate.
                        opticalPathsDef.Add(sb.ToString());
                    }
                }
            }
            // Expansion may change the output-port tag while it runs, and it restores it before
            // returning.
            string[] expanded = this.ExpandOpticalElements(definitions);

            generateCount++;
            // Exposes the pass number as a tag, so elements can be matched by it.
            tagService.ChangeTags(OpticalElement.GenerateCountTag, generateCount.ToString(CultureInfo.InvariantCulture));

            definitions = expanded;
            StringIterator iterator = new StringIterator(definitions);
            // Running fibre length; each element's events are shifted by the sum of the lengths
            // before it, with a null length counting as zero.
            double currentPosition = 0;

            bool begin = true;
            // In branch mode, events are only kept from the node-marked element onward.
            if (extractNode)
            {
                begin = false;
            }
            foreach (string definition in iterator)
            {
                string currentOpticalElement = definition;
                // Once events are being kept, this records whether the current raw entry is a
                // splitter name in dict. The value from the last element walked decides whether an
                // end event is added.
                if (extractNode && begin)
                {
                    lastDefinitionIsNode = dict.ContainsKey(currentOpticalElement);
                }
                // The node marker is stripped, and the bare name is reported as nodeName; in
                // branch mode this starts event collection with this element.
                if (currentOpticalElement.StartsWith(OpticalElement.NodeSymbol, StringComparison.Ordinal))
                {
                    currentOpticalElement = currentOpticalElement.Remove(0, OpticalElement.NodeSymbol.Length);
                    nodeName = currentOpticalElement;
                    if (extractNode)
                    {
                        begin = true;
                    }
                }
                // The direction tag is flipped only while a marked (reversed) element is
                // generated, and flipped back after it.
                if (this.translator.DetectMarker(currentOpticalElement))
                {
                    ReverseDirectionTag();
                }
                OpticalElement opticalElement = GeneratePhysicalEvents(currentOpticalElement);
                OffsetEvents(opticalElement, currentPosition);
                currentPosition += opticalElement.Length.GetValueOrDefault();
                // The port tag follows the element's port mappings, see UpdateTagWithMapping.
                this.UpdateTagWithMapping(tagService, opticalElement, OpticalElement.PortTag);
                if (begin)
                {
                    // In branch mode, the events of the node element itself are kept separately in
                    // nodeEvents, once, for insertion before nested splitter nodes.
                    if (extractNode && !String.IsNullOrEmpty(nodeName) && nodeEvents == null)
                    {
                        nodeEvents = new PhysicalEventCollection();
                        AppendsEvents(nodeEvents, opticalElement);
                    }
                    AppendsEvents(generatedEvents, opticalElement);
                }
                if (this.translator.DetectMarker(currentOpticalElement))
                {
                    this.ReverseDirectionTag();
                }
                // A marked port value means the signal turns around here. The definitions are
                // toggled in place and the marker is removed from the port tag.
                if (this.translator.DetectMarker(tagService[OpticalElement.PortTag]))
                {
                    bool start = false;
                    // Port exactly "-1" with output port "1" is the start case; any other marked
                    // port just reverses the walk direction below.
                    if (tagService[OpticalElement.PortTag] == "-1" && tagService[OpticalElement.OutputPortTag] == "1")
                    {
                        start = true;
                    }
                    this.ToggleDefintion(definitions);
                    tagService.ChangeTags(OpticalElement.PortTag, this.translator.RemoveMarker(tagService[OpticalElement.PortTag]));
                    if (start)
                    {
                        // In the start case, the elements already passed are walked backwards, and
                        // the output-port tag is moved along each element's port mappings whose
                        // input matches it.
                        int howFar = iterator.ReverseRemaining();
                        StringIterator startIterator = new StringIterator(howFar, true, definitions);
                        foreach (string backs in startIterator)
                        {
                            OpticalElement startLink = this.translator.Translate(startIterator.CurrentElement, this.opticalElements);
                            foreach (OpticalElement.PortMap map in startLink.PortMappings)
                            {
                                if (map.Input.ToString(CultureInfo.InvariantCulture) == tagService[OpticalElement.OutputPortTag])
                                {
                                    tagService.ChangeTags(OpticalElement.OutputPortTag, map.Output.ToString(CultureInfo.InvariantCulture));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Flips the iterator, so the walk continues in the other direction over
                        // the toggled definitions.
                        iterator.GoingForward = !iterator.GoingForward;
                    }
                }
                // An output port of "0" ends the link: end is set and the walk stops early.
                if (tagService[OpticalElement.OutputPortTag] == "0")
                {
                    end = true;
                    break;
                }
            }
            // The end event, with infinite loss at the total length, is added only when events
            // were being kept, the trunk was not cut at a node, and the walk did not end on a
            // splitter name.
            if (begin & end && !lastDefinitionIsNode)
            {
                PhysicalEvent endEvent = new PhysicalEvent();
                endEvent.Position = currentPosition;
                endEvent.Loss = double.PositiveInfinity;
                generatedEvents.Add(endEvent);
            }
            // Re-initializes the tag service after the pass, as the constructor does.
            tagService.Initialize();

            return generatedEvents;
        }

        /// <summary>
        /// Sets a tag under the lock, so it cannot change in the middle of a pass.
        /// </summary>
        public void ChangeMatchingTag(string tagName, string value)
        {
            lock (this.syncRoot)
            {
                tagService.ChangeTags(tagName, value);
            }
        }

        /// <summary>
        /// Changes the port mapping of every catalog element with this exact (ordinal) name, not
        /// just the first one.
        /// </summary>
        public void ChangePortMap(string opticalElementName, int inputPort, int outputPort)
        {
            lock (this.syncRoot)
            {
                foreach (var item in opticalElements)
                {
                    if (String.Equals(opticalElementName, item.Name, StringComparison.Ordinal))
                    {
                        item.ChangePortMapping(inputPort, outputPort);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the definition after the same two-level child expansion used for generation,
        /// joined with ConnectElementSymbol. It also runs the sequence-counter step of that
        /// expansion.
        /// </summary>
        public string ExpandLinkDefinition(string linkDefinition)
        {
            string[] input = this.translator.Separate(linkDefinition);
            string[] output = this.ExpandOpticalElements(input);
            StringBuilder sb = new StringBuilder();
            foreach (var item in output)
            {
                if (sb.Length != 0)
                {
                    sb.Append(OpticalElement.ConnectElementSymbol);
                }
                sb.Append(item);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Passes through the catalog's list of expandable link names.
        /// </summary>
        public string[] ExpandeableSimulatedLinks
        {
            get
            {
                return this.opticalElements.ExpandeableSimulatedLinks;
            }
        }

        /// <summary>
        /// Looks up the name without re-reading changed files.
        /// </summary>
        public string GetFirstChildName(string opticalElementName)
        {
            return GetFirstChildName(opticalElementName, false);
        }

        /// <summary>
        /// Returns the first child name of the first element with this exact name that has
        /// children, or an empty string when none matches. It can first reload changed files.
        /// </summary>
        public string GetFirstChildName(string opticalElementName, bool loadChanges)
        {
            lock (this.syncRoot)
            {
                if (loadChanges)
                {
                    LoadSimulationDataChanges();
                }
                foreach (var item in this.opticalElements)
                {
                    if (String.Equals(item.Name, opticalElementName, StringComparison.Ordinal))
                    {
                        if (item.Childs.Count > 0)
                        {
                            return item.Childs[0].Name;
                        }
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Toggles the reverse marker on every entry in place: marked entries lose their first
        /// character, and the others get ReverseElementSymbol prepended.
        /// </summary>
        internal void ToggleDefintion(string[] definitions)
        {
            for (int index = 0; index < definitions.Length; index++)
            {
                string definition = definitions[index];
                if (this.translator.DetectMarker(definition))
                {
                    definitions[index] = definition.Substring(1);
                }
                else
                {
                    definitions[index] = OpticalElement.ReverseElementSymbol + definition;
                }
            }
        }

        /// <summary>
        /// Materializes every path produced by the recursive enumerator from the root element.
        /// </summary>
        private List<string[]> ExpandOpticalPaths(OpticalElement opticalElement, Dictionary<string, PhysicalEventNode> dict)
        {
            List<string[]> opticalPa2 = new List<string[]>();
            foreach (var item in GetOpticalPathEnumerator(opticalElement, true, dict, null))
            {
                opticalPa2.Add(item);
            }
            return opticalPa2;
        }

        /// <summary>
        /// Walks the child tree recursively and yields name paths, skipping children whose tags
        /// fail the matcher (children without tags always pass). A child with children of its own
        /// is a splitter: it gets a PhysicalEventNode in dict, created once and linked under its
        /// parent node. Example: root children [A, N], where N has leaves L1 and L2, yields [A,
        /// NodeSymbol+N, L1] and [A, NodeSymbol+N, L2].
        /// </summary>
        private IEnumerable<string[]> GetOpticalPathEnumerator(OpticalElement opticalElement, bool root, Dictionary<string, PhysicalEventNode> dict, PhysicalEventNode nodeToAddTo)
        {
            IOpticalElementMatcher opticalElementMatcher = matcherFactory.Create(tagService);
            if (root)
            {
                // The root node is kept under the empty key; Generate later turns it into the
                // trunk's tail node.
                nodeToAddTo = new PhysicalEventNode();
                dict[String.Empty] = nodeToAddTo;
            }
            List<string> current = new List<string>();
            bool exhausted = false;
            foreach (var item in opticalElement.Childs)
            {
                bool childIsValid = true;
                if (item.Tags.Count > 0)
                {
                    if (!opticalElementMatcher.Match(item))
                    {
                        childIsValid = false;
                    }
                }
                if (!childIsValid)
                {
                    continue;
                }
                current.Add(item.Name);
                if (item.Childs.Count > 0)
                {
                    exhausted = true;
                    List<string> temp = new List<string>();
                    PhysicalEventNode node = null;
                    dict.TryGetValue(item.Name, out node);
                    // A splitter already in dict keeps its first parent link, so a name seen twice
                    // maps to one node.
                    if (node == null)
                    {
                        node = new PhysicalEventNode();
                        if (nodeToAddTo != null)
                        {
                            node.PreviousPhysicalEventNode = nodeToAddTo;
                            nodeToAddTo.NextPhysicalEventNodeList.Add(node);
                        }
                        dict[item.Name] = node;
                    }
                    // Below the root, the path up to and including a splitter is also yielded on
                    // its own.
                    if (!root)
                    {
                        temp.Clear();
                        temp.AddRange(current);
                        yield return temp.ToArray();
                    }
                    foreach (var item2 in GetOpticalPathEnumerator(item, false, dict, node))
                    {
                        temp.Clear();
                        temp.AddRange(current);
                        // When a sub-path has at most one entry and holds no NodeSymbol, the
                        // splitter that leads to it is marked with NodeSymbol. Longer sub-paths
                        // already carry their own marks.
                        if (temp.Count > 0 && item2.Length <= 1)
                        {
                            bool addSymbolForJoin = true;
                            if (item2.Length == 1)
                            {
                                string str = item2[0];
                                if (!String.IsNullOrEmpty(str) && str.IndexOf(OpticalElement.NodeSymbol, StringComparison.Ordinal) >= 0)
                                {
                                    addSymbolForJoin = false;
                                }
                            }
                            if (addSymbolForJoin)
                            {
                                temp[temp.Count - 1] = OpticalElement.NodeSymbol + temp[temp.Count - 1];
                            }

                        }
                        temp.AddRange(item2);
                        yield return temp.ToArray();
                    }
                    // The prefix is cleared after a splitter, so the next sibling's path starts
                    // fresh.
                    current.Clear();
                }
                else
                {
                    // Below the root, leaves seen before any splitter are yielded one per path. At
                    // the root, or after a splitter, they accumulate instead.
                    if (!(root || exhausted))
                    {
                        yield return current.ToArray();
                        current.Clear();
                    }
                }
            }
            // Leaves gathered at a level that had no splitter child form one final path.
            if (!exhausted && current.Count > 0)
            {
                yield return current.ToArray();
            }
        }

        /// <summary>
        /// Two passes expand two levels of nesting. Example: A with children [B, C], where B has
        /// child D, becomes [B, C] and then [D, C]; deeper children stay unexpanded.
        /// </summary>
        private string[] ExpandOpticalElements(IEnumerable<string> definitions)
        {
            string[] expanded = RealExpandOpticalElements(definitions);
            expanded = RealExpandOpticalElements(expanded);
            return expanded;
        }

        /// <summary>
        /// Replaces each definition that has valid children by those children. A definition is kept
        /// unchanged, including any node prefix, when it has no children or none pass the matcher.
        /// Origin and output-port tags are saved first and restored at the end, because the child
        /// processing rewrites them.
        /// </summary>
        private string[] RealExpandOpticalElements(IEnumerable<string> definitions)
        {
            IOpticalElementMatcher matcher = this.matcherFactory.Create(tagService);

            List<string> newDefintions = new List<string>();

            string origin;
            tagService.TryGetTagValue(OpticalElement.OriginTag, out origin);
            string outputPortTag;
            tagService.TryGetTagValue(OpticalElement.OutputPortTag, out outputPortTag);
            foreach (string definition1 in definitions)
            {
                string definition = definition1;
                if (definition.StartsWith(OpticalElement.NodeSymbol, StringComparison.Ordinal))
                {
                    definition = definition.Remove(0, OpticalElement.NodeSymbol.Length);
                }
                // Entries that are empty after stripping the node prefix are dropped from the
                // result.
                if (definition == null || definition.Length == 0)
                {
                    continue;
                }
                OpticalElement opticalElementDefinition = translator.Translate(definition, opticalElements);

                bool generatedNewChilds = false;

                if (opticalElementDefinition.Childs.Count > 0)
                {
                    List<string> childDef = new List<string>();
                    // A reversed parent reverses its children: each child's marker is toggled and
                    // the order is flipped. Example: marked parent with [X, Y] gives [marked Y,
                    // marked X].
                    bool invertChild = translator.DetectMarker(definition);
                    foreach (var childOpticalElement in opticalElementDefinition.Childs)
                    {
                        string childElementName = childOpticalElement.Name;
                        if (childElementName == null || childElementName.Length == 0)
                        {
                            continue;
                        }
                        OpticalElement childOpticalElementDefinition = translator.Translate(childElementName, opticalElements);

                        // The output-port tag advances through every child, including ones
                        // rejected below; the saved value is restored at the end of the method.
                        UpdateTagWithMapping(tagService, childOpticalElementDefinition, OpticalElement.OutputPortTag);
                        tagService.ChangeTags(OpticalElement.OutputPortTag, translator.RemoveMarker(tagService[OpticalElement.OutputPortTag]));

                        bool childIsValid = true;
                        if (childOpticalElement.Tags.Count > 0)
                        {
                            if (!matcher.Match(childOpticalElement))
                            {
                                childIsValid = false;
                            }
                        }

                        if (childIsValid)
                        {
                            if (invertChild)
                            {
                                bool inverted = translator.DetectMarker(childElementName);
                                if (inverted)
                                {
                                    childElementName = translator.RemoveMarker(childElementName);
                                }
                                else
                                {
                                    childElementName = OpticalElement.ReverseElementSymbol + childElementName;
                                }
                            }

                            childDef.Add(childElementName);
                            generatedNewChilds = true;
                        }
                    }
                    if (invertChild)
                    {
                        childDef.Reverse();
                    }
                    newDefintions.AddRange(childDef);
                }

                foreach (var sequence in incrementSequenceName)
                {
                    // The counter tag name is the sequence name, then the element name, then the
                    // suffix. A non-integer value makes int.Parse throw.
                    string sequenceCounterName = sequence.Key + opticalElementDefinition.Name + OpticalElement.OpticalElementCountTagSuffix;
                    int currentValue = 0;
                    if (tagService.IsPresent(sequenceCounterName))
                    {
                        string tagValue = tagService[sequenceCounterName];
                        int temp = int.Parse(tagValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
                        currentValue = temp;
                    }
                    currentValue++;
                    string[] resetValue;
                    if (opticalElementDefinition.Tags.TryGetValue(OpticalElement.ResetCountTag, out resetValue)
                        && resetValue != null && resetValue.Length > 0)
                    {
                        // With a reset value of 3, the counter goes 1, 2, then 3 wraps back to 1,
                        // so it cycles 1, 2.
                        int reset = Int32.Parse(resetValue[0], NumberStyles.Integer, CultureInfo.InvariantCulture);
                        if (currentValue >= reset)
                        {
                            currentValue = 1;
                        }
                    }
                    tagService.ChangeTags(sequenceCounterName, currentValue.ToString(CultureInfo.InvariantCulture));
                }
                // Cleared inside the loop, so only the first non-empty definition handled after
                // StartSimulationSequence bumps the counters.
                incrementSequenceName.Clear();

                if (!generatedNewChilds)
                {
                    newDefintions.Add(definition1);
                }
            }
            if (origin != null)
            {
                tagService.ChangeTags(OpticalElement.OriginTag, origin);
            }
            if (outputPortTag != null)
            {
                tagService.ChangeTags(OpticalElement.OutputPortTag, outputPortTag);
            }
            return newDefintions.ToArray();
        }

        /// <summary>
        /// Inserts a copy of each element event in position order. An event at an equal position
        /// goes after the existing ones. Example: positions 0, 5, 10 plus a new 5 gives index 2. A
        /// null loss becomes 0 and a null reflectance becomes NaN.
        /// </summary>
        private void AppendsEvents(PhysicalEventCollection events, OpticalElement opticalElement)
        {
            foreach (var phyEvent in opticalElement.PhysicalEvents)
            {
                if (events.Count < 1)
                {
                    PhysicalEvent phyEventClone = new PhysicalEvent();
                    phyEventClone.Position = phyEvent.Position;
                    phyEventClone.Loss = phyEvent.Loss.GetValueOrDefault();
                    phyEventClone.Reflectance = phyEvent.Reflectance.GetValueOrDefault(Double.NaN);
                    phyEventClone.Tag = opticalElement.Tags;
                    events.Add(phyEventClone);
                }
                else
                {
                    // Starts at the end, so an event beyond all others is appended.
                    int index = events.Count;
                    for (int i = 0; i < events.Count; i++)
                    {
                        if (phyEvent.Position < events[i].Position)
                        {
                            index = i;
                            break;
                        }
                    }
                    PhysicalEvent phyEventClone = new PhysicalEvent();
                    phyEventClone.Position = phyEvent.Position;
                    phyEventClone.Loss = phyEvent.Loss.GetValueOrDefault();
                    phyEventClone.Reflectance = phyEvent.Reflectance.GetValueOrDefault(Double.NaN);
                    phyEventClone.Tag = opticalElement.Tags;
                    events.Insert(index, phyEventClone);
                }

            }
        }

        /// <summary>
        /// Builds one element's events. For a reversed element, the port mappings are reversed
        /// around the output-port update and reversed again before merging. The merger then applies
        /// the tag-matched overrides, and the reverser turns the merged element around.
        /// </summary>
        private OpticalElement GeneratePhysicalEvents(string opticalElementName)
        {
            OpticalElement currentElement = this.translator.Translate(opticalElementName, this.opticalElements);
            if (this.translator.DetectMarker(opticalElementName))
            {
                currentElement.ReversePortMappings();
            }
            this.UpdateTagWithMapping(tagService, currentElement, OpticalElement.OutputPortTag);
            tagService.ChangeTags(OpticalElement.OutputPortTag, translator.RemoveMarker(tagService[OpticalElement.OutputPortTag]));
            if (this.translator.DetectMarker(opticalElementName))
            {
                currentElement.ReversePortMappings();
            }
            currentElement = this.merger.Merge(currentElement, this.matcherFactory.Create(tagService));
            if (this.translator.DetectMarker(opticalElementName))
            {
                currentElement = this.reverser.Reverse(currentElement);
            }
            return currentElement;
        }

        /// <summary>
        /// Shifts event positions in place by the length of the fibre before this element.
        /// </summary>
        private void OffsetEvents(OpticalElement opticalElement, double length)
        {
            foreach (var phyEvent in opticalElement.PhysicalEvents)
            {
                phyEvent.Position += length;
            }
        }

        /// <summary>
        /// Flips the direction tag through DIRECTION_TAG's conversions and its ! operator.
        /// </summary>
        private void ReverseDirectionTag()
        {
            tagService.ChangeTags(OpticalElement.DirectionTag, (string)!(DIRECTION_TAG)tagService[OpticalElement.DirectionTag]);
        }

        /// <summary>
        /// True only while no mapping has fired yet, and only if the tag is absent or the mapping's
        /// input equals the current tag value as an invariant-culture string.
        /// </summary>
        private bool PortMappingShouldChange(IOpticalTagService tagService, string tagName, bool mappingChanged, OpticalElement.PortMap mapping)
        {
            if (!mappingChanged)
            {
                if (tagService.IsPresent(tagName))
                {
                    return String.Equals(mapping.Input.ToString(CultureInfo.InvariantCulture), tagService[tagName], StringComparison.Ordinal);
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the first matching port mapping and ignores later ones, so an output cannot
        /// chain into another mapping in the same call. Example: tag "1" with mappings 1→2 and 2→3
        /// ends as "2". If the tag is absent, the first mapping applies.
        /// </summary>
        private void UpdateTagWithMapping(IOpticalTagService tagService, OpticalElement element, string tagName)
        {
            bool mappingChanged = false;
            foreach (var mapping in element.PortMappings)
            {
                if (PortMappingShouldChange(tagService, tagName, mappingChanged, mapping))
                {
                    tagService.ChangeTags(tagName, mapping.Output.ToString(CultureInfo.InvariantCulture));
                    mappingChanged = true;
                }
            }
        }
    }
}
