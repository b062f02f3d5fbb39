using System.Windows.Forms;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Pattern
{
	public partial class PerLanePatternUnframedConfigurationPageSmallFont: ApplicationPage,
		IPerLanePatternUnframedConfigurationPageView
	{
		#region Fields
		private System.ComponentModel.IContainer components;
		private XGroupBox m_gbPattern;
		private XCheckBox m_chkPatternCoupledRxToTx;
		private XCheckBox m_chkPatternAllLanes;
		private XLabel m_lblPatternRxPattern;
		private XLabel m_lblPatternTxPattern;
		private XTextBox m_tbPatternRxPatternValue;
		private XTextBox m_tbPatternTxPatternValue;
		private XCheckBox m_chkPatternRxInvert;
		private XCheckBox m_chkPatternTxInvert;
		private XTouchComboBox m_cbRxPattern;
		private XTouchComboBox m_cbTxPattern;
		private XPanel m_plLabels1;
		private XLabel m_lblLanesLabel1;
		private XLabel m_lblTxPattern1;
		private XLabel m_lblRxPattern1;
		private XLabel m_lblSync1;
		private XLabel m_lblInvert1;
		private XLabel m_lblInvert2;
		private XCheckBox m_ckbTxInvertLane0;
		private XLabel m_lblLane0;
		private XLabel m_lblSyncPassLane0;
		private XPanel m_PlpcLane0;
		private XCheckBox m_ckbRxInvertLane0;
		private XTouchComboBox m_cbTxPatternLane0;
		private XTouchComboBox m_cbRxPatternLane0;
		private XPanel m_PlpcLane1;
		private XCheckBox m_ckbTxInvertLane1;
		private XLabel m_lblSyncPassLane1;
		private XCheckBox m_ckbRxInvertLane1;
		private XTouchComboBox m_cbTxPatternLane1;
		private XTouchComboBox m_cbRxPatternLane1;
		private XLabel m_lblLane1;
		private XPanel m_PlpcLane3;
		private XCheckBox m_ckbTxInvertLane3;
		private XLabel m_lblLane3;
		private XLabel m_lblSyncPassLane3;
		private XCheckBox m_ckbRxInvertLane3;
		private XTouchComboBox m_cbTxPatternLane3;
		private XTouchComboBox m_cbRxPatternLane3;
		private XPanel m_PlpcLane2;
		private XCheckBox m_ckbTxInvertLane2;
		private XLabel m_lblLane2;
		private XLabel m_lblSyncPassLane2;
		private XCheckBox m_ckbRxInvertLane2;
		private XTouchComboBox m_cbTxPatternLane2;
		private XTouchComboBox m_cbRxPatternLane2;
		private XPanel m_PlpcLane7;
		private XCheckBox m_ckbTxInvertLane7;
		private XLabel m_lblLane7;
		private XLabel m_lblSyncPassLane7;
		private XCheckBox m_ckbRxInvertLane7;
		private XTouchComboBox m_cbTxPatternLane7;
		private XTouchComboBox m_cbRxPatternLane7;
		private XPanel m_PlpcLane6;
		private XCheckBox m_ckbTxInvertLane6;
		private XLabel m_lblLane6;
		private XLabel m_lblSyncPassLane6;
		private XCheckBox m_ckbRxInvertLane6;
		private XTouchComboBox m_cbTxPatternLane6;
		private XTouchComboBox m_cbRxPatternLane6;
		private XPanel m_PlpcLane5;
		private XCheckBox m_ckbTxInvertLane5;
		private XLabel m_lblLane5;
		private XLabel m_lblSyncPassLane5;
		private XCheckBox m_ckbRxInvertLane5;
		private XTouchComboBox m_cbTxPatternLane5;
		private XTouchComboBox m_cbRxPatternLane5;
		private XPanel m_PlpcLane4;
		private XCheckBox m_ckbTxInvertLane4;
		private XLabel m_lblLane4;
		private XLabel m_lblSyncPassLane4;
		private XCheckBox m_ckbRxInvertLane4;
		private XTouchComboBox m_cbTxPatternLane4;
		private XTouchComboBox m_cbRxPatternLane4;
		private XPanel m_PlpcLane9;
		private XCheckBox m_ckbTxInvertLane9;
		private XLabel m_lblLane9;
		private XLabel m_lblSyncPassLane9;
		private XCheckBox m_ckbRxInvertLane9;
		private XTouchComboBox m_cbTxPatternLane9;
		private XTouchComboBox m_cbRxPatternLane9;
		private XPanel m_PlpcLane8;
		private XCheckBox m_ckbTxInvertLane8;
		private XLabel m_lblLane8;
		private XLabel m_lblSyncPassLane8;
		private XCheckBox m_ckbRxInvertLane8;
		private XTouchComboBox m_cbTxPatternLane8;
		private XTouchComboBox m_cbRxPatternLane8;
		private XPanel m_PlpcLane19;
		private XCheckBox m_ckbTxInvertLane19;
		private XLabel m_lblLane19;
		private XLabel m_lblSyncPassLane19;
		private XCheckBox m_ckbRxInvertLane19;
		private XTouchComboBox m_cbTxPatternLane19;
		private XTouchComboBox m_cbRxPatternLane19;
		private XPanel m_PlpcLane18;
		private XCheckBox m_ckbTxInvertLane18;
		private XLabel m_lblLane18;
		private XLabel m_lblSyncPassLane18;
		private XCheckBox m_ckbRxInvertLane18;
		private XTouchComboBox m_cbTxPatternLane18;
		private XTouchComboBox m_cbRxPatternLane18;
		private XPanel m_PlpcLane17;
		private XCheckBox m_ckbTxInvertLane17;
		private XLabel m_lblLane17;
		private XLabel m_lblSyncPassLane17;
		private XCheckBox m_ckbRxInvertLane17;
		private XTouchComboBox m_cbTxPatternLane17;
		private XTouchComboBox m_cbRxPatternLane17;
		private XPanel m_PlpcLane16;
		private XCheckBox m_ckbTxInvertLane16;
		private XLabel m_lblLane16;
		private XLabel m_lblSyncPassLane16;
		private XCheckBox m_ckbRxInvertLane16;
		private XTouchComboBox m_cbTxPatternLane16;
		private XTouchComboBox m_cbRxPatternLane16;
		private XPanel m_PlpcLane15;
		private XLabel m_lblLane15;
		private XLabel m_lblSyncPassLane15;
		private XCheckBox m_ckbRxInvertLane15;
		private XTouchComboBox m_cbTxPatternLane15;
		private XTouchComboBox m_cbRxPatternLane15;
		private XPanel m_PlpcLane14;
		private XCheckBox m_ckbTxInvertLane14;
		private XLabel m_lblLane14;
		private XLabel m_lblSyncPassLane14;
		private XCheckBox m_ckbRxInvertLane14;
		private XTouchComboBox m_cbTxPatternLane14;
		private XTouchComboBox m_cbRxPatternLane14;
		private XPanel m_PlpcLane13;
		private XCheckBox m_ckbTxInvertLane13;
		private XLabel m_lblLane13;
		private XLabel m_lblSyncPassLane13;
		private XCheckBox m_ckbRxInvertLane13;
		private XTouchComboBox m_cbTxPatternLane13;
		private XTouchComboBox m_cbRxPatternLane13;
		private XPanel m_PlpcLane12;
		private XCheckBox m_ckbTxInvertLane12;
		private XLabel m_lblLane12;
		private XLabel m_lblSyncPassLane12;
		private XCheckBox m_ckbRxInvertLane12;
		private XTouchComboBox m_cbTxPatternLane12;
		private XTouchComboBox m_cbRxPatternLane12;
		private XPanel m_PlpcLane11;
		private XCheckBox m_ckbTxInvertLane11;
		private XLabel m_lblLane11;
		private XLabel m_lblSyncPassLane11;
		private XCheckBox m_ckbRxInvertLane11;
		private XTouchComboBox m_cbTxPatternLane11;
		private XTouchComboBox m_cbRxPatternLane11;
		private XPanel m_PlpcLane10;
		private XCheckBox m_ckbTxInvertLane10;
		private XLabel m_lblLane10;
		private XLabel m_lblSyncPassLane10;
		private XCheckBox m_ckbRxInvertLane10;
		private XTouchComboBox m_cbTxPatternLane10;
		private XTouchComboBox m_cbRxPatternLane10;
		private XCheckBox m_ckbTxInvertLane15;
		private XPanel m_plLabels2;
		private XLabel m_lblLanesLabel2;
		private XLabel m_lblTxPattern2;
		private XLabel m_lblRxPattern2;
		private XLabel m_lblSync2;
		private XLabel m_lblInvert4;
		private XLabel m_lblInvert3;
		#endregion

		#region Properties
		public IBooleanViewItem AllLanes { get; private set; }
		public IBooleanViewItem CoupledRxToTx { get; private set; }
		public ITextViewItem TxPatternValue { get; private set; }
		public ITextViewItem RxPatternValue { get; private set; }
		public IBooleanViewItem TxPatternInvert { get; private set; }
		public IBooleanViewItem RxPatternInvert { get; private set; }
		public IListViewItem TxPattern { get; private set; }
		public IListViewItem RxPattern { get; private set; }
		public ITextViewItem PatternGB { get; private set; }
		public ITextViewItem LanesLabel1 { get; private set; }
		public ITextViewItem LanesLabel2 { get; private set; }
		public ITextViewItem PatternGroupBox { get; private set; }
		public ITextViewItem TxPatternLabel1 { get; private set; }
		public ITextViewItem TxPatternLabel2 { get; private set; }
		public ITextViewItem TxPatternLabel3 { get; private set; }
		public ITextViewItem RxPatternLabel1 { get; private set; }
		public ITextViewItem RxPatternLabel2 { get; private set; }
		public ITextViewItem RxPatternLabel3 { get; private set; }
		public ITextViewItem InvertAbbreviationLabel1 { get; private set; }
		public ITextViewItem InvertAbbreviationLabel2 { get; private set; }
		public ITextViewItem InvertAbbreviationLabel3 { get; private set; }
		public ITextViewItem InvertAbbreviationLabel4 { get; private set; }
		public ITextViewItem Lane0 { get; private set; }
		public ITextViewItem Lane1 { get; private set; }
		public ITextViewItem Lane2 { get; private set; }
		public ITextViewItem Lane3 { get; private set; }
		public ITextViewItem Lane4 { get; private set; }
		public ITextViewItem Lane5 { get; private set; }
		public ITextViewItem Lane6 { get; private set; }
		public ITextViewItem Lane7 { get; private set; }
		public ITextViewItem Lane8 { get; private set; }
		public ITextViewItem Lane9 { get; private set; }
		public ITextViewItem Lane10 { get; private set; }
		public ITextViewItem Lane11 { get; private set; }
		public ITextViewItem Lane12 { get; private set; }
		public ITextViewItem Lane13 { get; private set; }
		public ITextViewItem Lane14 { get; private set; }
		public ITextViewItem Lane15 { get; private set; }
		public ITextViewItem Lane16 { get; private set; }
		public ITextViewItem Lane17 { get; private set; }
		public ITextViewItem Lane18 { get; private set; }
		public ITextViewItem Lane19 { get; private set; }
		public IList<IListViewItem> TestPatternRx { get; private set; }
		public IList<IBooleanViewItem> PatternInvertRx { get; private set; }
		public IList<IListViewItem> TestPatternTx { get; private set; }
		public IList<IBooleanViewItem> PatternInvertTx { get; private set; }
		public IList<IBooleanViewItem> SyncState { get; private set; }
		#endregion
		
		#region Constructors
		public PerLanePatternUnframedConfigurationPageSmallFont() : base()
		{
			InitializeComponent();
			this.LoadStrings();
		}
		#endregion
	}
}
