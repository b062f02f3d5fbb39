/*
 * Builds the auto-naming and test-configuration views by passing each method's arguments straight
 * into a new instance. It also shows error and warning message boxes with an OK button, titled
 * with the main form's caption.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Cuif.Views.AutoNaming;
using Ralsanex.Catalog.Optical.Cuif.Views.TestConfig;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Views
{
	internal class ViewsFactory
	{
		/// <summary>
		/// Matches the AutoNamingView class name; nothing in this class reads it.
		/// </summary>
		public const string AutoNamingView = "AutoNamingView";
		
		public AutoNamingView GetAutoNamingView(AutoNamingService autoNamingService, AutoNamingRepository autoNamingRepository, bool showCustomFieldImageColumn)
		{
			return new AutoNamingView(autoNamingService, autoNamingRepository, showCustomFieldImageColumn);
		}

		public AutoNamingIncrementView GetAutoNamingIncrementView(AutoNamingService autoNamingService, AutoNamingCustomIDConfigurationList configurationList)
		{
			return new AutoNamingIncrementView(autoNamingService, configurationList);
		}

		/// <summary>
		/// Each call returns a new view, because nothing is cached here, unlike the single shared
		/// view in TestConfigurationViewProvider.
		/// </summary>
		public TestConfigView GetTestConfigurationsView(IOpticalViewProvider opticalViewProvider, TestConfigurationService testConfigurationService, Dictionary<ApplyMode, string> modes)
		{
			return new TestConfigView(opticalViewProvider, testConfigurationService, modes);
		}

		public TestConfigSelectionView GetTestConfigSelectionView(TestConfigurationService testConfigurationService, ElementList elementList)
		{
			return new TestConfigSelectionView(testConfigurationService, elementList);
		}

		public static void ShowErrorMessage(string message)
		{
			ShowMessage(message, MessageBoxIcon.Error);
		}

		public static void ShowWarningMessage(string message)
		{
			ShowMessage(message, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Looks up the main-form service from Context on every call and depends on that service
		/// and its form being available, since nothing checks for null. The caption is the form's
		/// title with each line break turned into a space, so a title split across two lines
		/// becomes one line.
		/// </summary>
		private static void ShowMessage(string message, MessageBoxIcon icon)
		{
			var service = Context.Get<IMainFormService>(ApplicationServices.MainFormService);
			var caption = service.GetMainForm().Text.Replace(Environment.NewLine, " ");
			// Only an OK button is offered, so the dialog result is never read.
			Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(message, caption, MessageBoxButtons.OK, icon);
		}
	}
}
