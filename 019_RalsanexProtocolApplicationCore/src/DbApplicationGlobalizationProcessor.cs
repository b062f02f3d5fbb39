/*
 * Translates text for database objects in two ways. Key translation looks up the translator
 * registered for a key and falls back to the key itself. Position translation asks each registered
 * position translator in ascending priority order and joins the names they produce with '-'.
 * Translators are registered and removed through the Add and Remove overloads: a key translator
 * possibly under several keys, each position translator under one priority.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using System.Linq;
using System.Text;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class DbApplicationGlobalizationProcessor : DbObjectProcessor, IDbApplicationGlobalizationProcessor
    {
        /// <summary>
        /// Placed between position names by BuildPositionTranslations.
        /// </summary>
        private const char PositionSeparator = '-';

        /// <summary>
        /// Maps each key to its translator; keys are unique, but several keys may share one
        /// translator instance.
        /// </summary>
        private Dictionary<string, IDbGlobalizationProcessor> KeyTranslators
        {
            get;
            set;
        }

        /// <summary>
        /// SortedDictionary keeps priorities in ascending order, which sets the order in which
        /// TryTranslate queries translators and so the order of the joined result.
        /// </summary>
        private SortedDictionary<UInt32, IDbPositionGlobalizationProcessor> PositionTranslators
            // Key:  Priority
            // Value: Position Translator
        {
            get;
            set;
        }

        public DbApplicationGlobalizationProcessor()
        {
            KeyTranslators = new Dictionary<string, IDbGlobalizationProcessor>();
            PositionTranslators = new SortedDictionary<uint, IDbPositionGlobalizationProcessor>();
        }

        #region IApplicationGlobalizationProcessor

        /// <summary>
        /// Keys are added one by one, so when a duplicate key makes Guard.ThrowIfTrue raise, keys
        /// earlier in the array stay registered.
        /// </summary>
        public void Add(IDbGlobalizationProcessor keyTranslator, params string[] keys)
        {
            foreach (string key in keys)
            {
                Guard.ThrowIfTrue(KeyTranslators.ContainsKey(key),
                                  new ApplicationException("This key: " + key +
                                                           " is already present in the dictionary. Adding multiple times with the same key isnt supported."));
                KeyTranslators.Add(key, keyTranslator);
            }
        }

        /// <summary>
        /// Removal is by key alone; the translator passed in is not compared with the one
        /// registered under the key.
        /// </summary>
        public void Remove(IDbGlobalizationProcessor keyTranslator, params string[] keys)
        {
            foreach (string key in keys)
            {
                Guard.ThrowIfFalse(KeyTranslators.ContainsKey(key),
                                  new ApplicationException("This key: " + key +
                                                           " was not found in the dictionary."));
                KeyTranslators.Remove(key);
            }
        }

        public void RemoveAll(IDbGlobalizationProcessor keyTranslator)
        {
            // Matching keys are copied into a list first, because removing entries while
            // enumerating the dictionary would invalidate the enumeration. Translators are
            // compared by reference, and a translator with no keys leaves the dictionary
            // unchanged.
            var keys = (from keyAndTranslatorPair in KeyTranslators
                        where keyAndTranslatorPair.Value == keyTranslator
                        select keyAndTranslatorPair.Key).ToList();
            for (int i = 0; i < keys.Count; ++i)
            {
                KeyTranslators.Remove(keys[i]);
            }
        }
        #endregion IApplicationGlobalizationProcessor

        #region IApplicationPositionGlobalizationProcessor

        /// <summary>
        /// SortedDictionary.Add throws ArgumentException when the priority is already used, so two
        /// position translators cannot share a priority.
        /// </summary>
        public void Add(IDbPositionGlobalizationProcessor positionTranslator, uint priority)
        {
            PositionTranslators.Add(priority, positionTranslator);
        }

        /// <summary>
        /// Finds the translator's priority by instance and removes that entry; an instance that was
        /// never added makes the lookup raise.
        /// </summary>
        public void Remove(IDbPositionGlobalizationProcessor positionTranslator)
        {
            uint priority = GetPositionGlobalizationPriority(positionTranslator);
            PositionTranslators.Remove(priority);
        }

        private uint GetPositionGlobalizationPriority(IDbPositionGlobalizationProcessor positionTranslator)
        {
            uint priority;
            // Returns the priority of the first entry, lowest priority first, whose value is this
            // same instance.
            foreach(var priorityAndPositionTranslator in PositionTranslators.Where(priorityAndPositionTranslator => priorityAndPositionTranslator.Value == positionTranslator))
            {
                priority = priorityAndPositionTranslator.Key;
                return priority;
            }
            Guard.Throw(new ArgumentException("This instance of IDbPositionGlobalizationProcessor isnt present in the dictionary."));
            return 0;
        }

        #endregion IApplicationPositionGlobalizationProcessor

        #region IGlobalizationProcessor Members

        public string Translate(TranslationInformation translationInformation)
        {
            IDbGlobalizationProcessor keyTranslator;
            // A key without a registered translator comes back unchanged, so the key itself serves
            // as the displayed text.
            if(KeyTranslators.TryGetValue(translationInformation.Key, out keyTranslator))
            {
                return keyTranslator.Translate(translationInformation);
            }
            return translationInformation.Key;
        }

        #endregion IGlobalizationProcessor Members
        #region IPositionGlobalizationProcessor Members

        /// <summary>
        /// Example: with priorities 1, 5 and 9, where 5 fails and the others give "Slot" and "3",
        /// the result is "Slot-3" and true. If none succeeds, translation is null and false is
        /// returned.
        /// </summary>
        public bool TryTranslate(IPositionContainer positionInformations, out string translation)
        {
            var translations = new List<string>();
            string name;
            foreach (var positionTranslator in PositionTranslators)
            {
                if(positionTranslator.Value.TryTranslate(positionInformations, out name))
                {
                    translations.Add(name);
                }
            }
            if(translations.Count == 0)
            {
                translation = null;
                return false;
            }
            translation = BuildPositionTranslations(translations);
            return true;
        }

        #endregion IPositionGlobalizationProcessor Members

        /// <summary>
        /// Needs at least one entry; TryTranslate returns before calling this when its list is
        /// empty.
        /// </summary>
        private string BuildPositionTranslations(List<string> positionTranslations)
        {
            var translationStringBuilder = new StringBuilder();
            translationStringBuilder.Append(positionTranslations[0]);
            for (int i = 1; i < positionTranslations.Count; ++i)
            {
                translationStringBuilder.Append(PositionSeparator);
                translationStringBuilder.Append(positionTranslations[i]);
            }
            return translationStringBuilder.ToString();
        }
    }
}
