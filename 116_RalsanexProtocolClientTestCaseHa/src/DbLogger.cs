/*
 * Stores logged events under a key made of a numeric ID and an event name, and writes them to and
 * reads them from a binary stream. DbLogger holds a SortedList whose comparer sets the order of
 * its entries: one comparer orders by ID alone, the other by name and then ID.
 * DbLoggerBinaryFormatter writes the base DbObject data, then one enum value that names the
 * comparer, then the list entries. It reads them back in that same order and rebuilds the list
 * with the matching comparer, so the sort order survives a round trip.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
  public sealed class LogEventIDComparer : IComparer<LoggerKey>
  {
    #region IComparer<LoggerKey> Members

    /// <summary>
    /// Orders by ID alone, so two keys with the same ID but different names compare as equal, and a
    /// SortedList using this comparer treats them as one key.
    /// </summary>
    public int Compare(LoggerKey x, LoggerKey y)
    {
      return x.ID.CompareTo(y.ID);
    }

    #endregion
  }

  public sealed class LogEventNameComparer : IComparer<LoggerKey>
  {
    #region IComparer<LoggerKey> Members

    public int Compare(LoggerKey x, LoggerKey y)
    {
      // string.CompareTo compares using the current culture. Ties on name fall back to ID:
      // (3,"Alarm") sorts after (2,"Alarm"), and both come before (1,"Start"), which the ID
      // comparer would put first.
      int result = x.EventName.CompareTo(y.EventName);
      if (result != 0)
      {
        return result;
      }

      return x.ID.CompareTo(y.ID);
    }

    #endregion
  }

  public sealed class LoggerKey
  {
    public LoggerKey(uint id, string eventName)
    {
      ID = id;
      EventName = eventName;
    }

    public uint ID { get; private set; }
    public string EventName { get; private set; }
  }

  [Serializable]
  public class DbLogger : DbObject, IDbLogger
  {
    private SortedList<LoggerKey, LogEventContainer> m_loggerItems;

    public DbLogger()
    {
      // A new logger sorts by ID; in the code shown, only the Items setter and deserialization
      // replace this list and its comparer.
      m_loggerItems = new SortedList<LoggerKey, LogEventContainer>(new LogEventIDComparer());
    }

    /// <summary>
    /// Replacing the list also replaces its comparer, and that comparer decides the sorting mode
    /// Serialize writes.
    /// </summary>
    public SortedList<LoggerKey, LogEventContainer> Items
    {
      get { return m_loggerItems; }
      set { m_loggerItems = value; }
    }

    #region IDbLogger Members

    /// <summary>
    /// This interface view has no setter, so code that holds only IDbLogger can change entries but
    /// cannot swap the list or its comparer.
    /// </summary>
    SortedList<LoggerKey, LogEventContainer> IDbLogger.Items
    {
      get { return m_loggerItems; }
    }

    #endregion
  }

  public class DbLoggerBinaryFormatter : IDbObjectBinaryFormatter<DbLogger>
  {
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    public DbLoggerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectBinaryFormatter<DbLogger> Members

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbLogger();
    }

    DbLogger IDbObjectFormatter<DbLogger>.CreateDbObject()
    {
      return new DbLogger();
    }

    #endregion

    #region IDbBinaryFormatter Members

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbLogger();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbLogger val = obj as DbLogger;
      if (null == val)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLogger", obj.GetType())));
      }

      IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
      // Base DbObject fields come first in the stream because Serialize writes them first; the two
      // methods must keep the same order of reads and writes.
      baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<SortingMode> sortingModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SortingMode>();
      SortingMode sortingMode = sortingModeFormatter.Read(reader);

      // The existing list is discarded. Any mode other than Event gives the ID comparer, and the
      // comparer is in place before any entry is read.
      val.Items = sortingMode == SortingMode.Event
        ? new SortedList<LoggerKey, LogEventContainer>(new LogEventNameComparer())
        : new SortedList<LoggerKey, LogEventContainer>(new LogEventIDComparer());

      IPrimitiveBinaryFormatter<LoggerKey> keyBinaryFormatter = new LoggerKeyBinaryFormatter();
      IDbBinaryFormatter guiLogFormatter = new DictionaryContainerBinaryFormatter<LoggerKey, LogEventContainer>(m_primitiveFormatterFactory, keyBinaryFormatter, (IDbBinaryFormatter)polymorphicFormatter);
      // Entries go into the fresh list created above, keyed through LoggerKeyBinaryFormatter, with
      // values handled by the polymorphic formatter.
      guiLogFormatter.Deserialize(val.Items, reader, serializationConfiguration, polymorphicFormatter);
    }

    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbLogger val = obj as DbLogger;
      if (null == val)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLogger", obj.GetType())));
      }

      IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
      baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<SortingMode> sortingModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SortingMode>();
      // Only a LogEventNameComparer is written as Event; any other comparer, including one set
      // through Items, is written as ID and comes back as the ID comparer.
      sortingModeFormatter.Write(val.Items.Comparer is LogEventNameComparer ? SortingMode.Event : SortingMode.ID, writer);

      IPrimitiveBinaryFormatter<LoggerKey> keyBinaryFormatter = new LoggerKeyBinaryFormatter();
      IDbBinaryFormatter guiLogFormatter = new DictionaryContainerBinaryFormatter<LoggerKey, LogEventContainer>(m_primitiveFormatterFactory, keyBinaryFormatter, (IDbBinaryFormatter)polymorphicFormatter);
      // Entries are written with the same key and value formatters that Deserialize uses, so the
      // two methods read and write entries the same way.
      guiLogFormatter.Serialize(val.Items, writer, serializationConfiguration, polymorphicFormatter);
    }

    #endregion
  }
}
