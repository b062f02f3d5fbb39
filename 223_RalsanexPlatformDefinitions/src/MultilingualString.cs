using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions
{
    /// <summary>
    /// A text held in several languages, one string per culture name ("" for the invariant text).
    /// The text shown is the one of the current UI culture, else of its parent cultures, else the
    /// invariant text.
    /// </summary>
    [Serializable]
    public sealed class MultilingualString : ICloneable, ISerializableInfo
    {
        private const string CulturesField = "Cultures";
        private const string TextsField = "Texts";

        private readonly Dictionary<string, string> texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public MultilingualString()
        {
        }

        /// <summary>
        /// Creates a string whose invariant text is <paramref name="invariantText"/>.
        /// </summary>
        public MultilingualString(string invariantText)
        {
            this[CultureInfo.InvariantCulture] = invariantText;
        }

        private MultilingualString(MultilingualString source)
        {
            this.texts = new Dictionary<string, string>(source.texts, StringComparer.OrdinalIgnoreCase);
        }

        private MultilingualString(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                string[] cultures = (string[])info.GetValue(CulturesField, typeof(string[]));
                string[] values = (string[])info.GetValue(TextsField, typeof(string[]));
                for (int i = 0; i < cultures.Length; i++)
                {
                    this.texts[cultures[i]] = values[i];
                }
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets the text for <paramref name="culture"/> or its nearest parent culture, null when
        /// none of them nor the invariant culture has a text; sets the text of that culture.
        /// </summary>
        public string this[CultureInfo culture]
        {
            get
            {
                for (CultureInfo c = culture; ; c = c.Parent)
                {
                    string text;
                    if (this.texts.TryGetValue(c.Name, out text))
                    {
                        return text;
                    }

                    if (c.Name.Length == 0)
                    {
                        return null;
                    }
                }
            }
            set
            {
                this.texts[culture.Name] = value;
            }
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(CulturesField, this.texts.Keys.ToArray());
            info.AddValue(TextsField, this.texts.Values.ToArray());
        }

        public object Clone()
        {
            return new MultilingualString(this);
        }

        /// <summary>
        /// Equal when both hold the same texts for the same cultures.
        /// </summary>
        public override bool Equals(object obj)
        {
            MultilingualString other = obj as MultilingualString;
            if (other == null || other.texts.Count != this.texts.Count)
            {
                return false;
            }

            foreach (KeyValuePair<string, string> pair in this.texts)
            {
                string text;
                if (!other.texts.TryGetValue(pair.Key, out text) || !String.Equals(text, pair.Value))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            foreach (KeyValuePair<string, string> pair in this.texts)
            {
                hash ^= StringComparer.OrdinalIgnoreCase.GetHashCode(pair.Key) ^ (pair.Value == null ? 0 : pair.Value.GetHashCode());
            }

            return hash;
        }

        /// <summary>
        /// The text for the current UI culture, or an empty string when there is none.
        /// </summary>
        public override string ToString()
        {
            return this[CultureInfo.CurrentUICulture] ?? String.Empty;
        }
    }
}
