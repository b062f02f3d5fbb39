using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on InvertedPatternStatus, Pattern, and GetAvailablePatterns,
	/// see "API Reference for Programming Language > PatternConfigurationTx" in the
	/// Help Files.
	/// </summary>
	[Serializable]
	public class PatternConfigurationTxEventArgs : BaseConfigurationEventArgs, IPatternConfigurationTx
	{
		/// <summary>
		/// Every member throws NotImplementedException; the instance only signals that the transmit
		/// pattern configuration changed.
		/// </summary>
		public PatternConfigurationTxEventArgs() : base()
		{
			// no code
		}

		/// <summary>
		/// Reading the members throws; use the live PatternConfigurationTx object for current
		/// values.
		/// </summary>
		public bool InvertedPatternStatus
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public EPattern Pattern
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		[Services.Script.Recorder.Recordable(false)]
		public ComPatternList GetAvailablePatterns()
		{
			throw new NotImplementedException();
		}

		public int CurrentUserPatternIndex
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}
	}
}
