/*
 * Wraps a setup identifier with two connector setup controls supplied at construction, exposing
 * one only through the connector browser interface and the other publicly; concrete subclasses
 * supply how the test application position is updated.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
   using Ralsanex.Protocol.Instrument.DatabaseTypes;
   using Ralsanex.Protocol.Instrument.Framework.TestSetup;
   using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
   using Ralsanex.Protocol.Instrument.TFConnectorTypes;

   public abstract class TFConnectorSetupBrowser : TFSetupIDBrowser, ITFConnectorSetupBrowser
   {
      private readonly IDbConnectorSetupCtrl m_setup;
      private readonly DbConnectorSetupCtrl m_nonProxiedSetup;

      /// <summary>
      /// Both controls are stored as given, with no null check or link between them.
      /// </summary>
      protected TFConnectorSetupBrowser(TFOutputId tfOutputId, IDbObjectID setupID, DbConnectorSetupCtrl nonProxiedSetup, IDbConnectorSetupCtrl setup)
         : base(tfOutputId, setupID)
      {
         this.m_setup = setup;
         this.m_nonProxiedSetup = nonProxiedSetup;
      }

      public abstract void UpdateTestAppPosition(FrameworkTypes.BaseApplication.PositionContainer positionContainer);

      /// <summary>
      /// Explicit implementation, so this control is reachable only through an
      /// ITFConnectorSetupBrowser reference, not through the class itself.
      /// </summary>
      IDbConnectorSetupCtrl ITFConnectorSetupBrowser.Setup
      {
         get
         {
            return this.m_setup;
         }
      }

      public DbConnectorSetupCtrl NonProxiedSetup
      {
         get
         {
            return this.m_nonProxiedSetup;
         }
      }
   }
}
