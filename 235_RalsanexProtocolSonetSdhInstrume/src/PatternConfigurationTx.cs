/*
 * Exposes the transmit pattern settings by forwarding each property read and write straight to the
 * wrapped COM interface. Nothing is cached, so every access is a live COM call. OnNotifyUpdate
 * re-raises updates through OnBaseNotifyUpdate with fresh PatternConfigurationTxEventArgs.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on InvertedPatternStatus, Pattern, and GetAvailablePatterns,
	/// see "API Reference for Programming Language > PatternConfigurationTx" in the
	/// Help Files.
	/// </summary>
	public class PatternConfigurationTx : BaseConfiguration, IPatternConfigurationTx
	{
		readonly IPatternConfigurationTx comObject;

		internal PatternConfigurationTx(IPatternConfigurationTx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		[Services.Script.Recorder.Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// The update XML is ignored; the new event arguments carry no values of their own.
			PatternConfigurationTxEventArgs eventArgs = new PatternConfigurationTxEventArgs();

			OnBaseNotifyUpdate(eventArgs);
		}

		public bool InvertedPatternStatus
		{
			get
			{
				return this.comObject.InvertedPatternStatus;
			}
			set
			{
				this.comObject.InvertedPatternStatus = value;
			}
		}

		public EPattern Pattern
		{
			get
			{
				return this.comObject.Pattern;
			}
			set
			{
				this.comObject.Pattern = value;
			}
		}

		[Services.Script.Recorder.Recordable(false)]
		public ComPatternList GetAvailablePatterns()
		{
			// PatternList copies the COM items into managed storage and fully releases the COM
			// list before this method returns.
			return new PatternList(this.comObject.GetAvailablePatterns());
		}

		public int CurrentUserPatternIndex
		{
			get
			{
				return this.comObject.CurrentUserPatternIndex;
			}
			set
			{
				this.comObject.CurrentUserPatternIndex = value;
			}
		}
	}
}
