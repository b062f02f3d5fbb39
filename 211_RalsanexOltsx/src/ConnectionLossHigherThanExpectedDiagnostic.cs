using System;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Class used to report a connection loss testing higher than expected, usually due to bad cords or bad optical connections.
	/// </summary>
	[ Serializable ]
	public class ConnectionLossHigherThanExpectedDiagnostic : Diagnostic
	{
		#region Public constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ConnectionLossHigherThanExpectedDiagnostic()
		{}

	#endregion
		
	#region Serialization-constructor and GetObjectData method
		
		/// <summary>
		/// Serializing constructor
		/// </summary>
		/// <remarks>This method is public for reflection purposes. It is not meant to be used by external code as it is not type-safe.</remarks>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		protected ConnectionLossHigherThanExpectedDiagnostic(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Serializing method
		/// </summary>
		/// <remarks>This method is public for reflection purposes. It is not meant to be used by external code as it is not type-safe.</remarks>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Adds nothing beyond the base data; the constructor likewise only passes through to
			// the base, so title and description are never stored and always come from resources.
			base.GetObjectData(info, context);
		}
	
	#endregion
	
	#region Public properties
		/// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>A string containing a short description of the type of diagnostic (title).</value>
		public override string Title
		{
			get { return Ralsanex.Oltsx.Properties.Resources.ConLossHigherHdr; }
		}

		/// <summary>
		/// Gets the diagnostic's description.
		/// </summary>
		/// <value>A string containing a detailed description of the error.</value>
		public override string Description
		{
			// The description joins two resource strings with a ';' separator, so anything that
			// reads this text can split it back into its two parts.
			get { return Ralsanex.Oltsx.Properties.Resources.InspectCleanTestCords + ';' + Ralsanex.Oltsx.Properties.Resources.MaybeReplaceTestCords; }
		}
	
	#endregion
	}
}
