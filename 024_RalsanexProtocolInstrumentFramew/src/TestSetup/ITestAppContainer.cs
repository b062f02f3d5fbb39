/*
 * Declares a disposable, saveable and reportable container of test applications addressed by name
 * and instance number. Each application can be indexed, unindexed, included in or excluded from
 * the test, and fetched.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    public interface ITestAppContainer : IDisposable, ISaveAndLoadElement, IReportElement
    {
        void AddObjectsToIndexer(string name, int instance);
        void RemoveObjectsFromIndexer(string name, int instance);
        void IncludeApplicationInTest(string name, int instance);
        void ExcludeApplicationFromTest(string name, int instance);
        ITestApplication GetTestApp(string name, int instance);
        /// <summary>
        /// Name-only overload; which instance it returns is up to the implementer.
        /// </summary>
        ITestApplication GetTestApp(string name);
    }
}
