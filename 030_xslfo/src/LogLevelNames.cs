/*
 * Maps each logging Level to its lower-case name; NO_LEVEL and any unlisted value give an empty
 * string.
 */
using System;
using torbera.logging;

//----------------------------------------------------------------------
internal class LogLevelNames
{
   /// <summary>
   ///  convert TORBERA log level to its string form
   /// </summary>
   public static String ToLogString(Level l)
   {
      // For example, Level.WARNING gives "warning" and Level.FINEST gives "finest".
      switch (l)
      {
         case Level.SEVERE: return "severe";
         case Level.WARNING: return "warning";
         case Level.INFO: return "info";
         case Level.CONFIG: return "config";
         case Level.FINE: return "fine";
         case Level.FINER: return "finer";
         case Level.FINEST: return "finest";
         case Level.NO_LEVEL: return "";
         default: return "";
      }
   }
}
