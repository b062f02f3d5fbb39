/*
 * Creates database object controllers and processors from the work context's Castle container, but
 * only inside an enabled creation window. The owner, set once through SetOwner, opens a window
 * with Enable for one usage phase. Each object created while the window is open is recorded in
 * that phase's list. Disable closes the window and marks the phase done, which blocks a second
 * Enable for it. DestroyProcessors hands the phase's objects back to the container, clears the
 * list and the done flag, and so lets the phase run again.
 */
using System.Collections.Generic;
using System.Collections;
using Castle.MicroKernel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class DbObjectProcessorFactory : IDbObjectProcessorFactory,
                                            IDbObjectProcessorFactoryUsageManagement
    {
        /// <summary>
        /// Gate checked by every Create method; it is true only between Enable and Disable.
        /// </summary>
        private bool m_creationEnabled = false;
        /// <summary>
        /// Objects recorded during the initialization phase, kept so DestroyProcessors can release
        /// them together.
        /// </summary>
        private readonly IList<IDbObjectProcessor> m_processorCreatedWhileInitialized = new List<IDbObjectProcessor>();
        /// <summary>
        /// Objects recorded under any usage other than WhileInitialized, as chosen in
        /// RegisterProcessor.
        /// </summary>
        private readonly IList<IDbObjectProcessor> m_processorCreatedWhileActivated = new List<IDbObjectProcessor>();
        /// <summary>
        /// Phase of the open window. Disable resets it to None, and RegisterProcessor reads it to
        /// choose a list.
        /// </summary>
        private ProcessorCreationUsage m_creationUsage;
        /// <summary>
        /// These done flags are set by Disable and cleared by DestroyProcessors. While one is set,
        /// Enable refuses that phase.
        /// </summary>
        private bool m_initializationCreationDone = false;
        private bool m_activationCreationDone = false;
        private IWorkContext WorkContext { get; set; }
        /// <summary>
        /// Management calls compare against this with ==, which for object is reference equality,
        /// so only the exact instance passed to SetOwner is accepted.
        /// </summary>
        private object m_owner = null;

        public DbObjectProcessorFactory(IWorkContext workContext)
        {
            WorkContext = workContext;
        }

        #region IDbObjectProcessorFactoryUsageManagement

        void IDbObjectProcessorFactoryUsageManagement.Enable(ProcessorCreationUsage creationUsage, object owner)
        {
            // Because a null owner never matches, SetOwner must run before any Enable, Disable or
            // DestroyProcessors call.
            Guard.ThrowIfFalse(m_owner == owner && m_owner != null, new System.Exception("An invalid owner is trying to manage the factory"));
            Guard.ThrowIfTrue(m_creationEnabled, new System.Exception("The creation process is already enabled"));
            // For example, Enable(WhileInitialized), then Disable, then Enable(WhileInitialized)
            // throws on the third call until DestroyProcessors(WhileInitialized) has run.
            Guard.ThrowIfTrue(m_initializationCreationDone && creationUsage == ProcessorCreationUsage.WhileInitialized,
                new System.Exception("You are trying to enable the creation at initialization time but this was already done."));
            Guard.ThrowIfTrue(m_activationCreationDone && creationUsage == ProcessorCreationUsage.WhileActivated, 
                new System.Exception("You are trying to enable the creation at activation time but this was already done."));

            m_creationEnabled = true;
            m_creationUsage = creationUsage;
        }

        void IDbObjectProcessorFactoryUsageManagement.Disable(ProcessorCreationUsage creationUsage, object owner)
        {
            Guard.ThrowIfFalse(m_owner == owner && m_owner != null, new System.Exception("An invalid owner is trying to manage the factory"));
            Guard.ThrowIfFalse(m_creationEnabled, new System.Exception("The creation process was not enabled."));
            
            // The phase recorded by Enable decides which flag is set; the creationUsage argument
            // is not read. If the window was opened with None, neither done flag is set.
            if (m_creationUsage == ProcessorCreationUsage.WhileInitialized)
            {
                m_initializationCreationDone = true;
            }
            else if (m_creationUsage == ProcessorCreationUsage.WhileActivated)
            {
                m_activationCreationDone = true;
            }

            m_creationEnabled = false;
            m_creationUsage = ProcessorCreationUsage.None;
        }

        /// <summary>
        /// Not owner-checked. After Disable it reports None, and before the first Enable it reports
        /// the enum's default value.
        /// </summary>
        public bool IsEnabled(out ProcessorCreationUsage currentUsage)
        {
            currentUsage = m_creationUsage;
            return m_creationEnabled;
        }

        void IDbObjectProcessorFactoryUsageManagement.DestroyProcessors(ProcessorCreationUsage creationUsage, object owner)
        {
            Guard.ThrowIfFalse(m_owner == owner && m_owner != null, new System.Exception("An invalid owner is trying to manage the factory"));

            // Each usage branch requires that phase's Disable to have run first. A usage matching
            // neither branch does nothing.
            if (creationUsage == ProcessorCreationUsage.WhileInitialized)
            {
                Guard.ThrowIfFalse(m_initializationCreationDone, new System.Exception(
                    "Trying to destroy processor created at initialization but the creation process at initialization time was never executed."));
                foreach (IDbObjectProcessor processor in m_processorCreatedWhileInitialized)
                {
                    // Each object is handed back to the container it was resolved from, so the
                    // container can end its lifetime.
                    WorkContext.Container().Release(processor);
                }
                m_processorCreatedWhileInitialized.Clear();
                // Clearing the flag is what allows Enable to open this phase again.
                m_initializationCreationDone = false;
            }

            if (creationUsage == ProcessorCreationUsage.WhileActivated)
            {
                Guard.ThrowIfFalse(m_activationCreationDone, new System.Exception(
                    "Trying to destroy processor created at activation but the creation process at initialization time was never executed."));
                foreach (IDbObjectProcessor processor in m_processorCreatedWhileActivated)
                {
                    WorkContext.Container().Release(processor);
                }
                m_processorCreatedWhileActivated.Clear();
                m_activationCreationDone = false;
            }
        }

        public void SetOwner(object owner)
        {
            // The guard rejects the call once an owner is stored, so the first owner assigned
            // stays in place.
            Guard.ThrowIfParamNotNull(m_owner, "Trying to change the owner of the factory");

            m_owner = owner;
        }

        #endregion

        #region IDbObjectProcessorFactory

        private void RegisterProcessor(IDbObjectProcessor processor)
        {
            // Any usage other than WhileInitialized, including None, is filed under activation.
            if (m_creationUsage == ProcessorCreationUsage.WhileInitialized)
            {
                m_processorCreatedWhileInitialized.Add(processor);
            }
            else
            {
                m_processorCreatedWhileActivated.Add(processor);
            }
        }

        public TController CreateDbObjectController<TController, TIModel, TModel>(IDbObjectID dbObjectID, IDbObjectPersistencyDescription dbObjectPersistencyDescription)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            Guard.ThrowIfFalse(m_creationEnabled, new System.Exception("You are trying to create a Processor at an illegal place."));

            // Castle matches these typed arguments to constructor parameters of the same types, so
            // the resolved controller receives this ID and persistency description.
            Arguments creationParameters = new Arguments();
            creationParameters.Add(typeof(IDbObjectID), dbObjectID);
            creationParameters.Add(typeof(IDbObjectPersistencyDescription), dbObjectPersistencyDescription);

            TController processor = WorkContext.Container().Resolve<TController>(creationParameters);

            // TController is constrained only to IDbObjectController, so the resolved object must
            // also implement IDbObjectProcessor, or this cast throws InvalidCastException.
            RegisterProcessor((IDbObjectProcessor)processor);

            return processor;
        }

        public TController CreateDbObjectController<TController, TIModel, TModel>(IDbObjectID dbObjectID, IDbObjectPersistencyDescription dbObjectPersistencyDescription, string key)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            Guard.ThrowIfFalse(m_creationEnabled, new System.Exception("You are trying to create a Processor at an illegal place."));

            Arguments creationParameters = new Arguments();
            creationParameters.Add(typeof(IDbObjectID), dbObjectID);
            creationParameters.Add(typeof(IDbObjectPersistencyDescription), dbObjectPersistencyDescription);

            // The key selects a named component registration instead of the default one for
            // TController.
            TController processor = WorkContext.Container().Resolve<TController>(key, creationParameters);

            RegisterProcessor((IDbObjectProcessor)processor);

            return processor;
        }


        public TController CreateDbObjectController<TController, TIModel, TModel, TParam>(IDbObjectID dbObjectID, IDbObjectPersistencyDescription dbObjectPersistencyDescription, TParam param)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            Guard.ThrowIfFalse(m_creationEnabled, new System.Exception("You are trying to create a Processor at an illegal place."));

            Arguments creationParameters = new Arguments();
            creationParameters.Add(typeof(IDbObjectID), dbObjectID);
            creationParameters.Add(typeof(IDbObjectPersistencyDescription), dbObjectPersistencyDescription);
            // The extra argument is keyed by the static type TParam, so it fills a constructor
            // parameter of exactly that type.
            creationParameters.Add(typeof(TParam), param);

            TController processor = WorkContext.Container().Resolve<TController>(creationParameters);

            RegisterProcessor((IDbObjectProcessor)processor);

            return processor;
        }

        public TController CreateDbObjectController<TController, TIModel, TModel, TParam>(IDbObjectID dbObjectID, IDbObjectPersistencyDescription dbObjectPersistencyDescription, string key, TParam param)
            where TController : IDbObjectController
            where TIModel : class, IDbObject
            where TModel : DbObject, TIModel
        {
            Guard.ThrowIfFalse(m_creationEnabled, new System.Exception("You are trying to create a Processor at an illegal place."));

            Arguments creationParameters = new Arguments();
            creationParameters.Add(typeof(IDbObjectID), dbObjectID);
            creationParameters.Add(typeof(IDbObjectPersistencyDescription), dbObjectPersistencyDescription);
            creationParameters.Add(typeof(TParam), param);

            TController processor = WorkContext.Container().Resolve<TController>(key, creationParameters);

            RegisterProcessor((IDbObjectProcessor)processor);

            return processor;
        }

        public TProcessor CreateDbProcessor<TProcessor>() where TProcessor : IDbObjectProcessor
        {
            Guard.ThrowIfFalse(m_creationEnabled, new System.Exception("You are trying to create a Processor at an illegal place."));

            // No arguments are supplied, so the container provides every constructor dependency.
            TProcessor processor = WorkContext.Container().Resolve<TProcessor>();

            RegisterProcessor(processor);

            return processor;
        }

        public TProcessor CreateDbProcessor<TProcessor, TParam>(TParam param) where TProcessor : IDbObjectProcessor
        {
            Guard.ThrowIfFalse(m_creationEnabled, new System.Exception("You are trying to create a Processor at an illegal place."));

            Arguments creationParameters = new Arguments();
            // Here the only supplied value is param, keyed by TParam; the container resolves the
            // rest.
            creationParameters.Add(typeof(TParam), param);

            TProcessor processor = WorkContext.Container().Resolve<TProcessor>(creationParameters);

            RegisterProcessor(processor);

            return processor;
        }
        #endregion
    }
}
