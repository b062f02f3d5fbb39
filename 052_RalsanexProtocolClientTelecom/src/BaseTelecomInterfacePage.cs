using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Application.UI;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Base class for all dynamically created Telecom pages
    /// </summary>
    public class BaseTelecomInterfacePage:ApplicationPage
    {
        /// <summary>
        /// Where a dependent control sits relative to the control it follows: Below aligns its Top,
        /// Beside aligns its Left.
        /// </summary>
        protected enum DependencyLocation
        {
            Below,
            Beside
        }

        /// <summary>
        /// Keyed by the watched control; each entry lists the controls that follow it, along with
        /// the side they follow on.
        /// </summary>
        private readonly Dictionary<Control, List<KeyValuePair<Control, DependencyLocation>>> m_controlDependecies;

        /// <summary>
        /// Fixed at zero, so dependents sit flush against the master's edge.
        /// </summary>
        private readonly int m_distanceBetweenControls;

        protected BaseTelecomInterfacePage():base()
        {
            m_controlDependecies = new Dictionary<Control, List<KeyValuePair<Control, DependencyLocation>>>();
            m_distanceBetweenControls = 0;
        }

        /// <summary>
        /// Registers a control which can be adjusted on an event.
        /// </summary>
        /// <param name="control">The control to listen to.</param>
        /// <param name="dependency">If the control is to be adjusted, this control must move at same time.</param>
        /// <param name="dependencyLocation">The location in which the dependecy resides.</param>
        protected void RegisterAdjustableControl(Control control, Control dependency, DependencyLocation dependencyLocation)
        {
            List<KeyValuePair<Control, DependencyLocation>> dependecies;

            KeyValuePair<Control, DependencyLocation> dependency2 = new KeyValuePair<Control,DependencyLocation>(dependency, dependencyLocation);

            // A control may be registered more than once, with several dependents.
            if (m_controlDependecies.TryGetValue(control, out dependecies))
            {
                // dependency already registered for control, add to list
                dependecies.Add(dependency2);
            }
            else
            {
                dependecies              = new List<KeyValuePair<Control, DependencyLocation>>();
                dependecies.Add(dependency2);
                m_controlDependecies.Add(control, dependecies);
            }

            // Handlers are attached on every call, so registering the same control twice makes
            // each event run its dependency move twice.
            control.Resize += new EventHandler(OnControlResize);
            control.Move += new EventHandler(OnControlMove);
            control.VisibleChanged += new EventHandler(OnControlVisibleChanged);
        }

        /// <summary>
        /// Simply adjust dependencies
        /// </summary>
        /// <param name="sender">The control to adjust.</param>
        /// <param name="e">The events accompanying the resize.</param>
        private void OnControlResize(object sender, EventArgs e)
        {
            // Resize, Move and VisibleChanged all lead to the same repositioning.
            MoveDependencies((Control)sender);
        }

        /// <summary>
        /// Simply adjust dependencies
        /// </summary>
        /// <param name="sender">The control to adjust.</param>
        /// <param name="e">The events accompanying the move.</param>
        private void OnControlMove(object sender, EventArgs e)
        {
            MoveDependencies((Control)sender);
        }

        /// <summary>
        /// Simply adjust dependencies
        /// </summary>
        /// <param name="sender">The control to adjust.</param>
        /// <param name="e">The events accompanying the show/hide.</param>
        private void OnControlVisibleChanged(object sender, EventArgs e)
        {
            MoveDependencies((Control)sender);
        }

        /// <summary>
        /// Move the dependencies.
        /// </summary>
        /// <param name="dependentControl">The control whose size/location has changed.</param>
        private void MoveDependencies(Control dependentControl)
        {
            List<KeyValuePair<Control, DependencyLocation>> dependecies;
            // Every control raising these events was registered, so a missing entry means the
            // handler was attached some other way.
            if (m_controlDependecies.TryGetValue(dependentControl, out dependecies))
            {
                foreach (KeyValuePair<Control, DependencyLocation> dependency in dependecies)
                {
                    Control ownerControl = dependency.Key;
                    // Moving a dependent can raise its own Move event, so chains of registered
                    // controls reposition in cascade.
                    MoveDependencies(dependentControl, ownerControl, dependency.Value);
                }
            }
            else
            {
                throw new ApplicationException("control was not registered on Move or Resize Event!");
            }
        }

        /// <summary>
        /// Move the dependencies for this kvp
        /// </summary>
        /// <param name="masterControl">The control on which we depend for size and location.</param>
        /// <param name="dependentControl">The control which is moved.</param>
        /// <param name="dependencyLocation">The DependencyLocation of this control's position.</param>
        private void MoveDependencies(Control masterControl, Control dependentControl, DependencyLocation dependencyLocation)
        {
            // Checks whether another master holding the same dependent and side reaches further;
            // if so, that master decides the position.
            bool isDependency = false;

            foreach (KeyValuePair<Control,List<KeyValuePair<Control,DependencyLocation>>> kvp in m_controlDependecies)
            {
                if (kvp.Key != masterControl)
                {

                    foreach (KeyValuePair<Control,DependencyLocation> dependency in kvp.Value)
                    {
                        if (dependency.Key == dependentControl && dependency.Value == dependencyLocation)
                        {
                            if (dependencyLocation == DependencyLocation.Below)
                            {
                                // Example: masters with Bottom 40 and 60 share a dependent below;
                                // a change on the first leaves the dependent placed under the
                                // second.
                                isDependency |= (kvp.Key.Bottom > masterControl.Bottom);
                            }
                            else if (dependencyLocation == DependencyLocation.Beside)
                            {
                                // Same rule horizontally, comparing Right edges.
                                isDependency |= (kvp.Key.Right > masterControl.Right);
                            }
                        }
                    }

                }
            }

            // The flag is set if any matching master reaches further.
            if (!isDependency)
            {
                if (dependencyLocation == DependencyLocation.Below)
                {
                    // Hidden masters still count: Bottom does not change with visibility, so
                    // hiding a master does not move its dependent up.
                    dependentControl.Top = m_distanceBetweenControls + masterControl.Bottom;
                }
                else if (dependencyLocation == DependencyLocation.Beside)
                {
                    dependentControl.Left = m_distanceBetweenControls + masterControl.Right;
                }
            }
        }
    }
}
