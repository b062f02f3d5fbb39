/*
 * Holds the set of auto-naming configuration lists together with the available separators and the
 * default choices, and keeps the lists consistent with one another. After one list is edited, the
 * synchronization methods take it as the reference and copy its per-field level or
 * include-in-filename flag onto the entry with the same ID in every other list. Fields are matched
 * by ID rather than by position. A level change is followed by sorting each affected list with
 * AscendingLevelSorter, so list order follows the levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    public class AutoNamingRepository
    {
        public AutoNamingCustomIDConfigurationList DefaultConfiguration { get; set; }
        public AutoNamingSeparatorItem DefaultSeparator { get; set; }
        public List<AutoNamingCustomIDConfigurationList> CustomIdConfigurationList { get; private set; }
        public IEnumerable<AutoNamingSeparatorItem> SeparatorList { get { return SeparatorsDictionary.Values; } }
		public string CurrentSavingPath { get; set; }
        /// <summary>
        /// Filled in the constructor with one item per separator kind: underscore, space, hyphen,
        /// dot and none.
        /// </summary>
        protected Dictionary<AutonamingSeparator, AutoNamingSeparatorItem> SeparatorsDictionary { get; private set; }
        public ApplyMode SelectedMode { get; set; }

        public AutoNamingRepository()
        {
            CustomIdConfigurationList = new List<AutoNamingCustomIDConfigurationList>();
            SeparatorsDictionary = new Dictionary<AutonamingSeparator, AutoNamingSeparatorItem>();
            SeparatorsDictionary.Add(AutonamingSeparator.UnderScore, new AutoNamingSeparatorItem(AutonamingSeparator.UnderScore));
            SeparatorsDictionary.Add(AutonamingSeparator.Space, new AutoNamingSeparatorItem(AutonamingSeparator.Space));
            SeparatorsDictionary.Add(AutonamingSeparator.Hyphen, new AutoNamingSeparatorItem(AutonamingSeparator.Hyphen));
            SeparatorsDictionary.Add(AutonamingSeparator.Dot, new AutoNamingSeparatorItem(AutonamingSeparator.Dot));
            SeparatorsDictionary.Add(AutonamingSeparator.None, new AutoNamingSeparatorItem(AutonamingSeparator.None));
            // The default separator is the underscore item taken from the dictionary, so it is the
            // same instance that SeparatorList exposes.
            DefaultSeparator = SeparatorsDictionary[AutonamingSeparator.UnderScore];
        }

        //This should be called when the configuration of a List has been modified
        #region Synchronization
        public void SynchronizeListsIndexes(AutoNamingCustomIDConfigurationList referenceList)
        {
            // The reference list is sorted first. Then each other list in
            // CustomIdConfigurationList, excluding the reference itself, receives the levels and
            // is re-sorted.
            AscendingLevelSorter sorter = new AscendingLevelSorter();
            referenceList.AutoNamingCustomIDConfigurations.Sort(sorter);
            foreach (AutoNamingCustomIDConfigurationList currentList in CustomIdConfigurationList.Where(
               otherList => otherList != referenceList))
            {
                SynchronizeListIndex(referenceList, currentList);
                //Sort after each modifications
                currentList.AutoNamingCustomIDConfigurations.Sort(sorter);
            }
        }

        /// <summary>
        /// Walks every configuration in each of the reference list's
        /// AutoNamingCustomIDConfigurationsLists and copies its Level to the first entry in
        /// listToSynchronise with the same ID; entries with no match on either side keep their
        /// levels.
        /// </summary>
        private void SynchronizeListIndex(AutoNamingCustomIDConfigurationList referenceList, AutoNamingCustomIDConfigurationList listToSynchronise) 
        {
            foreach(List<AutoNamingCustomIDConfiguration> levelList in referenceList.AutoNamingCustomIDConfigurationsLists)
            {
                foreach(AutoNamingCustomIDConfiguration currentDefaultConfiguration in levelList)
                {
                    AutoNamingCustomIDConfiguration current = currentDefaultConfiguration;
                    foreach(AutoNamingCustomIDConfiguration currentNewConfiguration in listToSynchronise.AutoNamingCustomIDConfigurations.Where(other => other.ID == current.ID))
                    {
                        currentNewConfiguration.CustomIDConfiguration.Level = current.CustomIDConfiguration.Level;
                        // Only the first entry with a matching ID is updated, so a repeated ID
                        // further down keeps its old level.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the level sync but copies IncludeInFileNameGeneration and
        /// does no sorting, since order is unaffected.
        /// </summary>
        public void SynchronizeListsIncludeInFileNameGeneration(AutoNamingCustomIDConfigurationList referenceList)
        {
            foreach (AutoNamingCustomIDConfigurationList currentList in CustomIdConfigurationList.Where(
               otherList => otherList != referenceList))
            {
                SynchronizeListIncludeInFileNameGeneration(referenceList, currentList);
            }
        }

        private void SynchronizeListIncludeInFileNameGeneration(AutoNamingCustomIDConfigurationList referenceList, AutoNamingCustomIDConfigurationList listToSynchronise)
        {
            foreach (AutoNamingCustomIDConfiguration currentDefaultConfiguration in referenceList.AutoNamingCustomIDConfigurations)
            {
                AutoNamingCustomIDConfiguration current = currentDefaultConfiguration;
                foreach (
                    AutoNamingCustomIDConfiguration currentNewConfiguration in
                        listToSynchronise.AutoNamingCustomIDConfigurations.Where(other => other.ID == current.ID))
                {
                    currentNewConfiguration.IncludeInFileNameGeneration = current.IncludeInFileNameGeneration;
                    break;
                }
            }
        }
        #endregion Synchronization
    }

    /// <summary>
    /// Orders configurations by CustomIDConfiguration.Level, smallest first. Compare returns 0 for
    /// equal levels and List.Sort is not stable, so entries that share a level may end up in any
    /// order.
    /// </summary>
    public class AscendingLevelSorter : IComparer<AutoNamingCustomIDConfiguration>
    {
        public int Compare(AutoNamingCustomIDConfiguration x, AutoNamingCustomIDConfiguration y)
        {
            // Level is boxed to IComparable so that CompareTo can be used on it.
            IComparable xComp = (IComparable)x.CustomIDConfiguration.Level;
            IComparable yComp = (IComparable)y.CustomIDConfiguration.Level;
            return xComp.CompareTo(yComp);
        }
    }
}
