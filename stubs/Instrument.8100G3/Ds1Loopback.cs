// Part of the 8100G3 database stand-in (Database.cs): the DS1 loopback of a receiving test application (NI/CSU
// emulation). Its loop code injection says whether the port is to loop back (LoopbackActive, which the client's
// Activate and Release set); its loop code statistic reports whether the port loops back (LoopbackActiveStatus),
// so it follows the injection. The injection loops the line or the payload (Line at first).
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Instrument8100G3
{
    public partial class Database
    {
        private const string LoopcodeInjection = "LoopcodeInjection";
        private const string LoopcodeStatistic = "LoopcodeStatistic";

        /// <summary>
        /// A DS1 loop code injection loops the port back by its line or its payload, Line until the client sets another
        /// (None, its enumeration's first name, is no loopback to choose: the client's manual Type list holds Line and Payload).
        /// </summary>
        private static void OfferLoopbackTypes(object dbObject)
        {
            var injection = dbObject as DbDs1LoopcodeInjectionRx;
            if (injection == null)
                return;
            injection.LoopbackType.AvailableList.Remove(LoopbackType.None);
            injection.LoopbackType.Value = LoopbackType.Line;
        }

        /// <summary>
        /// After a command to a DS1 loop code injection, the loop code statistic of the same test application reports
        /// the loopback active while the injection keeps it active; a change is notified.
        /// </summary>
        private void FollowLoopbackActive(string objectID)
        {
            if (!objectID.EndsWith(LoopcodeInjection, StringComparison.Ordinal))
                return;
            var injection = Read(objectID, Formatter(objectID)) as IDbDs1LoopcodeInjectionRx;
            string statisticID = objectID.Substring(0, objectID.Length - LoopcodeInjection.Length) + LoopcodeStatistic;
            HoldDefault(statisticID);
            IDbObjectBinaryFormatter formatter = Formatter(statisticID);
            var statistic = Read(statisticID, formatter) as DbDs1LoopcodeStatisticRx;
            if (injection == null || statistic == null || statistic.LoopbackActiveStatus.Value == injection.LoopbackActive.Value)
                return;
            statistic.LoopbackActiveStatus.Value = injection.LoopbackActive.Value;
            byte[] bytes = Write(new Typed { Object = statistic, Formatter = formatter }, true);
            lock (m_lock)
                m_held[statisticID] = new KeyValuePair<byte[], bool>(bytes, true);
            Notify(statisticID);
        }
    }
}
