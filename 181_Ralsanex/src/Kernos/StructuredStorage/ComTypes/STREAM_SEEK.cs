namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
   /// <summary>
   /// The explicit values tell how an offset is applied and must stay fixed.
   /// </summary>
   public enum STREAM_SEEK
   {
      /// <summary>
      /// Set the new position to offset. 
      /// </summary>
      SET = 0,
      /// <summary>
      /// Set the new position to the current position plus offset. 
      /// </summary>
      CUR = 1,
      /// <summary>
      /// Set the new position to the end of the stream plus offset. 
      /// </summary>
      END = 2
   };
}
