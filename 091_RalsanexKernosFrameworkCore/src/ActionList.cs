/*
 * Composite action that runs its child actions in insertion order, handing the same arguments
 * array to each in the argument overload. An exception from a child propagates and skips the
 * remaining children.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Framework.Core
{
    public class ActionList : Action
    {
        private List<Action> m_actions;

        public ActionList()
        {            
            m_actions = new List<Action>();
        }

        public override void Execute()
        {
            foreach (Action action in m_actions)
            {
                action.Execute();
            }
        }

        public override void Execute(params object[] arguments)
        {
            foreach (Action action in m_actions)
            {
                action.Execute(arguments);
            }
        }

        public void AddAction(Action action)
        {
            Guard.ThrowIfParamNull(action, "action");

            // Contains uses Equals, so adding an equal action a second time throws
            // ArgumentException.
            Guard.ThrowIfTrue(m_actions.Contains(action), new ArgumentException("The specified Action has already been added to this ActionList.", "action"));
            m_actions.Add(action);
        }

        public void RemoveAction(Action action)
        {
            Guard.ThrowIfParamNull(action, "action");
            // Removing an action that is not in the list throws rather than being ignored.
            Guard.ThrowIfFalse(m_actions.Contains(action), new ArgumentException("The specified Action was not found.", "action"));

            m_actions.Remove(action);
        }
    }
}
