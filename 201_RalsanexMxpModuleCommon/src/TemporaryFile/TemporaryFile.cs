/*
 * Gives derived classes a randomly named file path inside a given folder, first emptying that
 * folder of every file except info.txt, and deletes that file on Dispose.
 */
using System;
using System.IO;

namespace Ralsanex.Mxp.Module.Common.TemporaryFile {
  public abstract class TemporaryFile : IDisposable {
    public string FilePath {
      get;
      protected set;
    }

    private bool disposed = false;


    //***********************************************************************************
    protected TemporaryFile(string temporaryFolder) {

      // Only a name is generated; no file is created on disk here.
      string tempFileName = Path.GetRandomFileName();
      DirectoryInfo dirTmp = new DirectoryInfo(temporaryFolder);
      if (dirTmp.GetFiles().Length != 0) {
        try {
          // The first failed delete ends the clearing silently, leaving the remaining files in
          // place.
          foreach (FileInfo fileTemp in dirTmp.GetFiles()) {
            if (fileTemp.Name != "info.txt") {
              fileTemp.Delete();
            }
          }
        }
        catch {
        }
      }
      FilePath = Path.Combine( temporaryFolder, tempFileName );
    }


    //***********************************************************************************
    protected virtual void Dispose( bool disposing ) {
      if ( disposed )    // Check to see if Dispose has already been called.
        return;

      // A call with false still sets disposed, so the file is never deleted afterward.
      if( disposing ) {
        // Dispose managed resources.
        if( File.Exists( FilePath ) ) {
          File.Delete( FilePath );
        }
      }

      disposed = true;

    }


    //***********************************************************************************
    public void Dispose() {
      Dispose( true );
      // Deletion happens only through this explicit call.
      GC.SuppressFinalize( this );
    }


  }
}
