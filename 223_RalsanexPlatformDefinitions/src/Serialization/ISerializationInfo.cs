using System;

namespace Ralsanex.Platform.Definitions.Serialization
{
    /// <summary>
    /// A store of named values that <see cref="ISerializableInfo"/> objects write to and are
    /// rebuilt from. Reading a name that was never added throws
    /// <see cref="System.Runtime.Serialization.SerializationException"/>, which the deserializing
    /// constructors catch.
    /// </summary>
    public interface ISerializationInfo
    {
        /// <summary>
        /// Adds a named value; null is stored as null.
        /// </summary>
        void AddValue(string name, object value);

        bool GetBoolean(string name);

        /// <summary>
        /// Nullable, so that a null date written by AddValue reads back as null.
        /// </summary>
        DateTime? GetDateTime(string name);

        int GetInt32(string name);

        string GetString(string name);

        /// <summary>
        /// Returns the named value as an instance of <paramref name="type"/>, or null.
        /// </summary>
        object GetValue(string name, Type type);
    }
}
