/*
 * A page base class that puts off refreshing while hidden. RefreshIfShown refreshes at once if the
 * page is shown and otherwise only marks it dirty, and ShowView runs any pending refresh once
 * before the base display. Pages start dirty, so the first show always refreshes; subclasses must
 * override RefreshDirtyPage.
 */
using System;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Otdr.F200.UI.View
{
	[CLSCompliant(false)]
	public class ManagedRefreshPage : NavigableZonePage
	{
		protected bool isShown;

        protected bool isDirty = true;

		public override void HideView()
		{
			this.isShown = false;

			base.HideView();
		}

		public override void ShowView(IViewInfo displayInfo)
		{
			this.isShown = true;

			if(this.isDirty)
			{
				this.RefreshDirtyPage();
				this.isDirty = false;
			}

			base.ShowView(displayInfo);
		}

		protected virtual void RefreshDirtyPage()
		{
			throw new NotImplementedException("You must implement the RefreshDirtyPage method in your page.");
		}

		protected void RefreshIfShown()
		{
			if(!this.isShown)
			{
				this.isDirty = true;
				return;
			}

			this.RefreshDirtyPage();
		}
	}
}
