/*
 * Design-time collection editor for tab buttons that only lets TabButton items be created and, on
 * commit, turns on UseVisualStyleBackColor for each one before the base editor stores them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal class TabBarCollectionUITypeEditor : CollectionEditor
	{
		public TabBarCollectionUITypeEditor() : base(typeof(TabButtonCollection))
		{
		}

		protected override object SetItems(object editValue, object[] value)
		{
			TabControl tc = Context.Instance as TabControl;

			if (tc != null)
			{
				// Layout stays suspended until base.SetItems returns, so the whole batch of edited
				// items is laid out once; other owners are edited without this.
				tc.SuspendLayout();
			}
			foreach (object o in value)
			{
				TabButton tabButton = o as TabButton;
				if (tabButton != null)
				{
					PropertyDescriptor pd = TypeDescriptor.GetProperties(tabButton)["UseVisualStyleBackColor"];
					// The value is set only when the property exists as a writable, browsable
					// bool; any other item passes through unchanged.
					if (pd != null && pd.PropertyType == typeof(bool) && !pd.IsReadOnly && pd.IsBrowsable)
					{
						pd.SetValue(tabButton, true);
					}
				}
			}
			object returnValue = base.SetItems(editValue, value);
			if (tc != null)
			{
				tc.ResumeLayout();
			}

			return returnValue;
		}

		protected override Type CreateCollectionItemType()
		{
			return typeof(TabButton);
		}

		protected override Type[] CreateNewItemTypes()
		{
			return new Type[] { typeof(TabButton) };
		}
	}
}
