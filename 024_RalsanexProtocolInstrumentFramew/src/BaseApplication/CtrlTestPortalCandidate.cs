/*
 * Holds an editable copy of a test portal: it keeps all base CtrlTestPortal behaviour but
 * overrides both change-notification hooks with empty bodies, so template changes made on the
 * candidate send no begin or end notifications.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	internal class CtrlTestPortalCandidate : CtrlTestPortal
	{
		internal CtrlTestPortalCandidate(IDbTestPortal dbTestPortal, ITestTemplateProvider testTemplateProvider, ITestTemplateEngine testTemplateEngine, IWorkContext workContext, string testName)
			: base(dbTestPortal, testTemplateProvider, testTemplateEngine, workContext, testName)
		{ }

		protected override void DoBeginChangingTestNotification()
		{
			// Do nothing
		}

		protected override void DoEndChangingTestNotification()
		{
			// Do nothing
		}
	}
}
