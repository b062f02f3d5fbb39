/*
 * Holds a list of value/text items and a selection, exposed both as display strings and as typed
 * values. In internal mode the selection is a stored index. When ExternalGetEnabled is true, the
 * selected value comes from SelectedValueGetterCallback and its index is found by searching the
 * list. The SelectedIndex setters of both interfaces send the chosen value to
 * ValueValidationMethod instead of changing the index. A mutex guards list reads and refills,
 * while SetSelectedIndex and SetSelectedValue rely on the caller's lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;


namespace Ralsanex.Protocol.Design.Presentation
{
    public class ListValueModelElement<T> : ModelElement, IListValueModelElement, IListValueModelElementTyped<T>, ISettableModelElement
    {
        private List<ListValueModelElementItem<T>> m_valueList;
        /// <summary>
        /// Used only in internal mode. It starts at 0, so reading the selected value before any
        /// selection returns the first item, and on an empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private int m_selectedIndex;
        protected ValidationMethodCallback m_validationMethod;

		public ListValueModelElement() : this(false, null)
		{
            m_valueList = new List<ListValueModelElementItem<T>>();
		}

        private GetValueCallback<T> m_selectedValueGetter = null;

        /// <summary>
        /// Taken by GetSelectedIndex in external mode, by both item snapshots and by both
        /// FillFromList overloads, so a refill cannot interleave with a read.
        /// </summary>
        System.Threading.Mutex m_listAccessMutex = new Mutex();

        public ListValueModelElement(bool externalGetManagment, SharedAccessKey accessKey) : base(externalGetManagment, accessKey)
        {
            m_valueList = new List<ListValueModelElementItem<T>>();
        }

		public ListValueModelElement(int capacity) : this(capacity, false, null)
		{
		}

        public ListValueModelElement(int capacity, bool externalGetManagment, SharedAccessKey accessKey) : base(externalGetManagment, accessKey)
        {
            m_valueList = new List<ListValueModelElementItem<T>>(capacity);
        }

		public ListValueModelElement(List<ListValueModelElementItem<T>> listOfValues) : this(listOfValues, false, null)
		{
			
		}

        public ListValueModelElement(List<ListValueModelElementItem<T>> listOfValues, bool externalGetManagment, SharedAccessKey accessKey) : base(externalGetManagment, accessKey)
        {
            // The given values are copied in both modes.
            m_valueList = new List<ListValueModelElementItem<T>>(listOfValues);
        }

        public GetValueCallback<T> SelectedValueGetterCallback
        {
            get { return m_selectedValueGetter; }
            set { m_selectedValueGetter = value; }
        }

        // The lock must be done at an upper level, by the getter/setter of the specialized model element!
        public void SetSelectedIndex(int selectedIndex)
        {
            if (ExternalGetEnabled) throw new InvalidOperationException("SetSelectedIndex should not be called if gets are managed by the page model");

            m_selectedIndex = selectedIndex;
        }

        public int GetSelectedIndex()
        {
            if (ExternalGetEnabled)
            {
                // The getter callback runs before the mutex is taken, so it is never called while
                // the list is locked. The search then returns the first matching index, or -1 when
                // no item holds that value.
                T newSelectedValue = GetSelectedValue();
                int newSelectedIndex = -1;

                // Lock the list access
                m_listAccessMutex.WaitOne();

                // Loop into the list to find the index of the selected value
                for (int i = 0; i < m_valueList.Count; i++)
                {
                    // object.Equals compares the stored value, so a null item value matches only null.
                    if (object.Equals(m_valueList[i].Value, newSelectedValue))
                    {
                        newSelectedIndex = i;
                        break;
                    }
                }
                // Unlock the list access
                m_listAccessMutex.ReleaseMutex();

                return newSelectedIndex;
            }
            else
            {
                return m_selectedIndex;
            }
        }

        // The lock must be done at an upper level, by the getter/setter of the specialized model element!
        public void SetSelectedValue(T selectedValue)
        {
            if (ExternalGetEnabled) throw new InvalidOperationException("SetValue should not be called if gets are managed by the page model");

            for (int i = 0; i < m_valueList.Count; i++)
            {
                // The first item equal to selectedValue wins. If none matches, the stored index
                // stays unchanged.
                if (m_valueList[i].Value.Equals(selectedValue))
                {
                    m_selectedIndex = i;
                    break;
                }
            }
        }

        public T GetSelectedValue()
        {
            if (ExternalGetEnabled)
            {
                T values;
                using (new LockingMechanism(this))
                {
                    // The callback must be assigned before use in external mode, and it is invoked
                    // inside LockingMechanism for this element.
                    values = m_selectedValueGetter();
                }
                
                return values;
            }
            else
            {
                return m_valueList[m_selectedIndex].Value;
            }
        }

        public ValidationMethodCallback ValueValidationMethod
        {
            get { return m_validationMethod; }
            set { m_validationMethod = value; }
        }

        private List<String> GetDisplayableItems()
        {
            m_listAccessMutex.WaitOne();

            // Both snapshot methods copy the list under the mutex, so callers receive a separate
            // list that later refills do not change.
            List<string> displayableItems = new List<string>(m_valueList.Count);
            for (int i = 0; i < m_valueList.Count; i++)
            {
                displayableItems.Add(m_valueList[i].Text);
            }
            
            m_listAccessMutex.ReleaseMutex();
            return displayableItems;
        }

        private List<T> GetItems()
        {
            m_listAccessMutex.WaitOne();

            List<T> valueItems = new List<T>(m_valueList.Count);
            for (int i = 0; i < m_valueList.Count; i++)
            {
                valueItems.Add(m_valueList[i].Value);
            }
            
            m_listAccessMutex.ReleaseMutex();
            return valueItems;
        }

        int IListValueModelElement.SelectedIndex
        {
            get { return GetSelectedIndex(); }
            set
            {
                // Internal mode skips the callback when that index is already selected. External
                // mode always calls it, because the stored index is not used there. In both modes
                // an invalid index makes m_valueList[value] throw.
                if (!ExternalGetEnabled)
                {
                    if (value != m_selectedIndex)
                    {
                        ValueValidationMethod(this, new SetterArgs<T>(m_valueList[value].Value));
                    }
                }
                else
                {
                    ValueValidationMethod(this, new SetterArgs<T>(m_valueList[value].Value));
                }
            }
        }

        string IListValueModelElement.SelectedValue
        {
            // The texts are snapshotted first and the index is resolved second, each step taking
            // the lock on its own.
            get { return GetDisplayableItems()[GetSelectedIndex()]; }
        }

        ReadOnlyCollection<string> IListValueModelElement.Items
        {
            get { return new ReadOnlyCollection<string>(GetDisplayableItems()); }
        }

        public void FillFromList(IEnumerable typeList)
        {
            m_listAccessMutex.WaitOne();
            m_valueList.Clear();
            // The foreach casts each element to T, throwing InvalidCastException for a non-T
            // element, and the element's ToString becomes the display text.
            foreach (T enumVariable in typeList)
			{
                m_valueList.Add(new ListValueModelElementItem<T>(enumVariable, enumVariable.ToString()));
			}

			m_listAccessMutex.ReleaseMutex();
		}

		public void FillFromList(IEnumerable typeList, EnumStringGetterDelegate stringGetter)
		{
			m_listAccessMutex.WaitOne();
			m_valueList.Clear();
			// Requires T to be an enum with an int underlying type, since values are unboxed as
			// int. GetNames and GetValues return matching orders, so index i pairs a name with its
			// value.
			string[] names = Enum.GetNames(typeof(T));
			Array v = Enum.GetValues(typeof(T));

			foreach (int enumVariable in typeList)
			{
				string s = String.Empty;
				object o = null;

				//Get the string and value variable to add to m_valueList
				for (int i = 0; i < v.Length; i++)
				{
					o = v.GetValue(i);

					if ((int)o == enumVariable)
					{
						s = names[i];
						break;
					}
				}
				ListValueModelElementItem<T> item = new ListValueModelElementItem<T>();
				item.Value = (T)o;
				// The display text is whatever stringGetter returns for the enum member's name,
				// while the stored value stays the enum member itself.
				item.Text = stringGetter(s);
                
				m_valueList.Add(item);
			}

			m_listAccessMutex.ReleaseMutex();
		}

        ReadOnlyCollection<T> IListValueModelElementTyped<T>.Items
        {
            get { return new ReadOnlyCollection<T>(GetItems()); }
        }

        int IListValueModelElementTyped<T>.SelectedIndex
        {
            get { return GetSelectedIndex(); }
            set
            {
                if (!ExternalGetEnabled)
                {
                    if (value != m_selectedIndex)
                    {
                        ValueValidationMethod(this, new SetterArgs<T>(m_valueList[value].Value));
                    }
                }
                else
                {
                    ValueValidationMethod(this, new SetterArgs<T>(m_valueList[value].Value));
                }
            }
        }

        T IListValueModelElementTyped<T>.SelectedValue
        {
            get { return GetItems()[GetSelectedIndex()]; }
        }
    }
}
