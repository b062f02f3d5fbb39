/*
 * Pairs a PushDownButton with its XLabel and a free-form tag, and orders these pairs
 * alphabetically by label text.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.MiniToolbox.Views
{
	internal class PushButtonLabel : IComparable<PushButtonLabel>
	{
		private XLabel labelButton;
		public XLabel LabelButton
		{
			get
			{
				return labelButton;
			}
		}
		private PushDownButton pushButton;
		public PushDownButton PushButton
		{
			get
			{
				return pushButton;
			}
		}
		private object tag;
		public object Tag
		{
			get
			{
				return tag;
			}
		}

		public PushButtonLabel(PushDownButton ButtonPushDown, XLabel ButtonLabel, object Tag)
		{
			labelButton = ButtonLabel;
			pushButton = ButtonPushDown;
			tag = Tag;
		}

		public int CompareTo(PushButtonLabel other)
		{
			// Uses culture-sensitive string comparison; a null other throws.
			return labelButton.Text.CompareTo(other.LabelButton.Text);
		}
	}
}
