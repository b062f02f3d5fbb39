using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Interface for injection of confirmation token.
   /// This token can be used by a DNA in order to synchronize a C# DNA with a C++ DNA 
   /// </summary>
   public interface IConfirmationToken : IDbObject
   {
      /// <summary>
      /// Returns the ID of the token
      /// </summary>
      IDbData<uint> TokenID { get; }
   }
}
