/*
 * Holds the receive-side DS1 injection settings: a DS0 payload content list, a payload dictionary
 * per channel and a Rx/Tx timeslot sync flag. Each is built in the constructor and exposed both as
 * a concrete public property and as an explicit IDbDs1InjectionRx member over the same field.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs1InjectionRx : DbObject, IDbDs1InjectionRx
  {
    private DbDataValidList<Ds0Content>                                                     m_payloadContent;
    private DictionaryDbDataValidList<Ds0Channel,Ds0Content>                                m_channelPayloadContent;
    private DbData<bool>                                                                    m_syncRxTxDs0Timeslot;

    public DbDs1InjectionRx()
    {
      m_payloadContent = new DbDataValidList<Ds0Content>();
      m_channelPayloadContent = new DictionaryDbDataValidList<Ds0Channel, Ds0Content>();
      m_syncRxTxDs0Timeslot = new DbData<bool>();
    }

    public DbDataValidList<Ds0Content>                                                  PayloadContent              { get { return this.m_payloadContent; } }
    /// <summary>
    /// The public property hands out the dictionary itself. The interface member returns AsReadOnly
    /// instead, because IDictionary is invariant in its value type and cannot present a dictionary
    /// of concrete lists as one of interface lists.
    /// </summary>
    public Dictionary<Ds0Channel, DbDataValidList<Ds0Content>>                          ChannelPayloadContent       { get { return this.m_channelPayloadContent; } }
    public DbData<bool>                                                                 SyncRxTxDs0Timeslot         { get { return this.m_syncRxTxDs0Timeslot; } }

    IDbDataValidList<Ds0Content> IDbDs1InjectionRx.PayloadContent
    {
      get { return this.m_payloadContent; }
    }
    IDictionary<Ds0Channel, IDbDataValidList<Ds0Content>> IDbDs1InjectionRx.ChannelPayloadContent
    {
      get { return this.m_channelPayloadContent.AsReadOnly(); }
    }
    IDbData<bool> IDbDs1InjectionRx.SyncRxTxDs0Timeslot
    {
      get { return this.m_syncRxTxDs0Timeslot; }
    }

  }
}
