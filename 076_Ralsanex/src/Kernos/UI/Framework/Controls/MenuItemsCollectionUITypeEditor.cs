/*
 * Edits menu item collections in the designer. New items get preset text, and on commit every item
 * exposing a writable, browsable boolean UseVisualStyleBackColor has it set to true before the
 * base editor stores the items, with the owning menu bar's layout suspended around that step.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
	internal class MenuItemsCollectionUITypeEditor : CollectionEditor
	{
		public MenuItemsCollectionUITypeEditor() : base(typeof (MenuItemsCollection))
		{
		}

		protected override object SetItems(object editValue, object[] value)
		{
			// If the edited object is not a MenuBarBase, layout is neither suspended nor resumed.
			MenuBarBase menuBarBase = Context.Instance as MenuBarBase;

			if (menuBarBase != null)
			{
				menuBarBase.SuspendLayout();
			}

			foreach (object obj in value)
			{
				MenuItem menuItem = obj as MenuItem;

				if (menuItem != null)
				{
					PropertyDescriptor useVisualStyleBackColorDescriptor = TypeDescriptor.GetProperties(menuItem)["UseVisualStyleBackColor"];

					if ((useVisualStyleBackColorDescriptor != null) && (useVisualStyleBackColorDescriptor.PropertyType == typeof(bool)) && !useVisualStyleBackColorDescriptor.IsReadOnly && useVisualStyleBackColorDescriptor.IsBrowsable)
					{
						useVisualStyleBackColorDescriptor.SetValue(menuItem, true);
					}
				}
			}

			// The base commit runs while layout is suspended, so the bar is laid out once at
			// ResumeLayout.
			object returnValue = base.SetItems(editValue, value);

			if (menuBarBase != null)
			{
				menuBarBase.ResumeLayout();
			}

			return returnValue;
		}

		protected override Type CreateCollectionItemType()
		{
			return typeof (MenuItem);
		}

		protected override Type[] CreateNewItemTypes()
		{
			return new Type[] {typeof(MenuItem)};
		}

		protected override object CreateInstance(Type itemType)
		{
			object newItem = base.CreateInstance(itemType);

			// If the new item has no Text property, it keeps its default text.
			PropertyDescriptor menuItemTextDescriptor = TypeDescriptor.GetProperties(newItem)["Text"];

			if (menuItemTextDescriptor != null)
			{
				menuItemTextDescriptor.SetValue(newItem, "New item");
			}
			return newItem;
		}
	}
}
