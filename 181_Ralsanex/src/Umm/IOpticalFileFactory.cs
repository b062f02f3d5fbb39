using System;

namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines a common interface for archiver.
   /// </summary>
   public interface IOpticalFileFactory
   {
      /// <summary>
      /// Sets the URI.
      /// </summary>
      /// <param name="pUri">The URI.</param>
      void SetUri(Uri pUri);

      /// <summary>
      /// Sets the file path.
      /// </summary>
      /// <param name="pFilePath">The file path.</param>
      void SetFilePath(string pFilePath);

      /// <summary>
      /// Create a new optical file
      /// </summary>
      /// <returns></returns>
      IOpticalFile CreateOpticalFile();

      /// <summary>
      /// Returns whether the save succeeded rather than throwing, so callers must check the result.
      /// </summary>
      bool SaveOpticalFile(IOpticalFile pFile);
   }
}
