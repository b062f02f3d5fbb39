using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace Ralsanex.FastReporter.ProductManagement
{    
    /// <summary>
    /// Name:        INIFileReader
    /// Description: Class to read the features from a specified INI file.
    /// This feature will help in binding the features specified here with different builds.
    /// </summary>
    public class INIFileReader
    {
        /// <summary>
        /// Param1: Takes the file name as the input. It'll deserialize the file to understand the list of features.
        /// Return: Returns the list of features extracted from file specified at Param1.
        /// </summary>
        public static FeatureController ReadFromFile(String fileName)
        {           
            using (Stream stream = File.OpenRead(fileName))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new FeatureSerializationBinder();
                FeatureController featureController = (FeatureController)formatter.Deserialize(stream);       
                return featureController;
            }
        }

        /// <summary>
        /// Restricts deserialization to types from System.Drawing, this assembly and
        /// the runtime types that make up a feature file.
        /// </summary>
        private sealed class FeatureSerializationBinder : SerializationBinder
        {
            private static readonly Type[] AllowedRuntimeTypes =
            {
                typeof(string),
                typeof(bool),
                typeof(int),
                typeof(List<string>),
                typeof(Dictionary<string, bool>),
                typeof(KeyValuePair<string, bool>),
                EqualityComparer<string>.Default.GetType()
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                string name = new AssemblyName(assemblyName).Name;
                if (name == "System.Drawing"
                    || name == typeof(FeatureController).Assembly.GetName().Name)
                {
                    return null;
                }
                if (name == "mscorlib")
                {
                    Type type = Type.GetType(typeName + ", " + assemblyName, false);
                    Type elementType = type;
                    while (elementType != null && elementType.IsArray)
                    {
                        elementType = elementType.GetElementType();
                    }
                    if (elementType != null && Array.IndexOf(AllowedRuntimeTypes, elementType) >= 0)
                    {
                        return type;
                    }
                }
                throw new SerializationException("Type not allowed in feature file: " + typeName);
            }
        }
    }
}
