using Ralsanex.Kernos.Optical;
using System;
using System.Reflection;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Serialization;

namespace Ralsanex.Otdr
{


  public static class SedaStorage
  {
    public static OpticalData Load(string fileName)
    {
      SerializeLightFile serf = CreateSerializeLightFile();
      
      return (OpticalData)serf.Load(fileName); 
      // System.InvalidCastException won't be thrown, because the binder fixes the assembly id
    }



    public static void Save(OpticalData data, string fileName)
    {
      Save(data, fileName, false);
    }



    public static void Save(OpticalData data, string fileName, bool overwrite)
    {
      SerializeLightFile serf;

      serf = CreateSerializeLightFile();
      serf.Save(fileName, data, overwrite);
    }



    private static SerializeLightFile CreateSerializeLightFile()
    {
      SerializeLightFile serf;

      // Make sure there is no name/version clash when loading assemblies compiled with .NET 2.0 beta or Enterprise Developer 4.0 DPs
      serf = new SerializeLightFile();
      // Each call gets a new Binder, so the assembly names it caches last only for that single
      // load or save.
      serf.Binder = new Binder();
      
      return serf;
    }



    internal class Binder: SerializeLightBinder
    {
      private bool fixBindVersion;
      private string MscorlibAssemblyName;
      private string RalsanexKernosAssemblyName;
      private string RalsanexOtdrAssemblyName;

      public Binder()
      {
        fixBindVersion = typeof(OpticalData).Assembly.FullName.IndexOf("Version=2.0.0.0", StringComparison.Ordinal) < 0;
      }



      public override Type BindToType(string assemblyName, string typeName)
      {
        if(fixBindVersion)
        {
          // The match is an ordinal prefix check, and the Kernos and Otdr assemblies are found
          // through the Measure and PhysicalEvent types. Any other assembly name passes through
          // unchanged.
          if(assemblyName.StartsWith("Ralsanex.Kernos, Version=2.0.0.0", StringComparison.Ordinal))
            assemblyName = typeof(Measure).Assembly.FullName;
          else if(assemblyName.StartsWith("Ralsanex.Otdr, Version=2.0.0.0", StringComparison.Ordinal))
            assemblyName = typeof(PhysicalEvent).Assembly.FullName;
        }

        // Because throwOnError is false, an unresolvable type name yields null here instead of an
        // exception.
        return Type.GetType(typeName + ", " + assemblyName, false);
      }



      public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
      {
        // Because of some bugs in .NET v2.0, we need to write everything as version 2.0.0.0 :(
        typeName = serializedType.FullName;

        if(serializedType.Assembly.FullName.StartsWith("mscorlib", StringComparison.Ordinal))
        {
          if(MscorlibAssemblyName == null)
          {
            AssemblyName name;

            name = serializedType.Assembly.GetName();
            name.Version = new Version(2, 0, 0, 0);
            MscorlibAssemblyName = name.FullName;
          }

          assemblyName = MscorlibAssemblyName;
        }
        else if(serializedType.Assembly.FullName.StartsWith("Ralsanex.Kernos", StringComparison.Ordinal))
        {
          if(RalsanexKernosAssemblyName == null)
          {
            AssemblyName name;

            name = serializedType.Assembly.GetName();
            name.Version = new Version(2, 0, 0, 0);
            RalsanexKernosAssemblyName = name.FullName;
          }

          assemblyName = RalsanexKernosAssemblyName;
        }
        else if(serializedType.Assembly.FullName.StartsWith("Ralsanex.Otdr", StringComparison.Ordinal))
        {
          if(RalsanexOtdrAssemblyName == null)
          {
            AssemblyName name;

            name = serializedType.Assembly.GetName();
            name.Version = new Version(2, 0, 0, 0);
            RalsanexOtdrAssemblyName = name.FullName;
          }

          assemblyName = RalsanexOtdrAssemblyName;
        }
        else
          assemblyName = serializedType.Assembly.FullName;
      }
    }
  }
}
