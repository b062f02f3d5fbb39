/*
 * Reports progress from a WorkerTaskRunner as a percentage, optionally with a description of the
 * current task and its action, all fixed at construction.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class RunWorkerEventArgs : EventArgs
  {
    #region Constructors

    /// <summary>
    /// Progress-only form; the description and action stay null.
    /// </summary>
    public RunWorkerEventArgs(
      WorkerTaskRunner runner,
      int percent)
      : this(runner, percent, null, null)
    {
    }

    public RunWorkerEventArgs(
      WorkerTaskRunner runner,
      int percent,
      string taskDescr,
      string taskAction)
    {
      Runner = runner;
      Percent = percent;
      TaskDescription = taskDescr;
      TaskAction = taskAction;
    }

    #endregion Constructors
    #region Properties

    public WorkerTaskRunner Runner { get; private set; }
    public int Percent { get; private set; }
    public string TaskDescription { get; private set; }
    public string TaskAction { get; private set; }

    #endregion Properties
  }
}
