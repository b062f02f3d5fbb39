// Part of the 8100G3 database stand-in (Database.cs): the DS1 facility data link (FDL) of ESF framing. The FDL injection
// sends performance report messages (PRM, ANSI T1.403): one by hand (SendManualPrm), and one each second while its
// periodic generation is on (StartPeriodicPrm, StopPeriodicPrm); each reports the second with the bits the injection
// sets (G1 to G6, SE, FE, LV, SL, LB, U1, U2, R) and the message count modulo 4 (N(m), N(l)). The messages sent while
// the test runs are counted by the transmit FDL statistic and, as the port is looped, received: the receive FDL
// statistic counts them and each bit's events, shows the last four seconds reported (T0 the latest), the circuit and
// the link's PRM activity. Its bit-oriented messages (BOM) are received too: the priority codeword while it is sent
// continuously, the command/response codeword as many times as sent by hand (current and previous, and their activity).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Instrument8100G3
{
    public partial class Database
    {
        /// <summary>The PRMs each FDL injection has sent in the running test, in the order sent, by its id.</summary>
        private readonly Dictionary<string, List<PrmContainer>> m_prmsSent = new Dictionary<string, List<PrmContainer>>();

        /// <summary>The start of the test whose PRMs are counted.</summary>
        private long m_prmsTestStart;

        private Timer m_periodicPrms;

        /// <summary>The bit-oriented messages each FDL injection has sent, in the order sent, by its id and their kind.</summary>
        private readonly Dictionary<string, List<Ds1Bom>> m_bomsSent = new Dictionary<string, List<Ds1Bom>>();

        /// <summary>
        /// An FDL injection can send a PRM by hand and start or stop sending them each second; its transmit statistic
        /// counts the messages sent.
        /// </summary>
        private void OfferFdl(object dbObject)
        {
            var injection = dbObject as DbDs1FdlInjection;
            if (injection != null)
            {
                injection.SendManualPrmOperation.State = injection.PeriodicPrmGenerationStatus.State = DataState.Editable;
                lock (m_lock)
                    if (m_periodicPrms == null)
                        m_periodicPrms = new Timer(OneAtATime(state => SendPeriodicPrms()), null, 1000, 1000);
            }
            var statistic = dbObject as DbDs1FdlStatisticTx;
            if (statistic != null)
                statistic.PrmCounter.State = DataState.Readonly;
        }

        /// <summary>
        /// The FDL injection's commands that send PRMs: one by hand, or each second from now on, or no more. False when
        /// the object is no FDL injection or the command another.
        /// </summary>
        private bool OnFdlSendCommand(string objectID, byte[] data)
        {
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            var injection = Read(objectID, formatter) as DbDs1FdlInjection;
            if (injection == null)
                return false;
            Func<string, bool> sends = command => ((ISerializedCommand)formatter.GetType().GetMethod(command).Invoke(formatter, null)).Data.SequenceEqual(data);
            if (sends("CreateSendManualPrmCommand"))
                SendPrm(objectID, injection);
            else if (sends("CreateSendManualCommandResponseBomCommand"))
                BomsSent(objectID, "CommandResponse", Enumerable.Repeat(injection.CommandResponseBom.Value, injection.AmountOfCommandResponseBom.Value));
            else if (sends("CreateStartPeriodicPrmCommand") || sends("CreateStopPeriodicPrmCommand"))
            {
                injection.PeriodicPrmGenerationStatus.Value = sends("CreateStartPeriodicPrmCommand");
                lock (m_lock)
                    m_held[objectID] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = injection, Formatter = formatter }, m_held[objectID].Value), m_held[objectID].Value);
            }
            else
                return false;
            Notify(objectID);
            Loop(objectID);
            return true;
        }

        /// <summary>
        /// Each second, each FDL injection whose periodic generation is on sends a PRM; the transmit statistics show the
        /// count of the test that runs (none yet in a new test).
        /// </summary>
        private void SendPeriodicPrms()
        {
            List<KeyValuePair<string, IDbObjectBinaryFormatter>> sent;
            lock (m_lock)
                sent = m_sent.ToList();
            foreach (KeyValuePair<string, IDbObjectBinaryFormatter> source in sent)
            {
                var injection = source.Value.CreateDbObject() is DbDs1FdlInjection ? (DbDs1FdlInjection)Read(source.Key, source.Value) : null;
                if (injection == null)
                    continue;
                if (injection.PeriodicPrmGenerationStatus.Value && SendPrm(source.Key, injection))
                    Loop(source.Key);
                else
                    ShowPrmsSent(source.Key);
            }
        }

        /// <summary>
        /// The injection sends a PRM reporting this second with its bits, counted while the test runs (a new test counts
        /// from none); its transmit statistic shows the count. False when the test does not run.
        /// </summary>
        private bool SendPrm(string objectID, DbDs1FdlInjection injection)
        {
            lock (m_lock)
            {
                if (!m_testInject.RunningStatus.Value)
                    return false;
                PrmsOfThisTest();
                List<PrmContainer> prms;
                if (!m_prmsSent.TryGetValue(objectID, out prms))
                    m_prmsSent[objectID] = prms = new List<PrmContainer>();
                var prm = new PrmContainer
                {
                    G1 = injection.G1BitStatus.Value, G2 = injection.G2BitStatus.Value, G3 = injection.G3BitStatus.Value,
                    G4 = injection.G4BitStatus.Value, G5 = injection.G5BitStatus.Value, G6 = injection.G6BitStatus.Value,
                    Se = injection.SeBitStatus.Value, Fe = injection.FeBitStatus.Value, Lv = injection.LvBitStatus.Value,
                    Sl = injection.SlBitStatus.Value, Lb = injection.LbBitStatus.Value, U1 = injection.U1BitStatus.Value,
                    U2 = injection.U2BitStatus.Value, R = injection.RBitStatus.Value, NmNl = (byte)(prms.Count % 4)
                };
                // The report's two octets as sent: G3 LV G4 U1 U2 G5 SL G6, then FE SE LB G1 R G2 Nm Nl.
                prm.FirstByte = Octet(prm.G3, prm.Lv, prm.G4, prm.U1, prm.U2, prm.G5, prm.Sl, prm.G6);
                prm.SecondByte = (byte)(Octet(prm.Fe, prm.Se, prm.Lb, prm.G1, prm.R, prm.G2, false, false) | prm.NmNl);
                prms.Add(prm);
            }
            ShowPrmsSent(objectID);
            return true;
        }

        /// <summary>The PRMs counted are those of the test that runs (or ran last): a new test counts from none.</summary>
        private void PrmsOfThisTest()
        {
            if (m_prmsTestStart == m_chronometer.StartTime.Value)
                return;
            m_prmsSent.Clear();
            m_prmsTestStart = m_chronometer.StartTime.Value;
        }

        /// <summary>The transmit FDL statistic of the injection's test application shows the PRMs it has sent; a change is notified.</summary>
        private void ShowPrmsSent(string objectID)
        {
            int count;
            lock (m_lock)
            {
                PrmsOfThisTest();
                List<PrmContainer> prms;
                count = m_prmsSent.TryGetValue(objectID, out prms) ? prms.Count : 0;
            }
            string prefix = objectID.Substring(0, objectID.LastIndexOf(NameSeparator) + 1);
            List<string> statistics;
            lock (m_lock)
                statistics = m_held.Keys.Where(id => id.StartsWith(prefix, StringComparison.Ordinal) && Index(id) == Index(objectID)).ToList();
            foreach (string statisticID in statistics)
            {
                IDbObjectBinaryFormatter formatter = Formatter(statisticID);
                var statistic = formatter != null && formatter.CreateDbObject() is DbDs1FdlStatisticTx ? (DbDs1FdlStatisticTx)Read(statisticID, formatter) : null;
                if (statistic == null || statistic.PrmCounter.Value.Counter == (ulong)count && statistic.PrmCounter.State == DataState.Readonly)
                    continue;
                statistic.PrmCounter.Value.Counter = (ulong)count;
                statistic.PrmCounter.State = DataState.Readonly;
                lock (m_lock)
                    m_held[statisticID] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = statistic, Formatter = formatter }, m_held[statisticID].Value), m_held[statisticID].Value);
                Notify(statisticID);
            }
        }

        /// <summary>The bit-oriented messages of the kind the injection has sent, after those given.</summary>
        private List<Ds1Bom> BomsSent(string objectID, string kind, IEnumerable<Ds1Bom> sending)
        {
            List<Ds1Bom> boms;
            lock (m_lock)
            {
                if (!m_bomsSent.TryGetValue(objectID + kind, out boms))
                    m_bomsSent[objectID + kind] = boms = new List<Ds1Bom>();
                boms.AddRange(sending);
                return boms.ToList();
            }
        }

        private static byte Octet(params bool[] bits)
        {
            return (byte)bits.Aggregate(0, (octet, bit) => (octet << 1) | (bit ? 1 : 0));
        }

        /// <summary>
        /// The receive FDL statistic: the PRMs the FDL injection of its index has sent in the running test, counted with
        /// each bit's events, the last four seconds reported (those not reported yet unavailable), the circuit and the
        /// link's activity, and the bit-oriented messages received (the priority codeword sent continuously, a new one when
        /// it changes, and the command/response ones sent). False when no FDL injection is held.
        /// </summary>
        private bool LoopedFdl(string objectID, DbDs1FdlStatisticRx received, Dictionary<string, object> sources)
        {
            KeyValuePair<string, object> source = sources.Where(s => s.Value is DbDs1FdlInjection && Index(s.Key) == Index(objectID))
                .OrderByDescending(s => Likeness(s.Key, objectID)).FirstOrDefault();
            var sent = source.Value as DbDs1FdlInjection;
            if (sent == null)
                return false;
            List<PrmContainer> prms;
            lock (m_lock)
            {
                PrmsOfThisTest();
                prms = m_prmsSent.TryGetValue(source.Key, out prms) ? prms.ToList() : new List<PrmContainer>();
            }
            var events = new Dictionary<Ds1FdlCounterType, Func<PrmContainer, bool>>
            {
                { Ds1FdlCounterType.G1, p => p.G1 }, { Ds1FdlCounterType.G2, p => p.G2 }, { Ds1FdlCounterType.G3, p => p.G3 },
                { Ds1FdlCounterType.G4, p => p.G4 }, { Ds1FdlCounterType.G5, p => p.G5 }, { Ds1FdlCounterType.G6, p => p.G6 },
                { Ds1FdlCounterType.Se, p => p.Se }, { Ds1FdlCounterType.Fe, p => p.Fe }, { Ds1FdlCounterType.Lv, p => p.Lv },
                { Ds1FdlCounterType.Sl, p => p.Sl }, { Ds1FdlCounterType.Lb, p => p.Lb }, { Ds1FdlCounterType.Prm, p => true },
            };
            foreach (KeyValuePair<Ds1FdlCounterType, DbData<CounterContainer>> counter in received.Counters.Where(c => events.ContainsKey(c.Key) && c.Value.Value != null))
            {
                counter.Value.Value.Counter = (ulong)prms.Count(events[counter.Key]);
                counter.Value.State = DataState.Readonly;
            }
            Ds1Prm[] reports = { Ds1Prm.T0, Ds1Prm.T0_1, Ds1Prm.T0_2, Ds1Prm.T0_3 };
            for (int i = 0; i < reports.Length; i++)
                if (received.Prms.ContainsKey(reports[i]))
                {
                    if (i < prms.Count)
                        received.Prms[reports[i]].Value = prms[prms.Count - 1 - i];
                    received.Prms[reports[i]].State = i < prms.Count ? DataState.Readonly : DataState.Unavailable;
                }
            Take(received.PrmCircuit, sent.PrmCircuit.Value, DataState.Readonly);
            List<Ds1Bom> priorities = BomsSent(source.Key, "Priority", new Ds1Bom[0]), responses = BomsSent(source.Key, "CommandResponse", new Ds1Bom[0]);
            bool priority = sent.ContinuousPriorityBomGenerationStatus.Value;
            if (priority && (priorities.Count == 0 || priorities.Last() != sent.PriorityBom.Value))
                priorities = BomsSent(source.Key, "Priority", new[] { sent.PriorityBom.Value });
            Receive(received.LastPriorityBom, received.PreviousPriorityBom, priorities.Cast<object>().ToList());
            Receive(received.LastCommandResponseBom, received.PreviousCommandResponseBom, responses.Cast<object>().ToList());
            Take(received.PriorityBomActivityStatus, priority, DataState.Readonly);
            Take(received.CommandResponseBomActivityStatus, responses.Count > 0, DataState.Readonly);
            Take(received.PrmActivityStatus, prms.Count > 0, DataState.Readonly);
            Take(received.IdleActivityStatus, prms.Count == 0 && !priority && responses.Count == 0, DataState.Readonly);
            return true;
        }
    }
}
