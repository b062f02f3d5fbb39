namespace Ralsanex.FastReporter.CdPmd.Properties
{
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   public class Resources
   {
      private static global::System.Resources.ResourceManager resourceMan;

      private static global::System.Globalization.CultureInfo resourceCulture;

      internal Resources()
      {
      }

      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      public static global::System.Resources.ResourceManager ResourceManager
      {
         get
         {
            if (resourceMan == null)
            {
               resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.CdPmd.Properties.Resources", typeof(Resources).Assembly);
            }
            return resourceMan;
         }
      }

      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      public static global::System.Globalization.CultureInfo Culture
      {
         get
         {
            return resourceCulture;
         }
         set
         {
            resourceCulture = value;
         }
      }

      public static string CDPMDFiles
      {
         get
         {
            return ResourceManager.GetString("CDPMDFiles", resourceCulture);
         }
      }

      public static string Coefficient
      {
         get
         {
            return ResourceManager.GetString("Coefficient", resourceCulture);
         }
      }

      public static string Custom
      {
         get
         {
            return ResourceManager.GetString("Custom", resourceCulture);
         }
      }

      public static string None
      {
         get
         {
            return ResourceManager.GetString("None", resourceCulture);
         }
      }
   }
}
