/*
 * Stores a list of possibilities and answers queries on it: filtering by contained nodes, checking
 * whether a node set matches one possibility exactly, and collecting the distinct node sequences
 * per test feature. PossibilityArraySorter reorders an array so that possibilities whose node
 * order departs least from a hint sequence come first. It scores them with bit weights per hint
 * position and uses the original index as the final tie-break.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    internal class PossibilityArray: IPossibilityArray
    {
        IList<IPossibility> IPossibilityArray.Array { get { return m_array; } }

        private readonly IList<IPossibility> m_array = new List<IPossibility>();
        
        public void DumpToConsole()
        {
            StringBuilder fileStringBuilder = new StringBuilder();
           
            fileStringBuilder.AppendLine("--------------------------------------------------------------------------");
            fileStringBuilder.AppendLine("--------------------------------------------------------------------------");
            fileStringBuilder.AppendLine("--------------------- Possibility array dump start -----------------------");
            fileStringBuilder.AppendLine("--------------------------------------------------------------------------");
            fileStringBuilder.AppendLine("--------------------------------------------------------------------------");    
            fileStringBuilder.AppendLine(" ");


            int i = 0;
            foreach (IPossibility poss in m_array)
            {
                // The index is padded to four characters, so index 7 gives "Index 7   :", and the
                // possibility's node IDs follow on the same line.
                fileStringBuilder.Append("Index " + i.ToString().PadRight(4) + ":");
                poss.DumpToString(fileStringBuilder);
                i++;
            }
            fileStringBuilder.AppendLine(" ");
            fileStringBuilder.AppendLine("--------------------------------------------------------------------------");
            fileStringBuilder.AppendLine("--------------------------------------------------------------------------");    
            fileStringBuilder.AppendLine(" ");
        }

        void IPossibilityArray.Add(IPossibility possibility)
        {
            m_array.Add(possibility);
        }

        /// <summary>
        /// Keeps a possibility when it contains every filter node and its node count for the given
        /// feature equals the filter count. When the filter nodes all belong to that feature, this
        /// means the feature's nodes are exactly the filter. An empty filter matches nothing,
        /// because the flag stays false and the count check is never reached.
        /// </summary>
        IPossibilityArray IPossibilityArray.GetSetOfPossibilityContainingNodes(IList<ITestCanvasNodeId> filterNodes, ITestFeatureID testFeatureId)
        {
            IPossibilityArray result = new PossibilityArray();
            bool isFilteredNodesMatch;
            foreach (IPossibility poss in m_array)
            {
                isFilteredNodesMatch = false;

                foreach (ITestCanvasNodeId node in filterNodes)
                {
                    if (poss.Composition.Contains(node))
                    {
                        isFilteredNodesMatch = true;
                    }
                    else
                    {
                        isFilteredNodesMatch = false;
                        break;
                    }
                }

                // Example: a filter of [A,B] for feature F keeps a possibility whose F nodes are
                // [A,B] or [B,A], but drops one whose F nodes are [A,B,C].
                if (isFilteredNodesMatch && filterNodes.Count == poss.SubSetOfNode(testFeatureId).Keys.Count)
                {
                    result.Add(poss);
                }
            }
            return result;
        }

        /// <summary>
        /// True when some possibility contains every given node and has the same total node count,
        /// so node order is ignored; an empty list always gives false.
        /// </summary>
        bool IPossibilityArray.IsPossibilityPresent(IList<ITestCanvasNodeId> possiblityAsNodes)
        {
            bool isPossibilityPresent = false;
            foreach (IPossibility poss in m_array)
            {
                foreach (ITestCanvasNodeId node in possiblityAsNodes)
                {
                    if (poss.Composition.Contains(node))
                    {
                        isPossibilityPresent = true;
                    }
                    else
                    {
                        isPossibilityPresent = false;
                        break;
                    }
                }
                if (isPossibilityPresent && possiblityAsNodes.Count == poss.Composition.Count)
                {
                    break;
                }
                // The flag is reset so that a partial match on one possibility isn't reported when
                // the loop ends without a full match.
                isPossibilityPresent = false;
            }

            return isPossibilityPresent;
        }

        /// <summary>
        /// Walks the possibilities in order and keeps the first occurrence of each distinct node
        /// sequence for the feature. Sequences count as equal only when they hold the same ID
        /// instances in the same order, and possibilities without nodes for the feature are
        /// skipped.
        /// </summary>
        IList<IList<ITestCanvasNodeId>> IPossibilityArray.GetValidSetOfValueForCategory(ITestFeatureID testFeatureId)
        {
            HashSet<KeyedList> listOfUniqueKeys = new HashSet<KeyedList>(new KeyedListComparer());
            
            IList<IList<ITestCanvasNodeId>> result = new List<IList<ITestCanvasNodeId>>();
            KeyedList keyedList;
            foreach (IPossibility poss in m_array)
            {
                keyedList = poss.SubSetOfNode(testFeatureId);
                if (keyedList != null && !listOfUniqueKeys.Contains(keyedList))
                {
                    listOfUniqueKeys.Add(keyedList);
                    // Adds the KeyedList's own Keys list, not a copy, so the caller shares it with
                    // the possibility.
                    result.Add(keyedList.Keys);
                }
            }
            return result;
        }
    }

    public static class PossibilityArraySorter
    {
        /// <summary>
        /// The sort key for one possibility. RemovedWeight and AddedWeight each sum 1 &lt;&lt; i
        /// over the hint positions where a node was dropped or nodes were inserted, and the
        /// dictionary records how many nodes were inserted at each such position.
        /// </summary>
        private class MinimizeTerminaisonChangeCriteria: IComparable<MinimizeTerminaisonChangeCriteria>
        {
            private readonly IPossibility m_associatedPossibility;
            public int RemovedWeight { get; set; }
            public int AddedWeight { get; set; }

            private int OriginalPosition { get; set; }

            private readonly Dictionary<int, int> m_numberOfAddedNodesPerLevelDictionary = new Dictionary<int, int>();

            public MinimizeTerminaisonChangeCriteria(IPossibility associatedPossibility, int originalPosition)
            {
                m_associatedPossibility = associatedPossibility;
                OriginalPosition = originalPosition;
            }

            public IPossibility AssociatedPossibility
            {
                get { return m_associatedPossibility; }
            }

            public Dictionary<int, int> NumberOfAddedNodesPerLevelDictionary
            {
                get { return m_numberOfAddedNodesPerLevelDictionary; }
            }

            /// <summary>
            /// Orders by RemovedWeight, then AddedWeight, then the per-position insert counts, then
            /// original position. Because 1 &lt;&lt; i is larger than the sum of all lower bits, a
            /// change at a later hint position outweighs changes at every earlier one.
            /// </summary>
            int IComparable<MinimizeTerminaisonChangeCriteria>.CompareTo(MinimizeTerminaisonChangeCriteria other)
            {
                if (RemovedWeight < other.RemovedWeight)
                {
                    return -1;
                }
                if (RemovedWeight > other.RemovedWeight)
                {
                    return 1;
                }
                if (AddedWeight < other.AddedWeight)
                {
                    return -1;
                }
                if (AddedWeight > other.AddedWeight)
                {
                    return 1;
                }

                // Equal AddedWeight means inserts happened at the same positions, so both
                // dictionaries hold the same keys; differing counts throw NotSupportedException.
                Guard.ThrowIfTrue((NumberOfAddedNodesPerLevelDictionary.Count != other.NumberOfAddedNodesPerLevelDictionary.Count), new System.NotSupportedException("Unexpected condition in MinimizeTerminaisonChangeCriteria.CompareTo"));

                int addDif = 0;
                var e = NumberOfAddedNodesPerLevelDictionary.GetEnumerator();
                var e2 = other.NumberOfAddedNodesPerLevelDictionary.GetEnumerator();
                // Entries are paired in enumeration order, and addDif keeps the result from the
                // last position where the counts differ, since earlier differences are
                // overwritten.
                while (e.MoveNext())
                {
                    e2.MoveNext();
                    if (e.Current.Value < e2.Current.Value)
                    {
                        addDif = -1;
                    }
                    else if (e.Current.Value > e2.Current.Value)
                    {
                        addDif = 1;
                    }
                }

                if (addDif == 0)
                {
                    // The original index breaks any remaining tie, so equal possibilities keep
                    // their input order even though List.Sort itself is not stable.
                    addDif = OriginalPosition.CompareTo(other.OriginalPosition);
                }

                return addDif;
            }
        }
        
        /// <summary>
        /// Scores each possibility against the hint sequence, sorts the scores in ascending order
        /// and returns a new array in that order; the input array is only read.
        /// </summary>
        public static IPossibilityArray MinimizeTerminaisonChange(IPossibilityArray possibilitiesToSort, ICollection<ITestCanvasNodeId> hintTestToMinimizeChangesFrom)
        {
            List<MinimizeTerminaisonChangeCriteria> listToSort = new List<MinimizeTerminaisonChangeCriteria>();

            int originalPosition = 0;

            foreach (IPossibility possibility in possibilitiesToSort.Array)
            {
                int i = 0;
                int numberOfAddedNodes = 0;
                int numberOfRemovedNodes = 0;

                var aft = new MinimizeTerminaisonChangeCriteria(possibility, originalPosition);
                foreach (ITestCanvasNodeId canvasNodeId in hintTestToMinimizeChangesFrom)
                {
                    int pos = possibility.Composition.IndexOf(canvasNodeId);
                    if (pos == -1)
                    {
                        numberOfRemovedNodes++;
                        aft.RemovedWeight += (1 << i);
                    }
                    else
                    {
                        // The expected position is i adjusted by the nodes inserted and dropped so
                        // far; a larger actual position means nbAdd nodes were inserted before
                        // this hint node, while a smaller one adds nothing. Example: with hint
                        // [A,B,C] and possibility [A,X,C,Y], B is missing (RemovedWeight 2), and C
                        // sits at 2, where 2-2-0+1 gives 1 insert (AddedWeight 4, entry [2]=1).
                        int nbAdd = pos - i - numberOfAddedNodes + numberOfRemovedNodes;
                        if (nbAdd > 0)
                        {
                            aft.AddedWeight += (1 << i);
                            aft.NumberOfAddedNodesPerLevelDictionary[i] = nbAdd;
                            numberOfAddedNodes += nbAdd;
                        }
                    }
                    i++;
                }

                // Nodes left after the last hint node count as inserts at position hint.Count. In
                // the example, 4-3-1+1 gives 1, which adds 8 for an AddedWeight of 12 and sets
                // entry [3]=1.
                int afterCount = possibility.Composition.Count - hintTestToMinimizeChangesFrom.Count - numberOfAddedNodes + numberOfRemovedNodes;
                if (afterCount > 0)
                {
                    aft.AddedWeight += (1 << hintTestToMinimizeChangesFrom.Count);
                    aft.NumberOfAddedNodesPerLevelDictionary[hintTestToMinimizeChangesFrom.Count] = afterCount;
                }

                listToSort.Add(aft);

                originalPosition++;
            }

            listToSort.Sort();

            IPossibilityArray result = new PossibilityArray();
            foreach(MinimizeTerminaisonChangeCriteria aft in listToSort)
            {
                result.Add(aft.AssociatedPossibility);
            }

            return result;
        }
    }
}
