/*
 * Holds the DS1 injection settings as database value objects: alarm and error type lists, a
 * loopcode dictionary, in-band loopback code choices with up and down codes and their sizes, DS0
 * payload content overall and per channel, an idle code, a tone frequency and a Rx/Tx timeslot
 * sync flag. The constructor builds every holder, and no shown code replaces one, so each getter
 * returns the same instance for the life of the object. Callers change a setting by changing that
 * holder. Each setting has two getters over the same field: a public property with the concrete
 * type and an explicit IDbDs1Injection member with the interface type.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  /// <summary>
  /// Because the class is marked Serializable, its private fields are what runtime serialization
  /// stores, so renaming, retyping or adding a field changes the stored shape, and every field type
  /// must be serializable as well.
  /// </summary>
  [Serializable]
  public class DbDs1Injection : DbBaseInjection, IDbDs1Injection
  {
    private DbDataValidList<Ds1AlarmType>                                                        m_alarmType;
    private DbDataValidList<Ds1ErrorType>                                                        m_manualErrorType;
    /// <summary>
    /// Manual and automated error selections use the same Ds1ErrorType list type but are separate
    /// instances, so changing one leaves the other as it was.
    /// </summary>
    private DbDataValidList<Ds1ErrorType>                                                        m_automatedErrorType;
    /// <summary>
    /// This container is returned both as DbData&lt;Dictionary&lt;LoopcodeIdInjection,
    /// LoopCodeContainer&gt;&gt; and as IDbData&lt;IDictionary&lt;LoopcodeIdInjection,
    /// ILoopCodeContainer&gt;&gt;, so its type must fit both views; keep that in mind before
    /// changing its generic arguments.
    /// </summary>
    private DbDataDictionaryContainer<LoopcodeIdInjection, LoopCodeContainer, ILoopCodeContainer>  m_loopcodes;
    /// <summary>
    /// Its element type, LoopcodeIdInjection, is also the key type of the loopcode dictionary
    /// above.
    /// </summary>
    private DbDataValidList<LoopcodeIdInjection>                                                m_iblcLoopbackType;
    private DbDataValidList<IblcLoopbackCode>                                                   m_iblcLoopbackCode;
    /// <summary>
    /// The up and down codes and their sizes are four separate ushort ranges, and nothing here ties
    /// a code to its size, so any agreement between them is left to the code that reads them.
    /// </summary>
    private DbDataValidRange<ushort>                                                            m_iblcLoopbackUpCode;
    private DbDataValidRange<ushort>                                                            m_iblcLoopbackUpCodeSize;
    private DbDataValidRange<ushort>                                                            m_iblcLoopbackDownCode;
    private DbDataValidRange<ushort>                                                            m_iblcLoopbackDownCodeSize;
    private DbDataValidList<Ds0Content>                                                          m_payloadContent;
    /// <summary>
    /// The public property returns this field as a Dictionary&lt;Ds0Channel,
    /// DbDataValidList&lt;Ds0Content&gt;&gt;, which gives one payload list per channel beside the
    /// single PayloadContent list.
    /// </summary>
    private DictionaryDbDataValidList<Ds0Channel,Ds0Content>                                     m_channelPayloadContent;
    /// <summary>
    /// A byte range, unlike the ushort ranges used for the loopback codes.
    /// </summary>
    private DbDataValidRange<byte>                                                              m_idleCode;
    private DbDataValidList<Ds0ToneFrequency>                                                    m_toneFrequency;
    private DbData<bool>                                                                        m_syncRxTxDs0Timeslot;

    /// <summary>
    /// Every holder is created here, so none of the getters returns null on a newly constructed
    /// object.
    /// </summary>
    public DbDs1Injection()
    {
      m_alarmType = new DbDataValidList<Ds1AlarmType>();
      m_manualErrorType = new DbDataValidList<Ds1ErrorType>();
      m_automatedErrorType = new DbDataValidList<Ds1ErrorType>();
      m_loopcodes = new DbDataDictionaryContainer<LoopcodeIdInjection, LoopCodeContainer, ILoopCodeContainer>();
      m_iblcLoopbackType = new DbDataValidList<LoopcodeIdInjection>();
      m_iblcLoopbackCode = new DbDataValidList<IblcLoopbackCode>();
      m_iblcLoopbackUpCode = new DbDataValidRange<ushort>();
      m_iblcLoopbackUpCodeSize = new DbDataValidRange<ushort>();
      m_iblcLoopbackDownCode = new DbDataValidRange<ushort>();
      m_iblcLoopbackDownCodeSize = new DbDataValidRange<ushort>();
      m_payloadContent = new DbDataValidList<Ds0Content>();
      m_channelPayloadContent = new DictionaryDbDataValidList<Ds0Channel, Ds0Content>();
      m_idleCode = new DbDataValidRange<byte>();
      m_toneFrequency = new DbDataValidList<Ds0ToneFrequency>();
      m_syncRxTxDs0Timeslot = new DbData<bool>();
    }

    /// <summary>
    /// Public getters return the stored holders themselves, so a change made through one is also
    /// seen through the matching interface member.
    /// </summary>
    public DbDataValidList<Ds1AlarmType>                                                        AlarmType                   { get { return this.m_alarmType; } }
    public DbDataValidList<Ds1ErrorType>                                                        ManualErrorType             { get { return this.m_manualErrorType; } }
    public DbDataValidList<Ds1ErrorType>                                                        AutomatedErrorType          { get { return this.m_automatedErrorType; } }
    public DbData<Dictionary<LoopcodeIdInjection, LoopCodeContainer>>                           Loopcodes                   { get { return this.m_loopcodes; } }
    public DbDataValidList<LoopcodeIdInjection>                                                 IblcLoopbackType            { get { return m_iblcLoopbackType; } }
    public DbDataValidList<IblcLoopbackCode>                                                    IblcLoopbackCode            { get { return m_iblcLoopbackCode; } }
    public DbDataValidRange<ushort>                                                             IblcLoopbackUpCode          { get { return m_iblcLoopbackUpCode; } }
    public DbDataValidRange<ushort>                                                             IblcLoopbackUpCodeSize      { get { return m_iblcLoopbackUpCodeSize; } }
    public DbDataValidRange<ushort>                                                             IblcLoopbackDownCode        { get { return m_iblcLoopbackDownCode; } }
    public DbDataValidRange<ushort>                                                             IblcLoopbackDownCodeSize    { get { return m_iblcLoopbackDownCodeSize; } }
    public DbDataValidList<Ds0Content>                                                          PayloadContent              { get { return this.m_payloadContent; } }
    /// <summary>
    /// Callers get the dictionary object itself and can add or remove channel entries; the
    /// interface member returns the result of AsReadOnly instead.
    /// </summary>
    public Dictionary<Ds0Channel, DbDataValidList<Ds0Content>>                                  ChannelPayloadContent       { get { return this.m_channelPayloadContent; } }
    public DbDataValidRange<byte>                                                               IdleCode                    { get { return this.m_idleCode; } }
    public DbDataValidList<Ds0ToneFrequency>                                                    ToneFrequency               { get { return this.m_toneFrequency; } }
    public DbData<bool>                                                                         SyncRxTxDs0Timeslot         { get { return this.m_syncRxTxDs0Timeslot; } }

    /// <summary>
    /// Explicit members are reached only through an IDbDs1Injection reference and return the same
    /// field instances as the public properties, typed by their interfaces.
    /// </summary>
    IDbDataValidList<Ds1AlarmType> IDbDs1Injection.AlarmType
    {
      get { return this.m_alarmType; }
    }
    IDbDataValidList<Ds1ErrorType> IDbDs1Injection.ManualErrorType
    {
      get { return this.m_manualErrorType; }
    }
    IDbDataValidList<Ds1ErrorType> IDbDs1Injection.AutomatedErrorType
    {
      get { return this.m_automatedErrorType; }
    }
    /// <summary>
    /// The same loopcode container seen through its interface shape, with ILoopCodeContainer values
    /// in place of LoopCodeContainer.
    /// </summary>
    IDbData<IDictionary<LoopcodeIdInjection, ILoopCodeContainer>> IDbDs1Injection.Loopcodes
    {
      get { return this.m_loopcodes; }
    }
    IDbDataValidList<LoopcodeIdInjection> IDbDs1Injection.IblcLoopbackType
    {
      get { return m_iblcLoopbackType; }
    }
    IDbDataValidList<IblcLoopbackCode> IDbDs1Injection.IblcLoopbackCode
    {
      get { return m_iblcLoopbackCode; }
    }
    IDbDataValidRange<ushort> IDbDs1Injection.IblcLoopbackUpCode
    {
      get { return m_iblcLoopbackUpCode; }
    }
    IDbDataValidRange<ushort> IDbDs1Injection.IblcLoopbackUpCodeSize
    {
      get { return m_iblcLoopbackUpCodeSize; }
    }
    IDbDataValidRange<ushort> IDbDs1Injection.IblcLoopbackDownCode
    {
      get { return m_iblcLoopbackDownCode; }
    }
    IDbDataValidRange<ushort> IDbDs1Injection.IblcLoopbackDownCodeSize
    {
      get { return m_iblcLoopbackDownCodeSize; }
    }
    IDbDataValidList<Ds0Content> IDbDs1Injection.PayloadContent
    {
      get { return this.m_payloadContent; }
    }
    IDictionary<Ds0Channel, IDbDataValidList<Ds0Content>> IDbDs1Injection.ChannelPayloadContent
    {
      // A Dictionary<Ds0Channel, DbDataValidList<Ds0Content>> cannot be returned as
      // IDictionary<Ds0Channel, IDbDataValidList<Ds0Content>>, because IDictionary is invariant in
      // its value type, so this member goes through AsReadOnly instead of returning the field.
      get { return this.m_channelPayloadContent.AsReadOnly(); }
    }
    IDbDataValidRange<byte> IDbDs1Injection.IdleCode
    {
      get { return this.m_idleCode; }
    }
    IDbDataValidList<Ds0ToneFrequency> IDbDs1Injection.ToneFrequency
    {
      get { return this.m_toneFrequency; }
    }
    IDbData<bool> IDbDs1Injection.SyncRxTxDs0Timeslot
    {
      get { return this.m_syncRxTxDs0Timeslot; }
    }
  }
}
