/*
 * Model container for the clock sync feature. On initialization it creates one shared database
 * processor under a fixed name, and two read-only properties hand that processor back. The
 * initialize hook and both getters use the same constant, so that name is what links creation to
 * lookup.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
   public sealed class ClockSyncModelContainer : ApplicationCoreModelContainer, IClockSyncModelContainer, IClockSyncModelBrowser
   {
      #region Fields
      /// <summary>
      /// This key is shared by the creation call and both lookups, so changing it here changes all
      /// three together.
      /// </summary>
      private const string ClockInterfaceNameGlobalizationProcessorName = "DbClockGlobalizationProcessor";

      #endregion/Fields

      #region    Constructors

      /// <summary>
      ///   Standard Constructor
      /// </summary>
      public ClockSyncModelContainer()
      {
      }
      /// <summary>
      /// Passes the organization ID and processor factory to the base container; the parameterless
      /// constructor above passes neither.
      /// </summary>
      public ClockSyncModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
         : base(organizationID, factory)
      {
      }
      #endregion/Constructors

      #region    i  ApplicationCoreModelContainer Implementation
      /// <summary>
      ///  Handles the actual container initialization. Derived class should call the appropriate methods in order to properly configure the container.
      /// </summary>
      protected override void OnModelContainerInitialize()
      {
         // Creates the shared processor that the two properties below read back by this same name.
         base.CreateSharedDbProcessor<IDbClockGlobalizationProcessor>(ClockInterfaceNameGlobalizationProcessorName);
      }
      #endregion/i  ApplicationCoreModelContainer

      #region i  i... Implementation
      /// <summary>
      ///  Gets the interfaceNameGlobalization processor.
      /// </summary>
      public IDbClockInterfaceNameGlobalizationProcessor ClockInterfaceNameGlobalizationProcessor
      {
         get { return base.GetSharedObjectProcessor<IDbClockGlobalizationProcessor>(ClockInterfaceNameGlobalizationProcessorName); }
      }
      /// <summary>
      /// Gets the dep controller for <see cref="ClockInterfaceNameGlobalizationProcessor"/>
      /// </summary>
      public IDbModelProcessorDependenciesController<IDbConnectorsGlobalizationModelProvider> ClockInterfaceNameGlobalizationProcessorDependenciesProvider
      {
         // Returns the same shared processor as the property above, seen through its
         // dependencies-controller type.
         get { return base.GetSharedObjectProcessor<IDbClockGlobalizationProcessor>(ClockInterfaceNameGlobalizationProcessorName); }
      }
      #endregion/i  i... Implementation


   }
}
