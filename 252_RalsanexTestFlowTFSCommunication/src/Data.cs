using Newtonsoft.Json;
using Ralsanex.TestFlow.JobManager.Definitions;
namespace Ralsanex.TestFlow.TFSCommunication
{
	/// <summary>
	/// Data.
	/// </summary>
	public class Data
	{
		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		/// <value>The result.</value>
		public Result result{ get; set;}
		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		public Status status{ get; set;}
	}
}
