/*
 * Builds and drives the text presenters that show one receive statistic record in a group of view
 * items, one presenter per counter or ratio. The standard given to the constructor decides, in
 * CreateViewItemPresenters, which of the twelve presenter fields get filled. The rest stay null,
 * and every later method skips them. SetDbObject then pushes the matching values of an
 * IDbEpmsStatisticRx into each created presenter, and ConnectView and DisconnectView forward to
 * the same presenters while keeping a connected flag. CreateViewItemPresenters must run before the
 * other calls to have any effect on presenters, because until then every field is null.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
	internal class EpmsStatisticRxViewItemPresenterManager : IEpmsStatisticRxViewItemPresenterManager
	{
		#region Private Members

		/// <summary>
		/// One presenter per statistic. The EC and BBE counts use ulong presenters, the other
		/// counts use uint, and the ratio values use double. Each field stays null unless the
		/// creation method for the current standard assigns it, and the null checks in SetDbObject,
		/// ConnectView and DisconnectView depend on that.
		/// </summary>
		private IDbDataUlongTextViewItemPresenter m_ecViewItemPresenter = null;
		private IDbDataUintTextViewItemPresenter m_esViewItemPresenter = null;
		private IDbDataUintTextViewItemPresenter m_sesViewItemPresenter = null;
		private IDbDataUintTextViewItemPresenter m_efsViewItemPresenter = null;
		private IDbDataUintTextViewItemPresenter m_uasViewItemPresenter = null;
		private IDbDataDoubleTextViewItemPresenter m_esrViewItemPresenter = null;
		private IDbDataDoubleTextViewItemPresenter m_sesrViewItemPresenter = null;
		private IDbDataUlongTextViewItemPresenter m_bbeViewItemPresenter = null;
		private IDbDataDoubleTextViewItemPresenter m_bberViewItemPresenter = null;
		private IDbDataUintTextViewItemPresenter m_sepViewItemPresenter = null;
		private IDbDataDoubleTextViewItemPresenter m_sepiViewItemPresenter = null;
		private IDbDataUintTextViewItemPresenter m_dmViewItemPresenter = null;
		/// <summary>
		/// Fixed at construction. Only CreateViewItemPresenters reads it.
		/// </summary>
		private EpmsStandard m_standard;
		/// <summary>
		/// True after ConnectView and false after DisconnectView. It is only reported through
		/// IsViewConnected and is never checked before connecting or disconnecting.
		/// </summary>
		private bool m_isConnected = false;

		#endregion

		#region Constructors

		/// <summary>
		/// The view items and the factory are checked for null, while the standard is an enum and
		/// is stored unchecked. No presenters are created here; that waits for
		/// CreateViewItemPresenters.
		/// </summary>
		public EpmsStatisticRxViewItemPresenterManager(EpmsStandard standard, IEpmsViewItemGroup viewItems, IViewItemPresenterFactory viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(viewItems, "viewItems");
			Guard.ThrowIfParamNull(viewItemPresenterFactory, "viewItemPresenterFactory");
			m_standard = standard;
			ViewItems = viewItems;
			ViewItemPresenterFactory = viewItemPresenterFactory;
		}

		#endregion

		#region Instance Members

		/// <summary>
		/// Source of the view items that each creation method binds a presenter to.
		/// </summary>
		private IEpmsViewItemGroup ViewItems { get; set; }

		/// <summary>
		/// Creates every presenter. The creation method picks the typed factory call that matches
		/// the width of the value to be shown.
		/// </summary>
		private IViewItemPresenterFactory ViewItemPresenterFactory { get; set; }

		#endregion

		#region IEpmsStatisticRxViewItemPresenterManager Members

		/// <summary>
		/// A standard value that matches no case creates nothing and leaves all twelve fields null,
		/// so later calls only change the connected flag. The standard never changes, so calling
		/// this again replaces the same fields with new presenters.
		/// </summary>
		public void CreateViewItemPresenters()
		{
			switch (m_standard)
			{
				case EpmsStandard.G821:
					CreateViewItemPresentersForG821();
					break;
				case EpmsStandard.G826Ism:
					CreateViewItemPresentersForG826Ism();
					break;
				case EpmsStandard.G826IsmShort:
					CreateViewItemPresentersForG826IsmShort();
					break;
				case EpmsStandard.G828Ism:
					CreateViewItemPresentersForG828Ism();
					break;
				case EpmsStandard.G829Ism:
					CreateViewItemPresentersForG829Ism();
					break;
				case EpmsStandard.M2100Oosm:
					CreateViewItemPresentersForM2100Oosm();
					break;
				case EpmsStandard.M2100Ism:
					CreateViewItemPresentersForM2100Ism();
					break;
				case EpmsStandard.M2101Ism:
					CreateViewItemPresentersForM2101Ism();
					break;
			}
		}

		/// <summary>
		/// Only an IDbEpmsStatisticRx is accepted, and each non-null presenter receives its
		/// matching property. For example, under M2100Ism only Es, Ses and Uas are pushed, and the
		/// record's other values are not read. A null argument fails the cast just as a wrong type
		/// does, and both reach Guard.Throw.
		/// </summary>
		public void SetDbObject(IDbObject data)
		{
			var epmsStatisticRx = data as IDbEpmsStatisticRx;
			if (epmsStatisticRx != null)
			{
				if (m_ecViewItemPresenter != null)
				{
					m_ecViewItemPresenter.SetDbData(epmsStatisticRx.Ec);
				}

				if (m_esViewItemPresenter != null)
				{
					m_esViewItemPresenter.SetDbData(epmsStatisticRx.Es);
				}

				if (m_sesViewItemPresenter != null)
				{
					m_sesViewItemPresenter.SetDbData(epmsStatisticRx.Ses);
				}

				if (m_efsViewItemPresenter != null)
				{
					m_efsViewItemPresenter.SetDbData(epmsStatisticRx.Efs);
				}

				if (m_uasViewItemPresenter != null)
				{
					m_uasViewItemPresenter.SetDbData(epmsStatisticRx.Uas);
				}

				if (m_esrViewItemPresenter != null)
				{
					m_esrViewItemPresenter.SetDbData(epmsStatisticRx.Esr);
				}

				if (m_sesrViewItemPresenter != null)
				{
					m_sesrViewItemPresenter.SetDbData(epmsStatisticRx.Sesr);
				}

				if (m_bbeViewItemPresenter != null)
				{
					m_bbeViewItemPresenter.SetDbData(epmsStatisticRx.Bbe);
				}

				if (m_bberViewItemPresenter != null)
				{
					m_bberViewItemPresenter.SetDbData(epmsStatisticRx.Bber);
				}

				if (m_sepViewItemPresenter != null)
				{
					m_sepViewItemPresenter.SetDbData(epmsStatisticRx.Sep);
				}

				if (m_sepiViewItemPresenter != null)
				{
					m_sepiViewItemPresenter.SetDbData(epmsStatisticRx.Sepi);
				}

				if (m_dmViewItemPresenter != null)
				{
					m_dmViewItemPresenter.SetDbData(epmsStatisticRx.Dm);
				}
			}
			else
			{
				Guard.Throw(new Exception("Invalid object received."));
			}
		}

		/// <summary>
		/// G821 fills eight presenters. EFS, EC, ES, SES, UAS and DM are shown in decimal, and ESR
		/// and SESR are shown in the exponential receive format. BBE, BBER, SEP and SEPI stay null.
		/// </summary>
		private void CreateViewItemPresentersForG821()
		{
			m_efsViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EfsViewItem, new ValueTranslatorDecimal());
			m_ecViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.EcViewItem, new ValueTranslatorDecimal());
			m_esViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EsViewItem, new ValueTranslatorDecimal());
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
			m_esrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.EsrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_sesrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.SesrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_dmViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.DmViewItem, new ValueTranslatorDecimal());
		}

		/// <summary>
		/// G826Ism fills nine presenters. Compared with G821 it adds BBE as a ulong decimal and
		/// BBER in exponential format, and drops DM.
		/// </summary>
		private void CreateViewItemPresentersForG826Ism()
		{
			m_efsViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EfsViewItem, new ValueTranslatorDecimal());
			m_ecViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.EcViewItem, new ValueTranslatorDecimal());
			m_esViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EsViewItem, new ValueTranslatorDecimal());
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_bbeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.BbeViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
			m_esrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.EsrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_sesrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.SesrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_bberViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.BberViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
		}

		/// <summary>
		/// G826IsmShort fills only three presenters: SES, UAS and SESR. SetDbObject and the connect
		/// calls therefore touch just these three.
		/// </summary>
		private void CreateViewItemPresentersForG826IsmShort()
		{
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
			m_sesrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.SesrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
		}

		/// <summary>
		/// G828Ism takes the nine G826Ism presenters and adds SEP as a decimal count and SEPI. SEPI
		/// is the one double presenter that uses ValueTranslatorDouble instead of the exponential
		/// translator.
		/// </summary>
		private void CreateViewItemPresentersForG828Ism()
		{
			m_efsViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EfsViewItem, new ValueTranslatorDecimal());
			m_ecViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.EcViewItem, new ValueTranslatorDecimal());
			m_esViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EsViewItem, new ValueTranslatorDecimal());
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_bbeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.BbeViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
			m_esrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.EsrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_sesrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.SesrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_bberViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.BberViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_sepViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SepViewItem, new ValueTranslatorDecimal());
			m_sepiViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.SepiViewItem, new ValueTranslatorDouble());
		}

		/// <summary>
		/// G829Ism fills the same nine presenters with the same translators as G826Ism.
		/// </summary>
		private void CreateViewItemPresentersForG829Ism()
		{
			m_efsViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EfsViewItem, new ValueTranslatorDecimal());
			m_ecViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.EcViewItem, new ValueTranslatorDecimal());
			m_esViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EsViewItem, new ValueTranslatorDecimal());
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_bbeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.BbeViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
			m_esrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.EsrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_sesrViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.SesrViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
			m_bberViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(ViewItems.BberViewItem, new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
		}

		/// <summary>
		/// M2100Oosm fills only the ES, SES and UAS counts, with no ratio presenters at all.
		/// </summary>
		private void CreateViewItemPresentersForM2100Oosm()
		{
			m_esViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EsViewItem, new ValueTranslatorDecimal());
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
		}

		/// <summary>
		/// M2100Ism fills the same three count presenters as M2100Oosm.
		/// </summary>
		private void CreateViewItemPresentersForM2100Ism()
		{
			m_esViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EsViewItem, new ValueTranslatorDecimal());
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
		}

		/// <summary>
		/// M2101Ism fills the M2100 counts plus BBE, four presenters in all, none of them ratios.
		/// </summary>
		private void CreateViewItemPresentersForM2101Ism()
		{
			m_esViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.EsViewItem, new ValueTranslatorDecimal());
			m_sesViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.SesViewItem, new ValueTranslatorDecimal());
			m_bbeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(ViewItems.BbeViewItem, new ValueTranslatorDecimal());
			m_uasViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(ViewItems.UasViewItem, new ValueTranslatorDecimal());
		}

		#endregion

		#region IViewItemPresenter Members

		/// <summary>
		/// Connects each created presenter in a fixed order: EC, ES, SES, EFS, UAS, ESR, SESR, BBE,
		/// BBER, SEP, SEPI and DM. Nothing stops a repeated call from connecting each presenter
		/// again.
		/// </summary>
		public void ConnectView()
		{
			if (m_ecViewItemPresenter != null)
			{
				m_ecViewItemPresenter.ConnectView();
			}

			if (m_esViewItemPresenter != null)
			{
				m_esViewItemPresenter.ConnectView();
			}

			if (m_sesViewItemPresenter != null)
			{
				m_sesViewItemPresenter.ConnectView();
			}

			if (m_efsViewItemPresenter != null)
			{
				m_efsViewItemPresenter.ConnectView();
			}

			if (m_uasViewItemPresenter != null)
			{
				m_uasViewItemPresenter.ConnectView();
			}

			if (m_esrViewItemPresenter != null)
			{
				m_esrViewItemPresenter.ConnectView();
			}

			if (m_sesrViewItemPresenter != null)
			{
				m_sesrViewItemPresenter.ConnectView();
			}

			if (m_bbeViewItemPresenter != null)
			{
				m_bbeViewItemPresenter.ConnectView();
			}

			if (m_bberViewItemPresenter != null)
			{
				m_bberViewItemPresenter.ConnectView();
			}

			if (m_sepViewItemPresenter != null)
			{
				m_sepViewItemPresenter.ConnectView();
			}

			if (m_sepiViewItemPresenter != null)
			{
				m_sepiViewItemPresenter.ConnectView();
			}

			if (m_dmViewItemPresenter != null)
			{
				m_dmViewItemPresenter.ConnectView();
			}

			// The flag is set even when no presenter exists, so a call made before
			// CreateViewItemPresenters still reports the view as connected.
			m_isConnected = true;
		}

		/// <summary>
		/// Walks the same fields in the same order as ConnectView and skips the null ones. Nothing
		/// here checks whether the view was connected first.
		/// </summary>
		public void DisconnectView()
		{
			if (m_ecViewItemPresenter != null)
			{
				m_ecViewItemPresenter.DisconnectView();
			}

			if (m_esViewItemPresenter != null)
			{
				m_esViewItemPresenter.DisconnectView();
			}

			if (m_sesViewItemPresenter != null)
			{
				m_sesViewItemPresenter.DisconnectView();
			}

			if (m_efsViewItemPresenter != null)
			{
				m_efsViewItemPresenter.DisconnectView();
			}

			if (m_uasViewItemPresenter != null)
			{
				m_uasViewItemPresenter.DisconnectView();
			}

			if (m_esrViewItemPresenter != null)
			{
				m_esrViewItemPresenter.DisconnectView();
			}

			if (m_sesrViewItemPresenter != null)
			{
				m_sesrViewItemPresenter.DisconnectView();
			}

			if (m_bbeViewItemPresenter != null)
			{
				m_bbeViewItemPresenter.DisconnectView();
			}

			if (m_bberViewItemPresenter != null)
			{
				m_bberViewItemPresenter.DisconnectView();
			}

			if (m_sepViewItemPresenter != null)
			{
				m_sepViewItemPresenter.DisconnectView();
			}

			if (m_sepiViewItemPresenter != null)
			{
				m_sepiViewItemPresenter.DisconnectView();
			}

			if (m_dmViewItemPresenter != null)
			{
				m_dmViewItemPresenter.DisconnectView();
			}

			// Cleared without condition, even if ConnectView was never called.
			m_isConnected = false;
		}

		/// <summary>
		/// Reports only the outcome of the last ConnectView or DisconnectView call on this manager.
		/// It does not ask the presenters for their own state.
		/// </summary>
		public bool IsViewConnected
		{
			get { return m_isConnected; }
		}

		#endregion
	}
}
