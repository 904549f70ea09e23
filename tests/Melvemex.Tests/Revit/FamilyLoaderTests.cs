/*
 * Runs the junction box loader and the insert family creation on family files written into a
 * temporary folder. The registered user settings point to that folder as the web API base URL.
 * Each test checks that the family lands in the project with its types and parameters. It also
 * checks that the application then holds only the project document, meaning the family file was
 * closed.
 */
using System;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using FamilyCreation;
using FamilyLoading;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using Xunit;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;
using SwiRaC.Infrastructure;
using Settings = Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services.UserSettings;

namespace Melvemex.Tests.Revit
{
    public class FamilyLoaderTests
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string source = RevitModel.NewFolder();
        private readonly Application application = new Application("2020");

        public FamilyLoaderTests()
        {
            // Registers the settings under the key from StringTable.Get(1642), with the folder's
            // file URI as the base URL.
            ServiceRegistry.Instance.Register(StringTable.Get(1642), typeof(Settings), new Settings { WebApiBaseUrl = new Uri(source).AbsoluteUri });
        }

        [Fact]
        public void JunctionBoxLoaderLoadsTheDownloadedFamilyAndClosesTheFamilyFile()
        {
            // The folder segments match Id 7 and the boolean true passed to the loader below.
            RevitModel.WriteFamily(Path.Combine(source, "7", "True", "Box.rfa"), "parameter Depth", "type Box 60");
            Document project = application.NewProjectDocument(string.Empty);

            Family family = new JunctionBoxFamilyLoader(project, new JunctionBoxProperties { Id = 7, FamilyName = "Box", BaseFamilyVersion = "3" }, new FamilyLoading.Configuration.LoaderConfiguration(), new FamilyLoading.Symbols.SymbolContext(), true, new FamilyLoading.Logging.ProgressReporter()).Load();

            Assert.Same(project, family.Document);
            Assert.Equal("Box", family.Name);
            Assert.NotNull(RevitModel.Symbol(family, "Box 60").LookupParameter("Depth"));
            // Only the project is open, so the family document opened for loading was closed.
            Assert.Equal(new[] { project }, application.Documents);
        }

        [Fact]
        public void FamilyCreationLoadsTheDownloadedFamilyAndClosesTheFamilyFile()
        {
            // This path has no Id segment; its folder matches the false passed to the creation
            // below.
            RevitModel.WriteFamily(Path.Combine(source, "False", "Insert.rfa"), "type Insert A");
            Document project = application.NewProjectDocument(string.Empty);

            Family family = new InsertFamilyCreation(project, new InsertProperties { FamilyName = "Insert", BaseFamilyVersion = "3" }, new ProductLibrary(), false, new RevitModelInformation(null, "app", "2020"), new CreationSettings()).Load();

            Assert.Same(project, family.Document);
            Assert.Equal("Insert A", RevitModel.Symbol(family, "Insert A").Name);
            Assert.Equal(new[] { project }, application.Documents);
        }
    }
}
