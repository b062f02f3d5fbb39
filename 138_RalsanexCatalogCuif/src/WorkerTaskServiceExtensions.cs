namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The priorities the trial windows give their worker tasks. The Catalog's worker task service runs tasks in the
	/// order they are added, so a priority gives no precedence.
	/// </summary>
	internal enum WorkerTaskPriority
	{
		Normal
	}

	/// <summary>
	/// The worker task forms the trial windows call: a task with the default weight of one, with or without a
	/// priority.
	/// </summary>
	internal static class WorkerTaskServiceExtensions
	{
		private const int DefaultWeight = 1;

		internal static WorkerTask CreateWorkerTask(this IWorkerTaskService service, WorkerTaskDelegate workDelegate, object argument)
		{
			return service.CreateWorkerTask(workDelegate, argument, DefaultWeight);
		}

		internal static WorkerTask CreateWorkerTask(this IWorkerTaskService service, WorkerTaskDelegate workDelegate, object argument,
			WorkerTaskPriority priority)
		{
			return service.CreateWorkerTask(workDelegate, argument, DefaultWeight);
		}
	}
}
