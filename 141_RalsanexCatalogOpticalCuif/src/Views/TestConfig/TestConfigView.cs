/*
 * A global-elements view for test configurations that keeps the view provider, configuration
 * service and apply-mode labels from its constructor and passes them to a new TestConfigPresenter
 * on each CreatePresenter call. Its size bounds are scaled through DpiHelper.FixPixels, and Attach
 * and Detach only defer to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Views.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Presenters.TestConfig;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.TestConfig;

namespace Ralsanex.Catalog.Optical.Cuif.Views.TestConfig
{
	internal class TestConfigView : GlobalElementsView, ITestConfigView
	{
		private readonly IOpticalViewProvider _opticalViewProvider;
		private readonly TestConfigurationService _testConfigurationService;
		private readonly Dictionary<ApplyMode, string> _modes;

		public TestConfigView(IOpticalViewProvider opticalViewProvider, TestConfigurationService testConfigurationService, Dictionary<ApplyMode, string> modes)
		{
			_opticalViewProvider = opticalViewProvider;
			_testConfigurationService = testConfigurationService;
			_modes = modes;

			InitializeComponent();

			// The width is fixed at 600 because minimum and maximum match, while the height may
			// range from 342 to 600, both measured before DPI scaling.
			MinSize = new Size(DpiHelper.FixPixels(600), DpiHelper.FixPixels(342));
			MaxSize = new Size(DpiHelper.FixPixels(600), DpiHelper.FixPixels(600));
		}

		public override IPresenter CreatePresenter(object content)
		{
			return new TestConfigPresenter(this, _opticalViewProvider, _testConfigurationService, _modes);
		}

		public override void Attach()
		{
			base.Attach();
		}

		public override void Detach()
		{
			base.Detach();
		}

		public override void SetLocation(Point location)
		{
			Location = location;
		}

		/// <summary>
		/// Designer components are released only on explicit disposal; the base class then releases
		/// its own resources either way.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Stays null unless something assigns it, and the null check in Dispose covers that case.
		/// </summary>
		private IContainer components;

		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Name = "TestConfigView";
			this.Size = new System.Drawing.Size(600, 400);

			this.ResumeLayout(false);
		}
		#endregion
	}
}
