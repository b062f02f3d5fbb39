using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on InvertedPatternStatus, Pattern, and GetAvailablePatterns,
	/// see "API Reference for Programming Language > PatternConfigurationRx" in the
	/// Help Files.
	/// </summary>
	[Serializable]
	public class PatternConfigurationRxEventArgs : BaseConfigurationEventArgs, IPatternConfigurationRx
	{
		/// <summary>
		/// Carries no state: every member of the interface throws NotImplementedException, so a
		/// handler can use this object only as a notification that the receive pattern
		/// configuration changed.
		/// </summary>
		public PatternConfigurationRxEventArgs() : base()
		{
			// no code
		}

		/// <summary>
		/// Reading or writing any member throws; query the live PatternConfigurationRx object for
		/// current values instead.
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

		public bool ReceiveLiveStatus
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
