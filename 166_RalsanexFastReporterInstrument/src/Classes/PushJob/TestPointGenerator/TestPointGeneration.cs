/*
 * Expands an iterator tree into concrete test points and also builds name lists from a pair of
 * range bounds. GenerateTestPointsUsingIterator and ProcessChildren recurse through the tree. They
 * share one iteratorValues dictionary and one globalIterators list, and both are changed in place
 * on the way down. CreateTestPointFromIterator reads them at the leaves to fill the [name]
 * placeholders. GenerateTestPointNames splits the two bounds into tokens, makes one iterator for
 * each token pair, and takes the product of their values. The auto-identifier methods build
 * sequence generators and a total count, and then turn one step of those generators into
 * identifiers and a name.
 */
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Group = System.Text.RegularExpressions.Group;
using GroupCollection = System.Text.RegularExpressions.GroupCollection;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob.TestPointGenerator
{
    internal static class TestPointGeneration
    {
        /// <summary>
        /// Entry point and recursive step for one iterator node, with each nested level acting as a
        /// nested loop. A scoped node sets its own value and then processes its children once per
        /// value, so siblings below it see every combination. A global node only registers itself,
        /// and its value is resolved later at each test point.
        /// </summary>
        public static void GenerateTestPointsUsingIterator(TestUnitJobDefinition testUnitJobDefinition, CloudJobTestsDefinition cloudJobTestsDefinition,
                                                           Model.Iterator iterator, Dictionary<string, string>? iteratorValues = null,
                                                           List<IJobTestPointIterator>? globalIterators = null)
        {
            // Defaults apply only to the top-level call. Recursive calls pass these same instances
            // down, so every level reads and writes one shared dictionary and one shared list.
            if (iteratorValues == null)
            {
                iteratorValues = new Dictionary<string, string>();
            }

            if (globalIterators == null)
            {
                globalIterators = new List<IJobTestPointIterator>();
            }

            var jobIterator = TestPointIterator.CreateJobTestPointIterator(iterator);
            if (jobIterator.IteratorType == IteratorType.Global)
            {
                // The list is not trimmed when this call returns, so a global iterator registered
                // here stays visible to sibling subtrees that are processed after it.
                globalIterators.Add(jobIterator);
                ProcessChildren(testUnitJobDefinition, cloudJobTestsDefinition, iterator, iteratorValues, globalIterators);
            }
            else
            {
                foreach (var iteratorValue in jobIterator.GetValues())
                {
                    // This overwrites the previous value for the same name. After the loop the
                    // last value stays in the dictionary.
                    iteratorValues[iterator.Name] = iteratorValue;
                    ProcessChildren(testUnitJobDefinition, cloudJobTestsDefinition, iterator, iteratorValues, globalIterators);
                }
            }
        }

        /// <summary>
        /// Returns an empty list when both bounds are blank and a single item when they are equal.
        /// Otherwise it returns every combination of the token ranges, with the first token varying
        /// slowest.
        /// </summary>
        public static List<string> GenerateTestPointNames(string from, string to)
        {
            if (string.IsNullOrWhiteSpace(from) && string.IsNullOrWhiteSpace(to))
            {
                return new List<string>();
            }

            if (from.Equals(to))
            {
                return new List<string>() { from };
            }

            // Throws ArgumentException when the bounds do not split into matching token kinds.
            var iterators = GetIterators(from, to);
            return GenerateTestPointNamesUsingIterators(iterators);
        }

        /// <summary>
        /// The total is the product of the largest sequence length at each auto-increment level, so
        /// fields that share a level count only once. For example, level 1 with lengths 4 and 2 and
        /// level 2 with length 3 gives 4 × 3 = 12.
        /// </summary>
        public static List<AutoIdentifierSequenceGenerator> GetAutoIdentifierSequenceGenerators(out int totalTestPoints,
                                                              Dictionary<Field, string> autoIdentifiersSequence)
        {
            if (autoIdentifiersSequence.Count == 0)
            {
                totalTestPoints = 0;
                return new List<AutoIdentifierSequenceGenerator>();
            }

            int autoIncrementLevel = 0;
            Dictionary<int, int> maxSequenceLengthPerAutoIncrementLevel = new Dictionary<int, int>();

            var sequenceList = new List<AutoIdentifierSequenceGenerator>();
            // Fields captioned "None", either localized or literal, take no part in the sequences
            // or the count.
            foreach (var pair in autoIdentifiersSequence.Where(pair => pair.Key.Caption != Resources.None && pair.Key.Caption != "None"))
            {
                if(pair.Key is CustomIdentifierField sequenceField)
                {
                    // A custom field sets the level explicitly. Later plain fields continue from
                    // that level, so the order custom level 1, plain, plain gives levels 1, 2, 3,
                    // and the order plain, custom level 1, plain gives 1, 1, 2.
                    autoIncrementLevel = sequenceField.AutoIncrementLevel;
                }
                else
                {
                    autoIncrementLevel++;
                }

                AutoIdentifierSequenceGenerator sequence = new AutoIdentifierSequenceGenerator(pair.Key.Caption, pair.Value, 0, autoIncrementLevel);
                sequenceList.Add(sequence);

                FillSequenceLengthPerLevel(sequence, maxSequenceLengthPerAutoIncrementLevel, autoIncrementLevel);
            }

            // When every field was filtered out the dictionary is empty and there are no points.
            totalTestPoints = maxSequenceLengthPerAutoIncrementLevel.Count == 0
                ? 0
                : maxSequenceLengthPerAutoIncrementLevel.Values.Aggregate((agg, current) => agg * current);

            return sequenceList;
        }

        /// <summary>
        /// Takes one value from each generator. Every value is stored under its caption, and Add
        /// throws when two generators share a caption. Only non-blank values are joined with "_"
        /// into the name, so the values "A", "" and "3" give the name "A_3".
        /// </summary>
        public static (Dictionary<string, string> Identifiers, StringBuilder Name) GetTestPointNameAndIdentifiers(List<AutoIdentifierSequenceGenerator> sequenceList)
        {
            Dictionary<string, string> identifiers = new Dictionary<string, string>();
            var name = new StringBuilder();
            foreach (var seq in sequenceList)
            {
                string value = seq.GetIdentifierValue();
                identifiers.Add(seq.Caption, value);

                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (name.Length > 0)
                    {
                        name.Append("_");
                    }

                    name.Append(value);
                }
            }

            return (identifiers, name);
        }

        private static List<IJobTestPointIterator> GetIterators(string from, string to)
        {
            // Splits a string into tokens, where each token is a run of digits, one uppercase
            // letter, one lowercase letter, or any other single character. Only one group succeeds
            // per match, so each token has exactly one kind.
            var regexPattern = "([0-9]{1,})|([A-Z]{1})|([a-z]{1})|(.)";

            var fromSep = Regex.Matches(from, regexPattern);
            var toSep = Regex.Matches(to, regexPattern);

            // Tokens are paired by position, so both bounds must have the same token count. For
            // example, "A1" and "B10" each have two tokens, while "A1" and "AB1" do not match.
            if (fromSep.Count != toSep.Count)
            {
                throw new ArgumentException("Invalid Entries");
            }

            List<IJobTestPointIterator> iterators = new List<IJobTestPointIterator>();
            int i = 0;
            while (i < fromSep.Count)
            {
                GroupCollection fromGrps = fromSep[i].Groups;
                GroupCollection toGrps = toSep[i].Groups;

                int countBefore = iterators.Count;
                AddIntIterator(fromGrps[1], toGrps[1], iterators);
                AddCharIterator(fromGrps[2], toGrps[2], iterators);
                AddCharIterator(fromGrps[3], toGrps[3], iterators);
                // Mixed case forms a range in the case of the start character. For example, "A" to
                // "c" becomes A to C, and "a" to "C" becomes a to c.
                AddCrossCaseCharIterators(fromGrps[2], toGrps[2], fromGrps[3], toGrps[3], iterators);
                // Two other characters also form a range. For example, "-" to "/" iterates the
                // characters between them.
                AddCharIterator(fromGrps[4], toGrps[4], iterators);

                // No iterator was added, which means the token kinds differ, such as a digit run
                // paired with a letter.
                if (iterators.Count == countBefore)
                {
                    throw new ArgumentException("Invalid Entries");
                }

                i++;
            }

            return iterators;
        }

        private static void AddIntIterator(Group startGrp, Group endGrp, List<IJobTestPointIterator> iterators)
        {
            if (startGrp.Success && endGrp.Success)
            {
                iterators.Add(CreateIntIterator(startGrp.Value, endGrp.Value));
            }
        }

        private static void AddCharIterator(Group startGrp, Group endGrp, List<IJobTestPointIterator> iterators)
        {
            if (startGrp.Success && endGrp.Success)
            {
                iterators.Add(CreateCharIterator(startGrp.Value, endGrp.Value));
            }
        }

        private static void AddCrossCaseCharIterators(Group startGrpCap, Group endGrpCap, Group startGrpSmall, Group endGrpSmall, List<IJobTestPointIterator> iterators)
        {
            if (startGrpCap.Success && endGrpSmall.Success)
            {
                iterators.Add(CreateCharIterator(startGrpCap.Value, endGrpSmall.Value.ToUpper()));
            }
            else if (startGrpSmall.Success && endGrpCap.Success)
            {
                iterators.Add(CreateCharIterator(startGrpSmall.Value, endGrpCap.Value.ToLower()));
            }
        }

        private static JobTestPointIteratorInt CreateIntIterator(string start, string end)
        {
            // Width is kept only when both digit runs have the same length. For example, "001" to
            // "100" gives 3, and "1" to "10" gives 0.
            var size = start.Length == end.Length ? start.Length : 0;
            var step = 1;

            // Digit runs that are too large for an int make int.Parse throw OverflowException.
            int startInt = int.Parse(start);
            int endInt = int.Parse(end);
            // A start greater than the end counts down, so "9" to "3" is descending.
            Order order = startInt <= endInt ? Order.Asc : Order.Desc;

            return new JobTestPointIteratorInt(string.Empty, startInt, step, order, size, end: endInt);
        }

        private static JobTestPointIteratorChar CreateCharIterator(string start, string end)
        {
            var startChar = start[0];
            var endChar = end[0];
            Order order = startChar <= endChar ? Order.Asc : Order.Desc;

            return new JobTestPointIteratorChar(string.Empty, startChar, 1, order, endChar);
        }

        /// <summary>
        /// Builds the cartesian product depth-first by passing the growing prefix down the
        /// recursion. For iterators yielding {A, B} and {1, 2}, the result is A1, A2, B1, B2. The
        /// list must not be empty, because index 0 is read directly.
        /// </summary>
        private static List<string> GenerateTestPointNamesUsingIterators(List<IJobTestPointIterator> iterators, string prefix = "", int index = 0)
        {
            var ret = new List<string>();
            var values = iterators[index].GetValues();
            foreach (var value in values)
            {
                if (index < iterators.Count - 1)
                {
                    ret.AddRange(GenerateTestPointNamesUsingIterators(iterators, prefix + value, index + 1));
                    // The inner iterator is reset after each full pass so it yields its values
                    // again for the next outer value.
                    iterators[(index + 1)].Reset();
                }
                else
                {
                    ret.Add(prefix + value);
                }
            }

            return ret;
        }

        private static void ProcessChildren(TestUnitJobDefinition testUnitJobDefinition, CloudJobTestsDefinition cloudJobTestsDefinition, Model.Iterator iterator,
                                            Dictionary<string, string> iteratorValues, List<IJobTestPointIterator>? globalIterators)
        {
            foreach (var child in iterator.Children)
            {
                // A child with a test point is handled as a leaf even if it also has an iterator.
                // A child with neither is skipped.
                if (child.TestPoint != null)
                {
                    CreateTestPointFromIterator(testUnitJobDefinition, cloudJobTestsDefinition, child.TestPoint, iteratorValues, globalIterators);
                }
                else if (child.Iterator != null)
                {
                    GenerateTestPointsUsingIterator(testUnitJobDefinition, cloudJobTestsDefinition, child.Iterator, iteratorValues, globalIterators);
                }
            }
        }

        private static void CreateTestPointFromIterator(TestUnitJobDefinition testUnitJobDefinition, CloudJobTestsDefinition cloudJobTestsDefinition,
                                                        CloudJobTestPoint cloudJobTestPoint, Dictionary<string, string> iteratorValues,
                                                        List<IJobTestPointIterator>? globalIterators)
        {
            // A test point whose test type set is not in the definition produces nothing, and it
            // is not reported as an error.
            var selectedTestTypeSet = cloudJobTestsDefinition.TestTypeSets.FirstOrDefault(set => set.TestTypeSetId == cloudJobTestPoint.TestTypeSetId);
            if (selectedTestTypeSet == null)
            {
                return; // No test type set, no test point, so just return.
            }

            // Each global iterator writes every value it yields under its name, so only the value
            // yielded last is left for the placeholders. Callers always pass a non-null list,
            // because GenerateTestPointsUsingIterator supplies one.
            foreach (var globaliterator in globalIterators!)
            {
                var values = globaliterator.GetValues();
                foreach (var iteratorValue in values)
                {
                    iteratorValues[globaliterator.Name] = iteratorValue;
                }
            }

            // One test point is added per test type in the set, and each gets a new Guid. They
            // share the same resolved name and identifiers.
            foreach (var testType in selectedTestTypeSet.TestTypes!)
            {
                var testPoint = new TestPoint()
                {
                    TestId = Guid.NewGuid(),
                    Name = ReplaceIteratorValues(cloudJobTestPoint.Name!, iteratorValues),
                    Identifiers = cloudJobTestPoint.Identifiers!.ToDictionary(kvp => kvp.Key, kvp => ReplaceIteratorValues(kvp.Value, iteratorValues)),
                    Type = testType.Type,
                    SubType = testType.SubType
                };
                testUnitJobDefinition.TestPointNames.Add(testPoint);
            }
        }

        /// <summary>
        /// Replaces each "[key]" with its current value, in key order. For example, "P_[row]_[col]"
        /// with row=3 and col=B becomes "P_3_B". Placeholders that have no value are left as they
        /// are.
        /// </summary>
        private static string ReplaceIteratorValues(string name, Dictionary<string, string> iteratorValues)
        {
            return iteratorValues.Keys.Aggregate(name, (current, key) => current.Replace($"[{key}]", iteratorValues[key]));
        }

        private static void FillSequenceLengthPerLevel(AutoIdentifierSequenceGenerator sequence,
                                                       Dictionary<int, int> sequenceLengthPerLevel,
                                                       int autoincrementLevel)
        {
            // Keeps the longest stop count seen for each level, which
            // GetAutoIdentifierSequenceGenerators later multiplies.
            var sequenceLength = sequence.GetStopCount();
            if (!sequenceLengthPerLevel.ContainsKey(autoincrementLevel))
            {
                sequenceLengthPerLevel.Add(autoincrementLevel, sequenceLength);
            }
            else if (sequenceLength > sequenceLengthPerLevel[autoincrementLevel])
            {
                sequenceLengthPerLevel[autoincrementLevel] = sequenceLength;
            }
        }
    }
}
