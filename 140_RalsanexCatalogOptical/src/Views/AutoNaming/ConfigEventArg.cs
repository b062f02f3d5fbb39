/*
 * Event arguments raised by the autonaming views. Each derives from ConfigEventArg, whose ID tells
 * which configuration entry changed, and adds the changed data: a name, a move up or down,
 * inclusion in file name generation, a value at an index, or an increment.
 */
using System;

namespace Ralsanex.Catalog.Optical.Views.AutoNaming
{
    public class ConfigEventArg : EventArgs
    {
        public int ID { get; set; }
    }

    public class NameChangedEventArg : ConfigEventArg
    {
        public string Name { get; set; }
    }

    public class NameOrderEventArg : NameChangedEventArg
    {
        public bool GoingUp { get; set; }
    }

    public class FileNameGenerationEventArg : ConfigEventArg

    {
        public bool Include { get; set; }

        public FileNameGenerationEventArg(int id, bool include)
        {
            ID = id;
            Include = include;
        }
    }

    public class ValueChangedEventArg : ConfigEventArg
    {
        public string Value { get; set; }
        public int ValueIndex { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays false unless assigned.
        /// </summary>
        public bool IndependantValueField { get; set; }

        public ValueChangedEventArg(int id, string value, int valueIndex)
        {
            ID = id;
            Value = value;
            ValueIndex = valueIndex;
        }
    }

    public class IncrementChangedEventArg : ConfigEventArg
    {
        public string Increment { get; set; }

        public IncrementChangedEventArg(int id, string increment)
        {
            ID = id;
            Increment = increment;
        }
    }
}
