namespace Ralsanex.Protocol.Design.Instrument
{
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Instrument.Interop;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;

  /// <summary>
  /// 		   Defines the background filter layer of a selected path.
  /// 		 
  /// </summary>
  public class FilterPathLayer
  {
    /// <summary>
    /// 		   Member variable of the filter path layer instance.
    ///  		 
    /// </summary>
    private EEPathLayer m_pathLayer;
    /// <summary>
    /// 		   Constructor which requires the path layer.
    /// 		 
    /// </summary>
    public FilterPathLayer(EEPathLayer pathLayer)
    {
      // Only the constructor sets the layer, so an instance never changes its layer.
      this.m_pathLayer = pathLayer;
    }
    /// <summary>
    /// 		   Gets the HOP filter path layer.
    /// 		 
    /// </summary>
    public static FilterPathLayer HopPathLayer
    {
      get
      {
        // Each access creates a new instance, so two reads are different objects and reference
        // equality does not hold.
        return new FilterPathLayer(EEPathLayer.HopLayer);
      }
    }
    /// <summary>
    /// 		   Gets the LOP filter path layer.
    /// 		 
    /// </summary>
    public static FilterPathLayer LopPathLayer
    {
      get
      {
        return new FilterPathLayer(EEPathLayer.LopLayer);
      }
    }
    /// <summary>
    /// 		   Gets the RS filter path layer.
    /// 		 
    /// </summary>
    public static FilterPathLayer RsPathLayer
    {
      get
      {
        return new FilterPathLayer(EEPathLayer.RsLayer);
      }
    }
    /// <summary>
    /// 		   Gets the MS filter path layer.
    /// 		 
    /// </summary>
    public static FilterPathLayer MsPathLayer
    {
      get
      {
        return new FilterPathLayer(EEPathLayer.MsLayer);
      }
    }
    /// <summary>
    /// 		   Gets the EEPathLayer member.
    /// 		 
    /// </summary>
    public EEPathLayer PathLayer
    {
      get
      {
        return this.m_pathLayer;
      }
    }
  }
}
