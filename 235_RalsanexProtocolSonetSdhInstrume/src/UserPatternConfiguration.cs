/*
 * Wraps a COM user pattern configuration on top of BaseConfiguration, passing pattern reads and
 * writes by index straight to the COM object.
 */
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class UserPatternConfiguration : BaseConfiguration, RalsanexInterop.IUserPatternConfiguration
	{
		#region Public methods

		public int GetUserPattern(int userPatternIndex)
		{
			return comObject.GetUserPattern(userPatternIndex);
		}

		public void SetUserPattern(int userPatternIndex, int userPattern)
		{
			comObject.SetUserPattern(userPatternIndex, userPattern);
		}

		#endregion Public methods

		#region Internal methods

		internal UserPatternConfiguration(RalsanexInterop.IUserPatternConfiguration comObject)
			: base (comObject)

		{
			this.comObject = comObject;
		}

		#endregion Internal methods

		#region Protected methods

		/// <summary>
		/// Raises the base update with new, empty event arguments; the XML text of the update is
		/// not read here.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			UserPatternConfigurationEventArgs e = new UserPatternConfigurationEventArgs();

			OnBaseNotifyUpdate(e);
		}

		#endregion Protected methods

		#region Private fields

		private readonly RalsanexInterop.IUserPatternConfiguration comObject;

		#endregion Private fields
	}
}
