/*
 * Pairs a tab item with its panel and index, and raises FieldModified with itself as sender.
 */
using System;
using DevComponents.DotNetBar;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	public class SuperTabInfo
	{
		public int TabIndex { get; set; }
		public SuperTabItem SuperTabItem { get; set; }
		public SuperTabControlPanel SuperTabControlPanel { get; set; }

		public event EventHandler FieldModified;

		public void OnFieldModified(EventArgs eventArgs)
		{
			FieldModified?.Invoke(this, eventArgs);
		}
	}
}
