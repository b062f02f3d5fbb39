namespace Ralsanex.Protocol.Design.ReportGenerator
{
   /// <summary>
   /// Represents the object/component state (editable, pending, ...).
   /// Style can be applied depending on the state specified.
   /// </summary>
   public enum EReportObjectState
   {
      /// <summary>
      /// Members have no explicit values, so their numbers follow declaration order starting at 0.
      /// </summary>
      ReportObjectStateEditable,
      ReportObjectStatePending,
      ReportObjectStateReadOnly,
      ReportObjectStateUnapplicable,
      ReportObjectStateUnsupported
   }
}
