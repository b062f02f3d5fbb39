using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Builds test identifiers as the cartesian product of several pattern generators, one
    /// generator per level, joined level by level with each level's separator.
    /// </summary>
    internal class IdentifiersGenerator : IIdentifiersGenerator
    {
        /// <summary>
        /// Caps how many identifiers are produced. A positive maxCount passed to the constructor
        /// replaces the default of 10000.
        /// </summary>
        private readonly int m_maxAllowedIdentifiers = 10000; // max number of generated identifiers
        
        private readonly List<IIdentifierPatternGenerator> m_identifierPatternGenerators; 

        public IdentifiersGenerator(IEnumerable<IIdentifierGeneratorInput> identifierGeneratorInputs, int maxCount)
        {
            // Null or empty input throws, so there is always at least one pattern generator
            // afterwards.
            if (identifierGeneratorInputs == null || !identifierGeneratorInputs.Any())
            {
                throw new ArgumentOutOfRangeException();
            }

            // A zero or negative maxCount keeps the default cap.
            if (maxCount > 0)
            {
                m_maxAllowedIdentifiers = maxCount;
            }

            m_identifierPatternGenerators = new List<IIdentifierPatternGenerator>();

            foreach (IIdentifierGeneratorInput identifierGeneratorInput in identifierGeneratorInputs)
            {
                // Each level gets the same cap, so no single level can expand past it.
                m_identifierPatternGenerators.Add(new IdentifierPatternGenerator(identifierGeneratorInput, m_maxAllowedIdentifiers));
            }
        }

        public IEnumerable<string> GetPreviewIdentifiers()
        {
            // this method will generate identifier without any name (string) value, preview case is when the user does not want to describe test..
            // in that case "test identifier" is equal to last level "string" value..
            // so in that case there is no need to build linked list of objects of test identifier class type.. and we can use simple string array
            
            Dictionary<string, List<ICustomIdentifier>> identifiers = GenerateIdentifiersInternal(false);
            // Keys are the full identifier strings in generation order. The value lists are left
            // empty because custom identifiers are skipped here.
            return identifiers.Keys;
        }

        /// <inheritdoc />
        public IEnumerable<ITestIdentifier> GetIdentifiers()
        {
            // this method will generate test identifier object, in this model "string" value will be custom identifier and we will convert 
            // any "IIdentifierPatternGenerator" into linked list of "TestIdentifier" classes...
            // for example in case of A3.B3.C3 there will be, A3
            //                                                  |-- B3
            //                                                    |-- C3
            // A3 -> B3 -> C3, with Next & Prev links..

            var ret = new List<ITestIdentifier>();
            
            // Each identifier is linked to the one generated just before it, so the result forms a
            // chain by unique identifier. The first has no previous link and the last has no next
            // link.
            Dictionary<string, List<ICustomIdentifier>> identifiers = GenerateIdentifiersInternal();
            foreach (string identifier in identifiers.Keys)
            {
                var newTestIdentifier = new TestIdentifier(identifier, identifiers[identifier]);
                var count = ret.Count;
                if (count > 0)
                {
                    LinkToPreviousTestIndetifier(ret[count - 1],newTestIdentifier); // needed to link it..
                }
                ret.Add(newTestIdentifier);
            }
            
            return ret;
        }

        /// <inheritdoc />
        public void Validate()
        {
            foreach (IIdentifierPatternGenerator identifierPatternGenerator in m_identifierPatternGenerators)
            {
                var validator = new IdentifierInputValidator(identifierPatternGenerator.IdentifierGeneratorInput);
                validator.Validate();
            }
        }

        private void LinkToPreviousTestIndetifier(ITestIdentifier prevJobIdentifier, ITestIdentifier currentJobIdentifier)
        {
            if (prevJobIdentifier != null)
            {
                var prev = (TestIdentifier) prevJobIdentifier;
                var current = (TestIdentifier) currentJobIdentifier;
                prev.NextObjectUniqueIdentifier = currentJobIdentifier.ObjectUniqueIdentifier;
                current.PreviousObjectUniqueIdentifier = prevJobIdentifier.ObjectUniqueIdentifier;
            }
        }

        /// <summary>
        /// Enumerates combinations like an odometer, with the last level changing fastest. For
        /// example, levels A1..A2 and B1..B3 with separator "." give A1.B1, A1.B2, A1.B3, A2.B1,
        /// A2.B2, A2.B3. Validation runs first and throws before anything is generated.
        /// </summary>
        internal Dictionary<string, List<ICustomIdentifier>> GenerateIdentifiersInternal(bool generateCustomIdentifiers = true)
        {
            // needed to validate input value..

            var result = new Dictionary<string, List<ICustomIdentifier>>();

            Validate();

            if (m_identifierPatternGenerators.Count <= 0)
            {
                return result;
            }

            int dimension = m_identifierPatternGenerators.Count;
            var counter = new int[dimension];
            var maxCounter = new int[dimension];

            // initialize counter
            for (int i = 0; i < dimension; i++)
            {
                counter[i] = 0;
            }

            // get maximum count for each dimension
            for (int i = 0; i < dimension; i++)
            {
                maxCounter[i] = m_identifierPatternGenerators[i].GetPatterns().Length;
            }

            bool bStop = false;
            while (!bStop)
            {
                var identifier = string.Empty;
                var customIdentifierList = new List<ICustomIdentifier>();

                // generate new string..
                // CAUTION:this algorithm depends on "m_identifierPatternGenerators" collection to have order...
                for (int i = 0; i < dimension; i++)
                {
                    if (i > 0)
                    {
                        // The separator comes from the previous level, so the last level's
                        // separator is never used.
                        identifier += m_identifierPatternGenerators[i - 1].IdentifierGeneratorInput.Separator;
                    }
                    var index = counter[i];
                    identifier += m_identifierPatternGenerators[i].GetPatterns()[index];
                    if (generateCustomIdentifiers)
                    {
                        customIdentifierList.Add(new CustomIdentifier(m_identifierPatternGenerators[i].IdentifierGeneratorInput.Name)
                        {
                            Value = m_identifierPatternGenerators[i].GetPatterns()[index]
                        });
                    }
                }

                // add to result..
                result.Add(identifier, customIdentifierList);
                // Stops at the cap even partway through the product, and the remaining
                // combinations are dropped.
                if (result.Count >= m_maxAllowedIdentifiers)
                {
                    break;
                }

                // Increments the last counter. On overflow it resets that counter to zero and
                // carries into the level before it.
                int q = dimension - 1;
                do
                {
                    counter[q] = counter[q] + 1;
                    if (counter[q] >= maxCounter[q])
                    {
                        counter[q] = 0;
                        q--;
                    }
                    else
                    {
                        break;
                    }
                } while (q >= 0);

                // A carry past the first level means every combination has been emitted.
                if (q < 0)
                {
                    bStop = true;
                }
            }

            return result;
        }
    }
}
