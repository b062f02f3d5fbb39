/*
 * Provides browsers that expose one DSn/PDH setup and the test applications for each signal level.
 * The abstract base keeps the setup ID, the setup interface and the non-proxied setup object
 * supplied by its creator, and each subclass must forward position updates to its applications.
 * The Rx browser picks main or auxiliary Rx applications from a container according to its
 * RxApplicationType, and the Tx browser returns Tx applications. When the container is null, every
 * application property returns null, and position updates skip null applications.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Database;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DeviceControl;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TestDef;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
   #region Base Class
   /// <summary>
   /// Holds the setup objects and stores them without null checks.
   /// </summary>
   public abstract class TFDsnPdhBrowser : TFSetupIDBrowser, ITFDsnPdhBrowser
   {

      /// <summary>
      /// Reachable only through the explicit ITFDsnPdhBrowser.Setup property, while the non-proxied
      /// object is public through NonProxiedSetup.
      /// </summary>
      private readonly IDbDsnPdhSetupCtrl m_setup;
      private readonly DbDsnPdhSetupCtrl m_nonProxiedSetup;

      protected TFDsnPdhBrowser(TFOutputId tfOutputId, IDbObjectID setupID, DbDsnPdhSetupCtrl nonProxiedSetup, IDbDsnPdhSetupCtrl setup)
         : base(tfOutputId, setupID)
      {
         m_setup = setup;
         m_nonProxiedSetup = nonProxiedSetup;
      }

      IDbDsnPdhSetupCtrl ITFDsnPdhBrowser.Setup {
         get { return m_setup; }
      }

      public DbDsnPdhSetupCtrl     NonProxiedSetup    { get { return m_nonProxiedSetup; } }

      /// <summary>
      /// Each subclass pushes the position to its own set of applications.
      /// </summary>
      public abstract void UpdateTestAppPosition(PositionContainer positionContainer);
   }
   #endregion
   #region RX

   public class TFDsnPdhBrowserRx : TFDsnPdhBrowser, ITFDsnPdhBrowserRx
   {
      private readonly ITADsnPdhContainer m_taContainer;
      /// <summary>
      /// Main selects the primary applications. Any other value selects the auxiliary ones for DS1,
      /// DS3 and E1 and yields null for E2 to E4.
      /// </summary>
      private readonly RxApplicationType m_rxApplicationType;
  
      internal TFDsnPdhBrowserRx(TFOutputId tfOutputId, 
                             IDbObjectID setupID,DbDsnPdhSetupCtrl nonProxiedSetup, 
                             IDbDsnPdhSetupCtrl setup, ITADsnPdhContainer taContainer, RxApplicationType rxApplicationType) : base(tfOutputId, setupID, nonProxiedSetup, setup)
      {
         m_taContainer = taContainer;
         m_rxApplicationType = rxApplicationType;
      }


      ITADs1Rx ITFDsnPdhBrowserRx.Ds1
      {
         get
         {
            // Example: with Main and a container present this returns Ds1Rx. In any other mode it
            // returns Ds1AuxiliaryRx, and it returns null in either mode when the container is
            // null.
            if(m_rxApplicationType == RxApplicationType.Main)
            {
               return m_taContainer == null ? null : m_taContainer.Ds1Rx;
            }
            else
            {
               return m_taContainer == null ? null : m_taContainer.Ds1AuxiliaryRx;
            }
         }
      }

      ITADs3Rx ITFDsnPdhBrowserRx.Ds3
      {
         get
         {
            if(m_rxApplicationType == RxApplicationType.Main)
            {
               return m_taContainer == null ? null : m_taContainer.Ds3Rx;
            }
            else
            {
               return m_taContainer == null ? null : m_taContainer.Ds3AuxiliaryRx;
            }
         }
      }

      ITAE1Rx ITFDsnPdhBrowserRx.E1
      {
         get
         {
            if(m_rxApplicationType == RxApplicationType.Main)
            {
               return m_taContainer == null ? null : m_taContainer.E1Rx;
            }
            else
            {
               return m_taContainer == null ? null : m_taContainer.E1AuxiliaryRx;
            }
         }
      }

      ITAE2Rx ITFDsnPdhBrowserRx.E2
      {
         get
         {
            // Outside Main mode this is null even when a container exists, because E2 has no
            // auxiliary application.
            return m_rxApplicationType == RxApplicationType.Main ? (m_taContainer == null ? null : m_taContainer.E2Rx) : null;
         }
      }

      ITAE3Rx ITFDsnPdhBrowserRx.E3
      {
         get
         {
            return m_rxApplicationType == RxApplicationType.Main ? (m_taContainer == null ? null : m_taContainer.E3Rx) : null;
         }
      }

      ITAE4Rx ITFDsnPdhBrowserRx.E4
      {
         get
         {
            return m_rxApplicationType == RxApplicationType.Main ? (m_taContainer == null ? null : m_taContainer.E4Rx) : null;
         }
      }

      /// <summary>
      /// Reads the applications through the interface properties so the main or auxiliary choice
      /// applies. In auxiliary mode at most three entries are non-null.
      /// </summary>
      public override void UpdateTestAppPosition(PositionContainer positionContainer)
      {
         List<ITestApplication> testApps = new List<ITestApplication>
                                       {
                                          ((ITFDsnPdhBrowserRx) this).Ds1 as ITestApplication,
                                          ((ITFDsnPdhBrowserRx) this).Ds3 as ITestApplication,
                                          ((ITFDsnPdhBrowserRx) this).E1 as ITestApplication,
                                          ((ITFDsnPdhBrowserRx) this).E2 as ITestApplication,
                                          ((ITFDsnPdhBrowserRx) this).E3 as ITestApplication,
                                          ((ITFDsnPdhBrowserRx) this).E4 as ITestApplication
                                       };
         foreach (ITestApplication testApp in testApps)
         {
            // An entry is null when the container is missing, when the mode has no application for
            // that level, or when the `as` cast fails because the application does not implement
            // ITestApplication.
            if (testApp != null)
               testApp.UpdatePosition(positionContainer);
         }
      }
   }


   #endregion //RX

   #region TX

   public class TFDsnPdhBrowserTx : TFDsnPdhBrowser, ITFDsnPdhBrowserTx
   {
      /// <summary>
      /// Tx applications have no auxiliary variant, so only the container decides whether a
      /// property returns null.
      /// </summary>
      private readonly ITADsnPdhContainer m_taContainer;

      internal TFDsnPdhBrowserTx(TFOutputId tfOutputId, 
                             IDbObjectID setupID,DbDsnPdhSetupCtrl nonProxiedSetup, 
                             IDbDsnPdhSetupCtrl setup, ITADsnPdhContainer taContainer) : base(tfOutputId, setupID, nonProxiedSetup, setup)
      {
         m_taContainer = taContainer;
      }


      ITADs1Tx ITFDsnPdhBrowserTx.Ds1
      {
         get { return m_taContainer == null ? null : m_taContainer.Ds1Tx; }
      }

      ITADs3Tx ITFDsnPdhBrowserTx.Ds3
      {
         get { return m_taContainer == null ? null : m_taContainer.Ds3Tx; }
      }

      ITAE1Tx ITFDsnPdhBrowserTx.E1
      {
         get { return m_taContainer == null ? null : m_taContainer.E1Tx; }
      }

      ITAE2Tx ITFDsnPdhBrowserTx.E2
      {
         get { return m_taContainer == null ? null : m_taContainer.E2Tx; }
      }

      ITAE3Tx ITFDsnPdhBrowserTx.E3
      {
         get { return m_taContainer == null ? null : m_taContainer.E3Tx; }
      }

      ITAE4Tx ITFDsnPdhBrowserTx.E4
      {
         get { return m_taContainer == null ? null : m_taContainer.E4Tx; }
      }

      /// <summary>
      /// Updates all six Tx applications, skipping any null entries for the same reasons as in the
      /// Rx browser.
      /// </summary>
      public override void UpdateTestAppPosition(PositionContainer positionContainer)
      {
         List<ITestApplication> testApps = new List<ITestApplication>()
                                       {
                                          ((ITFDsnPdhBrowserTx) this).Ds1 as ITestApplication,
                                          ((ITFDsnPdhBrowserTx) this).Ds3 as ITestApplication,
                                          ((ITFDsnPdhBrowserTx) this).E1 as ITestApplication,
                                          ((ITFDsnPdhBrowserTx) this).E2 as ITestApplication,
                                          ((ITFDsnPdhBrowserTx) this).E3 as ITestApplication,
                                          ((ITFDsnPdhBrowserTx) this).E4 as ITestApplication
                                       };

         foreach (ITestApplication testApp in testApps)
         {
            if (testApp != null)
               testApp.UpdatePosition(positionContainer);
         }
      }
   }
   #endregion //TX
}
