/*
 * Sets design-time rules for a tab button: it can only be parented to a TabBar, cannot be resized
 * while inside one, and Location is hidden from the property grid.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Framework.Controls {
	internal class TabButtonDesigner : ControlDesigner {
		public override bool CanBeParentedTo(System.ComponentModel.Design.IDesigner parentDesigner) {
			return parentDesigner != null && parentDesigner.Component is TabBar;
		}
		public override SelectionRules SelectionRules {
			get {
				var x = base.SelectionRules;
				if (this.Control.Parent is TabBar) {
					// Only the sizing bits are cleared, so the move and visibility rules returned
					// by the base are kept.
					x = x & ~SelectionRules.AllSizeable;
				}
				return x;
			}
		}
		protected override void PreFilterProperties(System.Collections.IDictionary properties) {
			base.PreFilterProperties(properties);
			string[] pp = new string[] {
				"Location"
			};
			foreach (string p in pp) {
				PropertyDescriptor x = (PropertyDescriptor)properties[p];
				if (x != null) {
					AttributeCollection cc = x.Attributes;
					// The existing attributes are copied into an array one slot longer,
					// BrowsableAttribute(false) fills the last slot, and a new descriptor built
					// from them replaces the entry.
					Attribute[] aa = new Attribute[cc.Count + 1];
					cc.CopyTo(aa, 0);
					aa[cc.Count] = new BrowsableAttribute(false);
					x = TypeDescriptor.CreateProperty(x.ComponentType, x, aa);
					properties[p] = x;
				}
			}
		}
	}
}
