/*
 * Picks the OLM graph control to show from the number of selected OLM measurements and remembers
 * the last control handed out. ClearGraph can then close and dispose it. The factory is a single
 * eagerly created instance, and the controls it returns are the views' own shared instances.
 */
#region Using Directives

using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OlmPlug;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;

#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal sealed class OlmGraphFactory : IGraphFactory
    {
        private static readonly OlmGraphFactory Factory = new OlmGraphFactory();

        /// <summary>
        /// The last non-null graph returned by GetGraph; ClearGraph resets it.
        /// </summary>
        private IGraph currentGraph;

        private OlmGraphFactory()
        {
        }

        internal static OlmGraphFactory GetInstance()
        {
            return Factory;
        }

        internal void ClearGraph()
        {
            // The field is cleared before teardown, so the factory no longer refers to a control
            // being closed and disposed.
            IGraph graph = currentGraph;
            currentGraph = null;

            if (graph is OlmFiberView view)
            {
                view.Close();
                view.Dispose();
            }
            else if (graph is OlmCableView cableView)
            {
                cableView.Close();
                cableView.Dispose();
            }
        }

        public IGraph GetGraph()
        {
            IGraph graph = null;

            // More than one measurement gives the fiber view if that setting is on, else the cable
            // view if its setting is on, else null. Exactly one gives the cable view. Zero gives
            // null. For example, 3 measurements with both settings off returns null.
            switch (OlmBaseFileProcessing.SelectedOlmMeasurements.Count)
            {
                case int count when count > 1:
                    if (OlmPlug.Properties.Settings.Default.FiberView)
                    {
                        graph = OlmFiberView.GetOlmGraphInstance();
                    }
                    else if (OlmPlug.Properties.Settings.Default.CableView)
                    {
                        graph = OlmCableView.GetOlmGraphInstance();
                    }
                    break;
                case 1:
                    graph = OlmCableView.GetOlmGraphInstance();
                    break;
            }

            // A null result leaves the previously remembered graph in place.
            if (graph != null)
            {
                currentGraph = graph;
            }

            return graph;
        }
    }
}
