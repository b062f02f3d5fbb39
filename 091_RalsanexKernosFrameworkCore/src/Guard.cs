/*
 * Static entry point for raising and reporting errors. Every Throw variant and Warn first runs the
 * registered guard actions with the exception as their single argument, and the throwing variants
 * then throw it. The actions live in one lazily created instance, so an action added once affects
 * every later Guard call in the process.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public class Guard
    {
        #region Data Members

            /// <summary>
            /// Created on first use by CreateInstanceIfNull, which every static method calls before
            /// touching it.
            /// </summary>
            private static Guard s_instance;
            private readonly ActionList m_guardActions;

        #endregion // Data Members

        #region Constructors

            private Guard()
            {
                m_guardActions = new ActionList();
            }

        #endregion // Constructors

        #region Static Methods

            #region Public

                /// <summary>
                /// Runs the guard actions and then throws the given exception, so the call does not
                /// return normally.
                /// </summary>
                public static void Throw(Exception exception)
                {
                    CreateInstanceIfNull();

                    s_instance.ThrowInternal(exception);
                }

                public static void ThrowIfTrue(bool condition, Exception exception)
                {
                    if (condition)
                    {
                        CreateInstanceIfNull();

                        s_instance.ThrowInternal(exception);
                    }
                }

                public static void ThrowIfFalse(bool condition, Exception exception)
                {
                    if (!condition)
                    {
                        CreateInstanceIfNull();

                        s_instance.ThrowInternal(exception);
                    }
                }

                /// <summary>
                /// Throws ArgumentNullException carrying the parameter name, after the guard
                /// actions run.
                /// </summary>
                public static void ThrowIfParamNull(object parameter, string parameterName)

                {
                    if (parameter == null)
                    {
                        CreateInstanceIfNull();

                        s_instance.ThrowInternal(
                            new ArgumentNullException(parameterName, @"The specified argument is null."));
                    }
                }

                /// <summary>
                /// The same check, typed by the caller.
                /// </summary>
                public static void ThrowIfParamNull<T>(T parameter, string parameterName) where T : class
                {
                    // The cast to object binds the call to the non-generic overload instead of
                    // recursing into this one.
                    ThrowIfParamNull((object)parameter, parameterName);
                }

                /// <summary>
                /// The opposite check: throws ArgumentException when the argument is not null.
                /// </summary>
                public static void ThrowIfParamNotNull(object parameter, string parameterName)
                {
                    if (parameter != null)
                    {
                        CreateInstanceIfNull();

                        s_instance.ThrowInternal(
                            new ArgumentException(@"The specified argument is not null.", parameterName));
                    }
                }

                /// <summary>
                /// Runs the guard actions but returns normally.
                /// </summary>
                public static void Warn(Exception exception)
                {
                    CreateInstanceIfNull();

                    // Execute the guard actions.
                    s_instance.WarnInternal(exception);
                }

                /// <summary>
                /// Actions receive the exception through Execute(params object[]). Action's default
                /// for that overload ignores the arguments, so an action must override it to see
                /// the exception.
                /// </summary>
                public static void AddGuardAction(Action guardAction)
                {
                    CreateInstanceIfNull();

                    s_instance.AddGuardActionInternal(guardAction);
                }

                public static void RemoveGuardAction(Action guardAction)
                {
                    CreateInstanceIfNull();

                    s_instance.RemoveGuardActionInternal(guardAction);
                }

            #endregion // Public
        
            #region Helpers

                /// <summary>
                /// Creates the shared instance the first time any Guard method runs; there is no
                /// locking around this check.
                /// </summary>
                private static void CreateInstanceIfNull()
                {
                    if (s_instance == null)
                    {
                        s_instance = new Guard();
                    }
                }

            #endregion // Helpers
    
        #endregion // Static Methds

        #region Methods

            #region Private

                /// <summary>
                /// Guard actions run before the throw, so they see the exception before any catch
                /// block does. The thrown exception's stack trace starts here inside Guard, and
                /// this replaces any earlier trace on an exception that was already caught.
                /// </summary>
                private void ThrowInternal(Exception exception)
                {
                    // Execute the guard actions.
                    WarnInternal(exception);

                    throw exception;
                }

                private void WarnInternal(Exception exception)
                {
                    // Wraps the exception in a one-element array, the form that Execute(params
                    // object[]) receives.
                    m_guardActions.Execute(new object[] { exception });
                }

                private void AddGuardActionInternal(Action guardAction)
                {
                    m_guardActions.AddAction(guardAction);
                }

                private void RemoveGuardActionInternal(Action guardAction)
                {
                    m_guardActions.RemoveAction(guardAction);
                }

            #endregion // Private
        
        #endregion // Methods
    }
}
