/*
 * A report section that shows the test application type as a two-cell table row. The label cell
 * receives localized text. The value cell is exposed as the Type text view item only between
 * wrapping and unwrapping, and Type is null outside that window. InitializeComponent must run
 * before LoadStrings because the cells only exist after designer initialization.
 */
using System;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Application.Framework
{
	public partial class TestApplicationTypeReportSection : ApplicationReportSection, ITestApplicationTypeReportView
	{
		#region Constructor

		public TestApplicationTypeReportSection()
		{	
			InitializeComponent();
			LoadStrings();
		}

		#endregion

		#region ApplicationReportSection Members

		protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
		{
			// Presenters read Type in registration and in model handlers, so those must run after
			// this wrap and before the unwrap.
			Type = factory.CreateXRLabelTextViewItem(m_testApplicationTypeCellValue);
		}

		protected sealed override void OnUnwrapControlsFromViewItems()
		{
			Type = null;
		}

		#endregion

		#region ITestApplicationTypeReportView Members

		public ITextViewItem Type
		{
			get; private set;
		}

		#endregion

		private void LoadStrings()
		{
			// Replaces the designer's placeholder label with the localized resource text.
			this.m_testApplicationTypeCell.Text = LanguageResources.TestApplicationType;
		}
	}
}
