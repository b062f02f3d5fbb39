/*
 * Groups the receive-side statistic values of a database object, each held in a DbDataValidRange
 * wrapper created once in the constructor. Ec and Bbe use ulong; Es, Ses, Efs, As, Uas, Sep and Dm
 * use uint; Esr, Sesr, Bber and Sepi use double. Every value is reachable through a public
 * property typed with the concrete wrapper and through an explicit IDbEpmsStatisticRx property
 * typed with the interface. Both return the same instance, so an update through one view shows in
 * the other.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
  [Serializable]
  public class DbEpmsStatisticRx : DbObject, IDbEpmsStatisticRx
  {
    #region Local Members

    /// <summary>
    /// Uses ulong rather than uint, like m_bbe, so it can hold values above 4,294,967,295 without
    /// wrapping.
    /// </summary>
    private DbDataValidRange<ulong> m_ec;
    private DbDataValidRange<uint> m_es;
    private DbDataValidRange<uint> m_ses;
    private DbDataValidRange<uint> m_efs;
    private DbDataValidRange<uint> m_as;
    private DbDataValidRange<uint> m_uas;
    /// <summary>
    /// Held as double, as are m_sesr, m_bber and m_sepi, so it can carry fractional values that the
    /// integer fields cannot.
    /// </summary>
    private DbDataValidRange<double> m_esr;
    private DbDataValidRange<double> m_sesr;
    private DbDataValidRange<ulong> m_bbe;
    private DbDataValidRange<double> m_bber;
    private DbDataValidRange<uint> m_sep;
    private DbDataValidRange<double> m_sepi;
    private DbDataValidRange<uint> m_dm;

    #endregion

    #region Constructors

    /// <summary>
    /// All thirteen wrappers are created here and not reassigned elsewhere, so no property of this
    /// class returns null.
    /// </summary>
    public DbEpmsStatisticRx()
    {
      m_ec = new DbDataValidRange<ulong>();
      m_es = new DbDataValidRange<uint>();
      m_ses = new DbDataValidRange<uint>();
      m_efs = new DbDataValidRange<uint>();
      m_as = new DbDataValidRange<uint>();
      m_uas = new DbDataValidRange<uint>();
      m_esr = new DbDataValidRange<double>();
      m_sesr = new DbDataValidRange<double>();
      m_bbe = new DbDataValidRange<ulong>();
      m_bber = new DbDataValidRange<double>();
      m_sep = new DbDataValidRange<uint>();
      m_sepi = new DbDataValidRange<double>();
      m_dm = new DbDataValidRange<uint>();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Changing a field's numeric type means changing both this property and its IDbEpmsStatisticRx
    /// counterpart, since both return the one field.
    /// </summary>
    public DbDataValidRange<ulong> Ec
    {
      get { return m_ec; }
    }

    public DbDataValidRange<uint> Es
    {
      get { return m_es; }
    }

    public DbDataValidRange<uint> Ses
    {
      get { return m_ses; }
    }

    public DbDataValidRange<uint> Efs
    {
      get { return m_efs; }
    }

    public DbDataValidRange<uint> As
    {
      get { return m_as; }
    }

    public DbDataValidRange<uint> Uas
    {
      get { return m_uas; }
    }

    public DbDataValidRange<double> Esr
    {
      get { return m_esr; }
    }

    public DbDataValidRange<double> Sesr
    {
      get { return m_sesr; }
    }

    public DbDataValidRange<ulong> Bbe
    {
      get { return m_bbe; }
    }

    public DbDataValidRange<double> Bber
    {
      get { return m_bber; }
    }

    public DbDataValidRange<uint> Sep
    {
      get { return m_sep; }
    }

    public DbDataValidRange<double> Sepi
    {
      get { return m_sepi; }
    }

    public DbDataValidRange<uint> Dm
    {
      get { return m_dm; }
    }

    #endregion
    /// <summary>
    /// Explicit interface members: each returns the field behind the public property of the same
    /// name, typed as IDbDataValidRange so callers working through IDbEpmsStatisticRx see only the
    /// interface type.
    /// </summary>
    IDbDataValidRange<ulong> IDbEpmsStatisticRx.Ec
    {
      get
      {
        return m_ec;
      }
    }

    IDbDataValidRange<uint> IDbEpmsStatisticRx.Es
    {
      get
      {
        return m_es;
      }
    }

    IDbDataValidRange<uint> IDbEpmsStatisticRx.Ses
    {
      get
      {
        return m_ses;
      }
    }

    IDbDataValidRange<uint> IDbEpmsStatisticRx.Efs
    {
      get
      {
        return m_efs;
      }
    }

    IDbDataValidRange<uint> IDbEpmsStatisticRx.As
    {
      get
      {
        return m_as;
      }
    }

    IDbDataValidRange<uint> IDbEpmsStatisticRx.Uas
    {
      get
      {
        return m_uas;
      }
    }

    IDbDataValidRange<double> IDbEpmsStatisticRx.Esr
    {
      get
      {
        return m_esr;
      }
    }

    IDbDataValidRange<double> IDbEpmsStatisticRx.Sesr
    {
      get
      {
        return m_sesr;
      }
    }

    IDbDataValidRange<ulong> IDbEpmsStatisticRx.Bbe
    {
      get
      {
        return m_bbe;
      }
    }

    IDbDataValidRange<double> IDbEpmsStatisticRx.Bber
    {
      get
      {
        return m_bber;
      }
    }

    IDbDataValidRange<uint> IDbEpmsStatisticRx.Sep
    {
      get
      {
        return m_sep;
      }
    }

    IDbDataValidRange<double> IDbEpmsStatisticRx.Sepi
    {
      get
      {
        return m_sepi;
      }
    }

    IDbDataValidRange<uint> IDbEpmsStatisticRx.Dm
    {
      get
      {
        return m_dm;
      }
    }
  }
}
