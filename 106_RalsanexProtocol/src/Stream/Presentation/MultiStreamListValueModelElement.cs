using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

using Ralsanex.Protocol.Design.Presentation;

using System.Linq.Expressions;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// Represents a list-based ModelElement. Stored as a ValueModelElementItem, 
    /// the associated value and text are mapped to a 2D representation.
    /// 
    /// e.g. If a list of [int] {0,1,3,4} is provided:
    /// The resulting element will have a 2D represention:
    /// 0:0
    /// 1:1
    /// 2:3
    /// 3:4
    /// 
    /// If an IEnumStringGetter delegate is provided, the corresponding
    /// string for the enum value will also be loaded.
    /// </summary>
    public sealed class MultiStreamListValueModelElement<T> : MultiStreamModelElement<T>, IMultiStreamListValueModelElement, IMultiStreamListValueModelElementTyped<T>
    {
        #region Members

        private GetMultiStreamValueCallback<ETrafficStreamIdentifier, T> m_selectedValueGetter;
        private readonly List<ListValueModelElementItem<T>> m_valueList;
        private readonly Mutex m_listAccessMutex = new Mutex();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiStreamListValueModelElement()
            : this(null)
        {
            m_valueList = new List<ListValueModelElementItem<T>>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiStreamListValueModelElement(SharedAccessKey accessKey)
            : base(accessKey)
        {
            m_valueList = new List<ListValueModelElementItem<T>>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiStreamListValueModelElement(int capacity)
            : this(capacity, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiStreamListValueModelElement(int capacity, SharedAccessKey accessKey)
            : base(accessKey)
        {
            m_valueList = new List<ListValueModelElementItem<T>>(capacity);
        }
        #endregion

        #region Properties

        public new GetMultiStreamValueCallback<ETrafficStreamIdentifier, T> SelectedValueGetterCallback
        {
            get
            {
                return m_selectedValueGetter;
            }

            set
            {
                m_selectedValueGetter = value;
            }
        }

        /// <summary>
        /// Validation method for this element's value.
        /// </summary>
        public new ValidationMethodCallback ValueValidationMethod
        {
            get { return base.ValueValidationMethod; }
            set { base.ValueValidationMethod = value; }
        }

        #endregion

        #region Interface methods

        #region Private helper methods

        /// <summary>
        /// Gets the index of the selected value according to the 
        /// currently-loaded value getter.
        /// </summary>
        /// <returns>The index of the selected value.</returns>
        private int GetSelectedIndex(ETrafficStreamIdentifier streamIdentifier)
        {
            // The value is read before the list mutex is taken, so the getter callback runs
            // outside the list lock and under LockingMechanism only.
            var value = GetSelectedValue(streamIdentifier);
            // Stays -1 when the value is not in the list, including when the list is empty;
            // callers that index with the result then throw.
            int selectedIndex = -1;
            m_listAccessMutex.WaitOne();
            for (int i = 0; i < m_valueList.Count; i++)
            {
                // Uses Equals on the list item, so a null Value in the list throws here rather
                // than being skipped.
                if (m_valueList[i].Value.Equals(value))
                {
                    selectedIndex = i;
                    break;
                }
            }
            m_listAccessMutex.ReleaseMutex();
            return selectedIndex;
        }

        private T GetSelectedValue(ETrafficStreamIdentifier streamIdentifier)
        {
            T result;
            // The getter is invoked under LockingMechanism on this instance; m_selectedValueGetter
            // must be set before any selection query or the call throws.
            using (new LockingMechanism(this))
            {
                result = m_selectedValueGetter(streamIdentifier);
            }
            return result;
        }

        /// <summary>
        /// Helper method to return a list of all items in the model element.
        /// Returns list of displayable text.
        /// </summary>
        /// <returns>All valid items</returns>
        private List<string> GetDisplayableItems()
        {
            m_listAccessMutex.WaitOne();
            // Copies the texts under the mutex so callers get a snapshot that later fills cannot
            // change.
            List<string> list = new List<string>(m_valueList.Count);
            for (int i = 0; i < m_valueList.Count; i++)
            {
                list.Add(m_valueList[i].Text);
            }
            m_listAccessMutex.ReleaseMutex();
            return list;
        }

        /// <summary>
        /// Helper method to return a list of all items in the model element
        /// Returns list of value items.
        /// </summary>
        private List<T> GetItems()
        {
            // Returns a snapshot of values in list order, so indexes match those from
            // GetSelectedIndex only if no fill happens in between.
            m_listAccessMutex.WaitOne();
            List<T> list = new List<T>(m_valueList.Count);
            for (int i = 0; i < m_valueList.Count; i++)
            {
                list.Add(m_valueList[i].Value);
            }
            m_listAccessMutex.ReleaseMutex();
            return list;
        }
        #endregion

        #region Public interface methods

        /// <summary>
        /// Fills the combobox using given list of valid values.
        /// </summary>
        /// <param name="typeList">List of valid values.</param>
        public void FillFromList(IEnumerable typeList)
        {
            m_listAccessMutex.WaitOne();
            // Clear and refill happen under one mutex hold, so readers see either the old list or
            // the complete new one.
            m_valueList.Clear();
            foreach (T type in typeList)
            {
                // Each item's display text is the value's own ToString result.
                m_valueList.Add(new ListValueModelElementItem<T>(type, type.ToString()));
            }
            m_listAccessMutex.ReleaseMutex();
        }

        /// <summary>
        /// Fills the combobox using given list of valid values.
        /// </summary>
        /// <param name="typeList">List of valid values.</param>
        /// <param name="stringGetter">Delegate to convert corresponding strings.(Used for enumerations)</param>
        public void FillFromList(IEnumerable typeList, EnumStringGetterDelegate stringGetter)
        {
            m_listAccessMutex.WaitOne();
            m_valueList.Clear();

            // T must be an enum type here; Enum.GetNames and Enum.GetValues throw otherwise.
            string[] valueNames = Enum.GetNames(typeof(T));
            Array values = Enum.GetValues(typeof(T));

            // Every entry of typeList is cast to int, so the underlying enum type must box to int.
            foreach (int typeValue in typeList)
            {
                string enumName = string.Empty;
                object enumValue = null;
                // GetNames and GetValues return entries in the same order, so index i pairs a name
                // with its value.
                for (int i = 0; i < values.Length; i++)
                {
                    enumValue = values.GetValue(i);
                    if ((int)enumValue == typeValue)
                    {
                        // When no enum member matches, enumName stays empty and enumValue keeps
                        // the last member tried, so the item gets that member's value with text
                        // from an empty name.
                        enumName = valueNames[i];
                        break;
                    }
                }

                // stringGetter receives the enum member name, not its numeric value; for example a
                // member named Auto is passed as "Auto".
                ListValueModelElementItem<T> item = new ListValueModelElementItem<T> 
                {
                    Value = (T)enumValue,
                    Text = stringGetter(enumName)
                };
                m_valueList.Add(item);
            }
            m_listAccessMutex.ReleaseMutex();
        }

        #endregion

        #region Undocked list value interface

        ReadOnlyCollection<string> IMultiStreamListValueModelElement.GetItems(ETrafficStreamIdentifier streamIdentifier)
        {
            return new ReadOnlyCollection<string>(GetDisplayableItems());
        }

        int IMultiStreamListValueModelElement.GetSelectedIndex(ETrafficStreamIdentifier streamIdentifier)
        {
            int index = GetSelectedIndex(streamIdentifier);
            return index;
        }

        void IMultiStreamListValueModelElement.SetSelectedIndex(ETrafficStreamIdentifier streamIdentifier, int selectedIndex)
        {
            // Reads the list without the mutex and throws for an index outside 0..Count-1; the
            // value is passed to ValueValidationMethod, which PageModel.RegisterModelElement sets.
            this.ValueValidationMethod(this, new MultiStreamSetterArgs<T>(streamIdentifier, m_valueList[selectedIndex].Value));
        }

        string IMultiStreamListValueModelElement.GetSelectedValue(ETrafficStreamIdentifier streamIdentifier)
        {
            // The texts and the index are fetched separately; an index of -1 throws
            // ArgumentOutOfRangeException.
            var stringValue = GetDisplayableItems()[GetSelectedIndex(streamIdentifier)];
            return stringValue;
        }

        #endregion

        #region Typed list interface

        int IMultiStreamListValueModelElementTyped<T>.GetSelectedIndex(ETrafficStreamIdentifier streamIdentifier)
        {
            var index = GetSelectedIndex(streamIdentifier);
            return index;
        }

        void IMultiStreamListValueModelElementTyped<T>.SetSelectedIndex(ETrafficStreamIdentifier streamIdentifier, int selectedIndex)
        {
            this.ValueValidationMethod(this, new MultiStreamSetterArgs<T>(streamIdentifier, m_valueList[selectedIndex].Value));
        }

        T IMultiStreamListValueModelElementTyped<T>.GetSelectedValue(ETrafficStreamIdentifier streamIdentifier)
        {
            // As with the text version, a selected value missing from the list gives -1 and
            // throws.
            T stringValue = GetItems()[GetSelectedIndex(streamIdentifier)];
            return stringValue;
        }

        ReadOnlyCollection<T> IMultiStreamListValueModelElementTyped<T>.GetItems(ETrafficStreamIdentifier streamIdentifier)
        {
            var streamResult = GetItems();
            return new ReadOnlyCollection<T>(streamResult);
        }

        #endregion
        #endregion
    }
}
