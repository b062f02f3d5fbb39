/*
 * Stores the SONET/SDH signal structure: line rate, mapping, high-order and low-order path types,
 * and the positions of both paths. Each field is created in the constructor. The concrete
 * accessors and the explicit IDbSonetSdhSetup members return it by reference, so both views share
 * one set of values. SonetSdhUtil can turn the rate or high-order type into a count of STS-1/STM-0
 * timeslots. Its IsSonet and IsSdh overloads classify the rate, path types and mapping as SONET or
 * SDH.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbSonetSdhSetup : DbObject, IDbSonetSdhSetup
  {
    private DbData<RateType> m_rate;
    /// <summary>
    /// Unlike the rate and path types, the mapping is a valid-list holder.
    /// SonetSdhUtil.IsVtTuStructured reports whether a given mapping carries VT or TU tributaries.
    /// </summary>
    private DbDataValidList<SonetSdhMapping> m_mapping;
    private DbData<HoType> m_ho;
    private DbData<LoType> m_lo;
    /// <summary>
    /// Position holders are containers. The concrete view exposes them as DbData of the position
    /// class and the interface view as IDbData of the position interface.
    /// </summary>
    private DbDataContainer<TFSonetSdhHoPositionContainer, ITFSonetSdhHoPositionContainer> m_hoPosition;
    private DbDataContainer<TFSonetSdhLoPositionContainer, ITFSonetSdhLoPositionContainer> m_loPosition;

    public DbSonetSdhSetup()
      : base()
    {
      m_rate = new DbData<RateType>();
      m_mapping = new DbDataValidList<SonetSdhMapping>();
      m_ho = new DbData<HoType>();
      m_lo = new DbData<LoType>();
      m_hoPosition = new DbDataContainer<TFSonetSdhHoPositionContainer, ITFSonetSdhHoPositionContainer>();
      m_loPosition = new DbDataContainer<TFSonetSdhLoPositionContainer, ITFSonetSdhLoPositionContainer>();
    }

    #region Accessor

    public DbData<RateType> Rate
    {
      get { return m_rate; }
    }

    public DbDataValidList<SonetSdhMapping> Mapping
    {
      get { return m_mapping; }
    }

    public DbData<HoType> Ho
    {
      get { return m_ho; }
    }

    public DbData<LoType> Lo
    {
      get { return m_lo; }
    }

    public DbData<TFSonetSdhHoPositionContainer> HoPosition
    {
      get { return m_hoPosition; }
    }

    public DbData<TFSonetSdhLoPositionContainer> LoPosition
    {
      get { return m_loPosition; }
    }

    #endregion

    #region IDbSonetSdhSetup Members

    IDbData<RateType> IDbSonetSdhSetup.Rate
    {
      get { return m_rate; }
    }

    IDbDataValidList<SonetSdhMapping> IDbSonetSdhSetup.Mapping
    {
      get { return m_mapping; }
    }

    IDbData<HoType> IDbSonetSdhSetup.Ho
    {
      get { return m_ho; }
    }

    IDbData<LoType> IDbSonetSdhSetup.Lo
    {
      get { return m_lo; }
    }

    IDbData<ITFSonetSdhHoPositionContainer> IDbSonetSdhSetup.HoPosition
    {
      get { return m_hoPosition; }
    }

    IDbData<ITFSonetSdhLoPositionContainer> IDbSonetSdhSetup.LoPosition
    {
      get { return m_loPosition; }
    }

    #endregion
  }
}
