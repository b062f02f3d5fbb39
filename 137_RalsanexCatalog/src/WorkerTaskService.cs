/*
 * Creates worker tasks and task runners. Each new runner is announced through
 * WorkerTaskRunnerCreated before it is returned, so subscribers can attach to it first.
 */
using System;

namespace Ralsanex.Catalog {

	internal class WorkerTaskService : IWorkerTaskService {
		public event EventHandler<RunWorkerEventArgs> WorkerTaskRunnerCreated;

		WorkerTask IWorkerTaskService.CreateWorkerTask(WorkerTaskDelegate workDelegate, object argument, int weight) {
			return new WorkerTask(workDelegate, argument, weight);
		}

		WorkerTaskRunner IWorkerTaskService.CreateWorkerTaskRunner(bool supportsCancel, bool continueOnError) {
			WorkerTaskRunner taskRunner = new WorkerTaskRunner(supportsCancel, continueOnError);

			if (null != this.WorkerTaskRunnerCreated) {
				this.WorkerTaskRunnerCreated(this, new RunWorkerEventArgs(taskRunner, 0));
			}

			return taskRunner;
		}
	}
}
