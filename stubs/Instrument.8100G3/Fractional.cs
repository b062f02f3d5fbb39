// Part of the 8100G3 database stand-in (Database.cs): the fractional (DS0/E0) setup of a DS1 or E1 test application.
// Its fractional statistic reports whether the number of timeslots that carry the pattern is the same in what the
// transmit injection sends and in what the receive injection expects; while the transmit injection's "Apply Channel
// Tx to Rx" (SyncRxTx…Timeslot) is on in a coupled test, the receive injection's channels follow the transmit ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Instrument8100G3
{
    public partial class Database
    {
        private const string ChannelPayloadContent = "ChannelPayloadContent";

        /// <summary>The channels of an injection that carry the pattern; none for another object.</summary>
        private static int PatternChannels(object injection)
        {
            var channels = injection == null ? null : Data(injection, ChannelPayloadContent) as IDictionary;
            return channels == null ? 0 : channels.Values.Cast<object>().Count(channel => Equals(Value(channel).ToString(), "Pattern"));
        }

        /// <summary>
        /// The fractional statistic: as many timeslots carry the pattern in the transmit injection of its index named most
        /// like it as in the receive injection of its test application (equal when none transmits).
        /// </summary>
        private bool LoopedFractional(string objectID, DbFractionalT1E1Statistic statistic, Dictionary<string, object> sources)
        {
            string injectionID = objectID.Substring(0, objectID.LastIndexOf(NameSeparator) + 1) + "Injection";
            object sent = sources.Where(s => Index(s.Key) == Index(objectID) && Data(s.Value, ChannelPayloadContent) != null)
                .OrderByDescending(s => Likeness(s.Key, objectID)).Select(s => s.Value).FirstOrDefault();
            return Take(statistic.NumberOfTimeslotsAreEqual, sent == null || PatternChannels(sent) == PatternChannels(Read(injectionID, Formatter(injectionID))), DataState.Readonly);
        }

        /// <summary>The object's id with its direction left out (TA_E1OhTx§Injection and TA_E1OhRx_1§Injection alike).</summary>
        private static string Unsided(string objectID)
        {
            return Regex.Replace(objectID, "[RT]x(_[0-9]+)?" + NameSeparator, "x" + NameSeparator);
        }

        /// <summary>
        /// After a command to a transmit or receive injection of a coupled test: while the transmit injection applies its
        /// channels to the receive ones, each receive injection takes each channel's content; a change is notified and the
        /// receive objects follow it.
        /// </summary>
        private void SyncChannels(string objectID)
        {
            List<string> ids;
            lock (m_lock)
                ids = m_held.Keys.Where(id => Unsided(id) == Unsided(objectID)).ToList();
            string transmitID = ids.FirstOrDefault(id => Sent.IsMatch(id));
            object transmit = transmitID == null ? null : Read(transmitID, Formatter(transmitID));
            var channels = transmit == null ? null : Data(transmit, ChannelPayloadContent) as IDictionary;
            if (!m_testSetup.Coupled || channels == null || !Equals(Value(Data(transmit, "SyncRxTxE0Timeslot") ?? Data(transmit, "SyncRxTxDs0Timeslot")), true))
                return;
            foreach (string receiveID in ids.Where(id => Received.IsMatch(id)))
            {
                IDbObjectBinaryFormatter formatter = Formatter(receiveID);
                object receive = Read(receiveID, formatter);
                var expected = receive == null ? null : Data(receive, ChannelPayloadContent) as IDictionary;
                if (expected == null)
                    continue;
                foreach (object channel in channels.Keys.Cast<object>().Where(expected.Contains))
                    Take(expected[channel], Value(channels[channel]), ((DbDataState)expected[channel]).State);
                bool changed;
                lock (m_lock)
                {
                    KeyValuePair<byte[], bool> held = m_held[receiveID];
                    byte[] bytes = Write(new Typed { Object = (IDbObject)receive, Formatter = formatter }, held.Value);
                    changed = !bytes.SequenceEqual(held.Key);
                    m_held[receiveID] = new KeyValuePair<byte[], bool>(bytes, held.Value);
                }
                if (changed)
                {
                    Notify(receiveID);
                    Loop(receiveID);
                }
            }
        }
    }
}
