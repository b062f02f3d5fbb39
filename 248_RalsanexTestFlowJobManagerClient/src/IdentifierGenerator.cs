/*
 * Turns a From/To string pair into a list of identifier strings, like an odometer over every
 * position where the two differ. IdentifierInputValidator checks the pair position by position.
 * IdentifierPatternGenerator then splits it into incrementers: a digit run becomes a numeric
 * incrementer and a single letter becomes a CharacterPatterns. It combines their values into
 * patterns, with the rightmost incrementer varying fastest, up to a count cap.
 * IdentifierGeneratorFactory is the entry point that hands inputs to an identifiers generator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Produces the successive single-character values for one position of the identifier, from
    /// m_from to m_to in either direction.
    /// </summary>
    internal class CharacterPatterns : IIdentifierPatterns
    {
        private readonly char m_from;
        private readonly char m_to;

        public CharacterPatterns(int indexinString, char from, char to)
        {
            IndexInAString = indexinString;
            m_from = from;
            m_to = to;
        }

        public int IndexInAString { get; private set; }

        public string[] GetIncrementStrings(int maxCount)
        {
            var increments = new List<string>();

            // Equal bounds yield one value; otherwise the loop walks up or down by char code, so
            // 'c'..'a' gives "c", "b", "a".
            if (m_from == m_to)
            {
                increments.Add(m_from.ToString());
            }
            else if (m_from < m_to)
            {
                for (char i = m_from; i <= m_to && increments.Count <= maxCount; i++)
                {
                    increments.Add(i.ToString());
                }
            }
            else
            {
                for (char i = m_from; i >= m_to && increments.Count <= maxCount; i--)
                {
                    increments.Add(i.ToString());
                }
            }

            return increments.ToArray();
        }
    }

    /// <summary>
    /// Accepts a non-numeric From/To character pair. A pair that is not two letters must be
    /// identical ('-'..'-' passes, '-'..'a' fails). Two letters must share case ('a'..'z' passes,
    /// 'a'..'Z' and 'A'..'z' fail).
    /// </summary>
    internal class CharacterPatternValidator : IIdentifierPatternValidator<char>
    {
        public bool Validate(char from, char to)
        {
            if (!Char.IsLetter(from) || !Char.IsLetter(to))
            {
                if (!from.Equals(to))
                    return false;
            }

            if ((Char.IsUpper(from) && !Char.IsUpper(to)) ||
                (Char.IsLower(from) && !Char.IsLower(to)))
            {
                return false;
            }

            return true;
        }
    }

    internal sealed class IdentifierGeneratorFactory : IIdentifierGeneratorFactory
    {
        /// <summary>
        /// Each call builds a new generator from the inputs and the cap, so nothing is carried over
        /// between calls.
        /// </summary>
        public IEnumerable<ITestIdentifier> For(IEnumerable<IIdentifierGeneratorInput> inputs, int maxCount)
        {
            var generator = new IdentifiersGenerator(inputs, maxCount);
            return generator.GetIdentifiers();
        }

        public IEnumerable<string> ForPreview(IEnumerable<IIdentifierGeneratorInput> inputs, int maxCount)
        {
            var generator = new IdentifiersGenerator(inputs, maxCount);
            return generator.GetPreviewIdentifiers();
        }

        public IIdentifierGeneratorInput CreateIdentifierGeneratorInput(string identifierName, string from, string to, string separator)
        {
            return new IdentifierGeneratorInput(identifierName, from, to, separator);
        }
    }

    internal class IdentifierGeneratorInput: IIdentifierGeneratorInput
    {
        /// <summary>
        /// Gives an input with every string empty, which still receives its own UniqueObjectId.
        /// </summary>
        internal IdentifierGeneratorInput()
            : this(string.Empty, string.Empty, string.Empty, string.Empty)
        {
        }

        public IdentifierGeneratorInput(string identifierName, string from, string to, string separator)
        {
            this.Name = identifierName;
            this.From = from;
            this.To = to;
            this.Separator = separator;
            // A new Guid per instance, so two inputs with identical text are still told apart.
            this.UniqueObjectId = Guid.NewGuid();
        }

        public Guid UniqueObjectId { get; private set; }

        public string Name { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public string Separator { get; set; }
    }

    /// <summary>
    /// Checks one input before generation: From and To must be the same length, and each position
    /// must pass the numeric or the character validator.
    /// </summary>
    internal class IdentifierInputValidator : IIdentifierInputValidator
    {
        private readonly IIdentifierGeneratorInput m_identifierGeneratorInput;
        private readonly IIdentifierPatternValidator<char> m_numericPatternValidator;
        private readonly IIdentifierPatternValidator<char> m_characterPatternValidator;

        public IdentifierInputValidator(IIdentifierGeneratorInput identifierGeneratorInput)
        {
            m_identifierGeneratorInput = identifierGeneratorInput;
            m_numericPatternValidator = new NumericPatternValidator();
            m_characterPatternValidator = new CharacterPatternValidator();
        }

        public void Validate()
        {
            if (m_identifierGeneratorInput.From.Length != m_identifierGeneratorInput.To.Length)
            {
                // The length check must come first, because the loop below indexes To with
                // positions taken from From.
                throw new InvalidInputLengthException(m_identifierGeneratorInput);
            }

            for (int i = 0; i < m_identifierGeneratorInput.From.Length; i++)
            {
                // Whether From's character is numeric picks the validator; To's character at the
                // same position is not classified separately.
                if (!(Char.IsNumber(m_identifierGeneratorInput.From[i])
                    ? m_numericPatternValidator.Validate(m_identifierGeneratorInput.From[i], m_identifierGeneratorInput.To[i])
                    : m_characterPatternValidator.Validate(m_identifierGeneratorInput.From[i], m_identifierGeneratorInput.To[i])))
                {
                    throw new InvalidInputFormatException(m_identifierGeneratorInput);
                }
            }
        }
    }

    /// <summary>
    /// Expands one input into at most m_allowedPatternCount identifier strings, caching the result
    /// after the first call.
    /// </summary>
    internal class IdentifierPatternGenerator : IIdentifierPatternGenerator
    {
        private readonly int m_allowedPatternCount;
        private readonly IIdentifierGeneratorInput m_identifierGeneratorInput;
        private string[] m_patternStrings;

        public IdentifierPatternGenerator(IIdentifierGeneratorInput identifierGeneratorInput, int maxAllowedPatternCount)
        {
            m_identifierGeneratorInput = identifierGeneratorInput;
            m_allowedPatternCount = maxAllowedPatternCount;
        }

        public IIdentifierGeneratorInput IdentifierGeneratorInput
        {
            get { return m_identifierGeneratorInput; }
        }

        public string[] GetPatterns()
        {
            // The patterns are built once and reused; later calls return the same array instance.
            if (m_patternStrings != null)
            {
                return m_patternStrings;
            }

            m_patternStrings = GetPatternsInternal();
            return m_patternStrings;
        }

        private string[] GetPatternsInternal()
        {
            var incrementPatterns = GetIncrementerList(m_identifierGeneratorInput.From, m_identifierGeneratorInput.To);
            // When no position differs, the single result is From itself.
            if (incrementPatterns.Count == 0)
            {
                return new[] {m_identifierGeneratorInput.From};
            }

            var patterns = new List<string>();
            foreach (var incrementPattern in incrementPatterns)
            {
                // The first incrementer writes onto From. Each later one writes onto every pattern
                // built so far, multiplying the count.
                var existingPatterns = patterns.Count == 0 ? new[] {m_identifierGeneratorInput.From} : patterns.ToArray();
                // For later incrementers the first value is skipped because the existing patterns
                // already hold it. For example, From "aA" to "bB" gives "aA", "aB", then "bA",
                // "bB".
                foreach (var incrementString in patterns.Count == 0
                    ? incrementPattern.GetIncrementStrings(m_allowedPatternCount)
                    : incrementPattern.GetIncrementStrings(m_allowedPatternCount).Skip(1))
                {
                    foreach (var patternString in existingPatterns)
                    {
                        string pattern = patternString.ReplaceAt(incrementPattern.IndexInAString, incrementString);
                        patterns.Add(pattern);
                        // Generation stops as soon as the cap is reached, even partway through an
                        // incrementer's values.
                        if (patterns.Count >= m_allowedPatternCount)
                        {
                            return patterns.ToArray();
                        }
                    }
                }
            }

            return patterns.ToArray();
        }

        /// <summary>
        /// Builds one incrementer per differing letter position and one per digit run that starts
        /// at a differing digit, ordered right to left.
        /// </summary>
        private List<IIdentifierPatterns> GetIncrementerList(string from, string to)
        {
            var incrementPatterns = new List<IIdentifierPatterns>();
            for (int i = 0; i < from.Length; i++)
            {
                if (!from[i].Equals(to[i]))
                {
                    // A numeric incrementer starts at the first differing digit and runs to the
                    // end of From's digit run. So "A10".."A25" gives one incrementer over
                    // "10".."25", while "A10".."A19" covers only the last digit, "0".."9".
                    if (Char.IsNumber(from, i))
                    {
                        int incremementLength = 0;
                        var formatString = string.Empty;

                        do
                        {
                            incremementLength++;
                            i++;
                            // The format string gets one "0" per digit, so the generated numbers
                            // keep the run's fixed width.
                            formatString += "0";
                        } while (i < from.Length && Char.IsNumber(from, i));
                        var temp = from.Substring(i - incremementLength, incremementLength);
                        var temp1 = to.Substring(i - incremementLength, incremementLength);
                        // Runs longer than 15 digits are rejected before being converted to long.
                        if (temp.Length > 15 || temp1.Length > 15)
                        {
                            throw new InvalidInputNumberLengthException(m_identifierGeneratorInput);
                        }

                        long fromNumber = Convert.ToInt64(temp);
                        long toNumber = Convert.ToInt64(temp1);

                        IIdentifierPatterns incrementer = new NumericPatterns(i - incremementLength, fromNumber, toNumber, formatString);
                        incrementPatterns.Add(incrementer);
                        // This steps back one place because the do/while has already moved i past
                        // the run and the for loop will advance it again.
                        i--;
                    }
                    else
                    {
                        IIdentifierPatterns incrementer = new CharacterPatterns(i, from.ElementAt(i), to.ElementAt(i));
                        incrementPatterns.Add(incrementer);
                    }
                }
            }

            // Reversing puts the rightmost incrementer first, so it becomes the fastest-varying
            // position in GetPatternsInternal.
            incrementPatterns.Reverse(0, incrementPatterns.Count);
            return incrementPatterns;
        }
    }
   
}
