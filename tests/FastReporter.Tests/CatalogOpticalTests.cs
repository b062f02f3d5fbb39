using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Services;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The Catalog's file auto-naming (140): the identifiers included in the file name are joined by
    /// the separator in their order, the auto-incremented one zero-padded to its format, and the
    /// extension added.
    /// </summary>
    public class CatalogOpticalTests
    {
        [Fact]
        public void NextFileNameJoinsTheIncludedIdentifiersWithThePaddedIncrement()
        {
            var list = new AutoNamingCustomIDConfigurationList { SupportIncrement = true, Separator = AutonamingSeparator.UnderScore, FileExtension = ".iolm" };
            AutoNamingCustomIDConfiguration cable = AutoNamingCustomIDConfiguration.CreateDefault("Cable", 20);
            cable.ID = 1;
            cable.IncludeInFileNameGeneration = true;
            cable.CustomIDConfiguration.Value = "C1";
            cable.CustomIDConfiguration.Level = 0;
            AutoNamingCustomIDConfiguration fiber = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement("Fiber", 20, true);
            fiber.ID = 2;
            fiber.CustomIDConfiguration.Value = "F";
            fiber.CustomIDConfiguration.Level = 1;
            fiber.IncrementFormat = "###";
            fiber.CurrentIncrement = 7;
            AutoNamingCustomIDConfiguration comment = AutoNamingCustomIDConfiguration.CreateDefault("Comment", 20);
            comment.ID = 3;
            comment.CustomIDConfiguration.Value = "left out";
            comment.CustomIDConfiguration.Level = 2;
            list.AutoNamingCustomIDConfigurations.Add(fiber);
            list.AutoNamingCustomIDConfigurations.Add(comment);
            list.AutoNamingCustomIDConfigurations.Add(cable);

            string name = new AutoNamingService().GetNextFileName(list, new FileNameContext { AppendIncrementToValue = true });

            Assert.Equal("C1_F007.iolm", name);
        }
    }
}
