/*
 * Globalization processor that is itself a key and position translator and lets other translators
 * be added and removed.
 */
using Ralsanex.Protocol.Client.Framework.Internationalization;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core{
   public interface IDbApplicationGlobalizationProcessor :IDbGlobalizationProcessor, IDbPositionGlobalizationProcessor, IDbObjectProcessor {

      #region IDbApplicationGlobalizationProcessor Members

      /// <summary>
      /// Key translators are added or removed for any number of string keys through params, and
      /// RemoveAll takes only the translator.
      /// </summary>
      void Add(IDbGlobalizationProcessor keyTranslator, params string[] key);
      void Remove(IDbGlobalizationProcessor keyTranslator, params string[] key);
      void RemoveAll(IDbGlobalizationProcessor keyTranslator);
      /// <summary>
      /// Position translators are added with a uint priority instead of keys and are removed by the
      /// translator alone.
      /// </summary>
      void Add(IDbPositionGlobalizationProcessor positionTranslator, uint priority);
      void Remove(IDbPositionGlobalizationProcessor positionTranslator);
      #endregion

   }

}
