/*
 * Finds the test templates registered as application extensions, builds each one through
 * reflection and hands the supported ones to the template provider. Publish walks the registered
 * list in order. LoadAssembly loads the assembly through the injected loader and resolves the
 * named type. ImplementsThisInterface checks that the type implements ICtrlTestTemplateSetup, and
 * CreateTestTemplate calls its parameterless constructor. The new instance is given the shared
 * work context before IsTemplateSupported decides whether it is published. GetDefaultTestTemplate
 * chooses a name from what the provider already holds, so it only finds something after Publish
 * has added templates.
 */
using System.Collections.Generic;
using System.Reflection;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    internal class TestTemplatePublisher : ITestTemplatePublisher
    {
        /// <summary>
        /// Every dependency goes through Guard.ThrowIfParamNull before any field is assigned; the
        /// four references are kept for the publisher's lifetime.
        /// </summary>
        public TestTemplatePublisher(ITestTemplateProvider testTemplateProvider, IAssemblyLoader assemblyLoader, IApplicationExtensionSource testTemplateSource, IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(testTemplateProvider, "testTemplateProvider");
            Guard.ThrowIfParamNull(assemblyLoader, "assemblyLoader");
            Guard.ThrowIfParamNull(testTemplateSource, "testTemplateSource");
            Guard.ThrowIfParamNull(workContext, "workContext");
            

            m_testTemplateProvider = testTemplateProvider;
            m_assemblyLoader = assemblyLoader;
            m_testTemplateSource = testTemplateSource;
            m_workContext = workContext;
        }

        #region ITestTemplatePublisher
        
        /// <summary>
        /// Processes extensions in list order; an exception from loading, type lookup or
        /// construction ends the loop, and templates published before it stay in the provider.
        /// </summary>
        void ITestTemplatePublisher.Publish()
        {
            IList<ApplicationExtensionInfo> testTemplateList = m_testTemplateSource.GetRegisteredExtensions();
            
            for (int i = 0; i < testTemplateList.Count; i++)
            {
                System.Type testTemplateType = LoadAssembly(testTemplateList[i].AssemblyPath, testTemplateList[i].ExtensionClassName);

                if (!ImplementsThisInterface(testTemplateType, typeof(ICtrlTestTemplateSetup)))
                {
                    Guard.Throw(new System.ArgumentException("The specified type does not implement ICtrlTestTemplateSetup ! ", testTemplateList[i].ExtensionClassName));
                }

                // The cast to ITestTemplateFwk on the next line requires the created object to
                // implement that interface too, otherwise an InvalidCastException is thrown.
                ICtrlTestTemplateSetup testTemplate = CreateTestTemplate(testTemplateType, testTemplateList[i].ExtensionClassName);
                ((ITestTemplateFwk)testTemplate).WorkContext = m_workContext;

                // The work context is assigned first, so this support check runs on a template
                // that already has its context.
                if (((ITestTemplateFwk)testTemplate).IsTemplateSupported())
                {
                    // With TestTemplateProvider the template is keyed by its ID.ObjectName, so a
                    // second template with the same name makes Dictionary.Add throw.
                    m_testTemplateProvider.Publish(testTemplate);
                }
            }
        }

        /// <summary>
        /// Returns the first name in priorityList that the provider holds, or an empty string when
        /// the provider is empty or nothing matches; for example, priorities {"A","B"} against
        /// published {"B","C"} give "B".
        /// </summary>
        string ITestTemplatePublisher.GetDefaultTestTemplate(string[] priorityList)
        {
            string defaultTestTemplateName = string.Empty;

            if (m_testTemplateProvider.TestTemplateList.Count > 0)
            {
                foreach (string key in priorityList)
                {
                    if (m_testTemplateProvider.TestTemplateList.ContainsKey(key))
                    {
                        defaultTestTemplateName = key;
                        break;
                    }
                }
            }

            return defaultTestTemplateName;
        }

        #endregion

        /// <summary>
        /// Both strings are checked before loading; GetType is called with throwOnError true, so an
        /// unknown type name raises TypeLoadException instead of returning null, and the caller
        /// never gets null back.
        /// </summary>
        private System.Type LoadAssembly(string assemblyPath, string testTemplateTypeString)
        {
            if (assemblyPath == null)
            {
                Guard.Throw(new System.ArgumentNullException("assemblyPath"));
            }

            if (testTemplateTypeString == null)
            {
                Guard.Throw(new System.ArgumentNullException("testTemplateTypeString"));
            }

            Assembly assemblyToLoad = m_assemblyLoader.Load(assemblyPath);
            System.Type testTemplateType = assemblyToLoad.GetType(testTemplateTypeString, true);
            return testTemplateType;
        }

        /// <summary>
        /// The lookup includes non-public instance constructors, so a template may keep its
        /// parameterless constructor private or internal and still be created here.
        /// </summary>
        private static ICtrlTestTemplateSetup CreateTestTemplate(System.Type testTemplateType, string testTemplateTypeString)
        {
            System.Type[] argTypes = new System.Type[] { };
            System.Reflection.ConstructorInfo constructorInfo = testTemplateType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, argTypes, null);
            if (constructorInfo == null)
            {
                Guard.Throw(new System.ArgumentException("The specified type does not implement a constructor with 0 parameter !", testTemplateTypeString));
            }

            ICtrlTestTemplateSetup testTemplateCreated = (ICtrlTestTemplateSetup)constructorInfo.Invoke(new object[0]);

            return testTemplateCreated;
        }

        /// <summary>
        /// GetInterfaces returns inherited interfaces as well, so a type that gets the interface
        /// through a base class still passes; matching uses Type equality, so an identically named
        /// interface from another assembly does not match.
        /// </summary>
        private static bool ImplementsThisInterface(System.Type testTemplateType, System.Type interfaceType)
        {
            bool ret = false;

            System.Type[] interfaceTypeArray = testTemplateType.GetInterfaces();
            for (int i = 0; i < interfaceTypeArray.Length; i++)
            {
                if (interfaceType.Equals(interfaceTypeArray[i]))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        private readonly IAssemblyLoader m_assemblyLoader;
        private readonly ITestTemplateProvider m_testTemplateProvider;
        private readonly IApplicationExtensionSource m_testTemplateSource;
		private readonly IWorkContext m_workContext;
    }
}
