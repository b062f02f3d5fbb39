using System.Collections.Generic;
using System.IO;
using Ralsanex.Cfw;

namespace Ralsanex.Umm {
  /// <summary>
  /// Member of Umm framework's core, this class is primarily used in order
  /// to get an IOpticalFile instance according to a file name or path.
  /// </summary>
  /// <remarks>
  /// The Framework's <see cref="OpticalFileManager"/> instance is a
  /// <see cref="ContextElement"/> that is installed using
  /// <see cref="OpticalFileManager.Get"/> method.
  /// </remarks>
  public sealed class OpticalFileManager : ContextElement {
    /// <summary>
    /// One manager per FrameworkContext, installed under this key.
    /// </summary>
    private const string ContextElementKey = "__Ralsanex.Umm.OpticalFileManager";

    private object syncRoot = new object();
    private IList<OpticalFileFactoryDelegate> opticalFileFactories = new List<OpticalFileFactoryDelegate>();

    private OpticalFileManager() {
    }

    /// <summary>
    /// Gets an Optical File Manger from the specified
    /// context
    /// </summary>
    public static OpticalFileManager Get(IContext context) {
      return ContextElement.GetOrInstall<OpticalFileManager, Cfw.FrameworkContext>(ContextElementKey, context,
        delegate {
          return new OpticalFileManager();
        }
      );
    }

    ///<summary>
    /// Registers a new IOpticalFileFactory class to be used when calling
    /// GetOpticalFile.
    /// This is a thread safe operation.
    ///</summary>
    ///<param name="factory">The factory</param>
    public void RegisterFileFactory(OpticalFileFactoryDelegate factory) {
      // Delegates compare equal when target and method match, so the same method on the same
      // target is registered only once.
      lock (this.syncRoot) {
        if (!this.opticalFileFactories.Contains(factory)) {
          this.opticalFileFactories.Add(factory);
        }
      }
    }

    ///<summary>
    /// Removes an existing IOpticalFileFactory from the list used in
    /// GetOpticalFile.
    /// This is a thread safe operation.
    ///</summary>
    ///<param name="factory">The factory</param>
    public void UnregisterFileFactory(OpticalFileFactoryDelegate factory) {
      // Unregistering a factory that was never registered does nothing.
      lock (this.syncRoot) {
        if (this.opticalFileFactories.Contains(factory)) {
          this.opticalFileFactories.Remove(factory);
        }
      }
    }

    ///<summary>
    /// Returns a new IOpticalFile for the given file name.
    /// This file can then either be located or fabricated.
    ///</summary>
    ///<param name="pFileName">The file name</param>
    public IOpticalFile GetOpticalFile(string pFileName) {
      // Factories are tried in registration order, and the first non-null file wins. A delegate
      // returning null, or a factory creating null, passes the name to the next delegate. The
      // result is null when none succeed.
      List<OpticalFileFactoryDelegate> factories;
      lock (this.syncRoot) {
        factories = new List<OpticalFileFactoryDelegate>(this.opticalFileFactories);
      }
      foreach (OpticalFileFactoryDelegate ofsf in factories) {
        IOpticalFileFactory ofd = ofsf.Invoke(pFileName);
        if (ofd != null) {
          IOpticalFile result = ofd.CreateOpticalFile();
          if (result != null) {
            return result;
          }
        }
      }
      return null;
    }
  }
}
