/*
 * Supplies the RFC 2544 name, read from the localized resources on each call, and its 16x16 icon
 * to the test application indicator.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class Rfc2544ApplicationIndicatorPresenter : TestApplicationIndicatorPresenter
	{
		public Rfc2544ApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IInvokable invokable, IGlobalizationServices globalizationServices)
			: base(view, invokable, globalizationServices) { }

		protected override string GetApplicationName()
		{
			return Globalization.GetString(LanguageRfc.ID, "Rfc.Title.Rfc2544");
		}

		protected override Image GetApplicationIcon()
		{
			return Properties.Resources.Rfc2544_16x16;
		}
	}
}
