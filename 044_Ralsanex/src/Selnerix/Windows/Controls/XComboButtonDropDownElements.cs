/*
 * A List of IXComboButtonDropDownElement items that adds no members.
 */
using System.Collections.Generic;

namespace Ralsanex.Selnerix.Windows.Controls
{
	public class XComboButtonDropDownElements : List<IXComboButtonDropDownElement>
	{
		public XComboButtonDropDownElements()
		{
		}
	}
}
