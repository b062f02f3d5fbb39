namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
  using System;
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   A Software Option object. It is used to represent software option objects.
  /// 		 
  /// </summary>
  public class SoftwareOption : MarshalByRefObject, Ralsanex.Protocol.Instrument.Interop.ComSoftwareOption
  {
    /// <summary>
    /// 		   Software Option's name.
    /// 		 
    /// </summary>
    private string name;
    /// <summary>
    /// 		   Software Option's category.
    /// 		 
    /// </summary>
    private string category;
    /// <summary>
    /// 		   Software Option's state.
    /// 		 
    /// </summary>
    private bool state;
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="objectToCopy">Object to copy from.
    /// </param>
    internal SoftwareOption(Ralsanex.Protocol.Instrument.Interop.ISoftwareOption
    objectToCopy)
    {
      // Copy the values
      this.name = objectToCopy.Name;
      // All three values are read before the release below, because the COM object cannot be used
      // afterwards.
      this.category = objectToCopy.Category;
      this.state = objectToCopy.State;
      // ReleaseComObject returns the remaining reference count, so the loop runs until it reaches
      // zero and drops every reference this runtime holds. Any other holder of the same runtime
      // wrapper loses it too.
      while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0)
      {
      }
    }
    /// <summary>
    /// 		   Property for Name.
    /// 		 
    /// </summary>
    public string Name
    {
      get
      {
        return this.name;
      }
    }
    /// <summary>
    /// 		   Property for Category.
    /// 		 
    /// </summary>
    public string Category
    {
      get
      {
        return this.category;
      }
    }
    /// <summary>
    /// 		   Property for State.
    /// 		 
    /// </summary>
    public bool State
    {
      get
      {
        return this.state;
      }
    }
  }
}
