using System;
using System.Diagnostics.CodeAnalysis;

using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
  /// <summary>
  /// Configuration file contains the ID of the parent test
  /// <para>Cette classe est destinee a la synchronisation avec la base de donnees du serveur</para>
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
  internal class TestConfigurationFile : ConfigurationFile, ITestConfigurationFileInternal
  {
    /// <summary>
    /// Id du test parent
    /// </summary>
    public Guid TestId { get; set; }

    /// <summary>
    /// Copied a test configuration data in order to be serialized in a stream
    /// </summary>
    /// <returns>Copy of current instance</returns>
    protected override ISynchroObject OnCopyForSync()
    {
      // All persisted fields, including TestId, must be listed here. A property added to the class
      // but left out of this list is lost in the copy that gets synchronised.
      return new TestConfigurationFile { TestId = TestId, ObjectUniqueIdentifier = ObjectUniqueIdentifier, TimeStamp = TimeStamp, FileLogicalName = FileLogicalName, FileName = FileName, FileSize = FileSize, State = State, VersionInCompatibleFields = VersionInCompatibleFields };
    }
  }
}
