/*
 * Date text with a timezone name and a numeric timezone type.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ICreatedOn
    {

         string date { get; set; }
         string timezone { get; set; }
         int timezone_type { get; set; }        
    }
}
