using System;

using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Kernos.Platform
{
   /// <summary>
   /// Holds the power characteristics of a module.
   /// </summary>
   public class ModulePower
   {
      #region public interface

      /// <summary>
      /// Initializes a new instance of the ModulePower class
      /// </summary>
      /// <param name="address">The address of the module for which this instance contains power characteristics</param>
      public ModulePower(Address address)
      {
         // The address is fixed for the life of the instance; only the power settings below can
         // change.
         this.address = address;
      }

      /// <summary>
      /// Returns the address of the module for which this instance is configuring power characteristics
      /// </summary>
      public Address Address
      {
         get
         {
            return address;
         }
      }

      /// <summary>
      /// gets/sets the module's power down delay
      /// </summary>
      public TimeSpan ModulePowerDownDelay
      {
         get
         {
            // The public properties only forward to the internal ones, so code in this assembly
            // and outside callers read and write the same stored values.
            return InternalModulePowerDownDelay;
         }
         set
         {
            InternalModulePowerDownDelay = value;
         }
      }

      /// <summary>
      /// gets/sets the module's 'power auto switch on' attribute
      /// </summary>
      public bool ModuleAutoPowerOn
      {
         get
         {
            return InternalModuleAutoPowerOn;
         }
         set
         {
            InternalModuleAutoPowerOn = value;
         }
      }
      #endregion

      #region internal details
      private readonly Address address;

      internal TimeSpan InternalModulePowerDownDelay
      {
         get
         {
            return dummyModulePowerDownDelay;
         }
         set
         {
            dummyModulePowerDownDelay = value;
         }
      }

      internal bool InternalModuleAutoPowerOn
      {
         get
         {
            return dummyModuleAutoPowerOn;
         }
         set
         {
            dummyModuleAutoPowerOn = value;
         }
      }

      /// <summary>
      /// Until set, the delay is TimeSpan.Zero and auto power-on is false, the default values of
      /// these fields.
      /// </summary>
      TimeSpan dummyModulePowerDownDelay;
      bool dummyModuleAutoPowerOn;
      #endregion

   }
}
