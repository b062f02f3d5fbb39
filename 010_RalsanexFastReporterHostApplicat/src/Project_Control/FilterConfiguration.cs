/*
 * Holds a filter configuration's name, set at construction and changeable afterwards.
 */
namespace Ralsanex.FastReporter.HostApplication.Project_Control
{
   internal sealed class FilterConfiguration
   {
      internal FilterConfiguration(string name)
      {
         Name = name;
      }

      internal string Name
      {
         get;
         set;
      }
   }
}
