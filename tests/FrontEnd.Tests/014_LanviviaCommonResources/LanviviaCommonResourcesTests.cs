using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using Ionic.Zip;
using Lannoro;
using LanviviaCommonResources;
using Xunit;

namespace FrontEnd.Tests.LanviviaCommonResourcesTests
{
    // The program's translation files (default and German), as the translation library reads them beside the program.
    public class TranslationsFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations");
        private readonly string[] files;

        public TranslationsFixture()
        {
            Directory.CreateDirectory(Folder);
            files = new[] { Write("FrontEndTests.resx", "Test event"), Write("FrontEndTests.de.resx", "Testereignis") };
        }

        private string Write(string name, string text)
        {
            string file = Path.Combine(Folder, name);
            using (ResXResourceWriter w = new ResXResourceWriter(file))
                w.AddResource("Zalrevel.Event.Test", text);
            return file;
        }

        public void Dispose()
        {
            foreach (string f in files)
                File.Delete(f);
        }
    }

    public class LanviviaCommonResourcesTests : IClassFixture<TranslationsFixture>, IDisposable
    {
        private CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

        public LanviviaCommonResourcesTests(TranslationsFixture fx)
        {
        }

        public void Dispose()
        {
            Translator.registerLanguage("en");
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        [Fact]
        public void TextIdIsTranslatedToTheChosenLanguageAndFallsBackToTheDefault()
        {
            Translator.registerLanguage("de");
            Assert.Equal("Testereignis", Translator.gettextTranslate("Zalrevel.Event.Test"));
            Assert.Equal("Build date", Translator.gettextTranslate("BuildDate"));

            Translator.registerLanguage("fr");
            Assert.Equal("Test event", Translator.gettextTranslate("Zalrevel.Event.Test"));
            Assert.Equal("No.Such.Id", Translator.gettextTranslate("No.Such.Id"));
            Assert.Equal("Combitube", Translator.gettextTranslate("TubeCombitubeLabel", true));

            // An unknown language keeps the one in use.
            Translator.registerLanguage("xx-nolanguage");
            Assert.Equal("fr", Translator.SpecificLocale);
            Assert.Equal("Test event", Translator.gettextTranslate("Zalrevel.Event.Test"));
        }

        [Fact]
        public void LocaleIsChangedAndReadAndTheSessionTranslatesScenarioTexts()
        {
            Assert.Equal("zh-CN", Translator.setCultureInfoFromStartArgs(new[] { "-x", "lang=zh" }));
            Assert.Equal("zh", Translator.Locale);
            Assert.Equal("zh-CN", Translator.SpecificLocale);
            Assert.True(Translator.LanguageSetThroughCommandLine);
            Translator.SetDrugCulture(null, null);
            Assert.Equal("zh-CN", Translator.DrugAliasLocation.Name);
            Translator.SetDrugCulture("current", "de");
            Assert.Equal("de", Translator.DrugAliasLocation.Name);
            Assert.Equal("en", Translator.setCultureInfoFromStartArgs(new string[0], null));
            Assert.Equal("en", Translator.Locale);

            SessionResources session = SessionResources.Get();
            session.SetSessionLanguage(new CultureInfo("de"));
            Assert.Equal("de", session.GetSessionLanguage().Name);
            string text;
            Assert.True(session.Translate("Zalrevel.Event.Test", null, out text));
            Assert.Equal("Testereignis", text);
            Assert.False(session.TranslateResponse("No.Such.Response", out text));

            string folder = Path.Combine(Path.GetTempPath(), "session-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "in.xml"), "<Patient><Name>Zalrevel.Event.Test</Name><Notes>Zalrevel.Event.Test</Notes></Patient>");
                Assert.True(session.TranslatePatientFile(Path.Combine(folder, "in.xml"), Path.Combine(folder, "out.xml")));
                Assert.Equal("<Patient><Name>Testereignis</Name><Notes>Zalrevel.Event.Test</Notes></Patient>", File.ReadAllText(Path.Combine(folder, "out.xml")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ScenarioFilesAreReadFromAProtectedBundle()
        {
            string zip = Path.Combine(Path.GetTempPath(), "bundle-" + Guid.NewGuid().ToString("N") + ".zip");
            MemoryStream info = new MemoryStream();
            Crypt crypt = new Crypt(info, Crypt.Direction.Encrypt);
            byte[] xml = Encoding.UTF8.GetBytes("<ScenarioInfo>a course</ScenarioInfo>");
            crypt.Write(xml, 0, xml.Length);
            crypt.FlushFinal();
            try
            {
                using (ZipFile z = new ZipFile())
                {
                    z.Password = Lannoro.Util.GetZipPassword();
                    z.AddEntry("simstore.xml.cy8", new byte[] { 1 });
                    z.AddEntry("ScenarioInfo.xml.cy8", info.ToArray());
                    z.AddEntry("Icons/logo.png", new byte[] { 1, 2, 3 });
                    z.Save(zip);
                }
                Assert.Equal("<ScenarioInfo>a course</ScenarioInfo>", SessionResources.GetScenarioInfo(zip));
                Assert.Equal(new byte[] { 1, 2, 3 }, SessionResources.GetScenarioImage(zip, "Icons/logo.png"));
                Assert.Null(SessionResources.GetScenarioFileAsBytes(zip, "missing.png"));
            }
            finally
            {
                File.Delete(zip);
            }
        }

        [Fact]
        public void DrugAndGuiImagesAndLegacyDrugNamesAreFoundByName()
        {
            Assert.NotNull(Translator.drugImageTranslate("RouteIVDripButton"));
            Assert.NotNull(Translator.drugImageTranslate("MEDICINE_INFUSION"));
            Assert.Null(Translator.drugImageTranslate("NO_SUCH_ROUTE"));
            Assert.NotNull(Translator.guiImageTranslate("MaskVenturi.Image"));
            Assert.NotNull(Translator.guiImageTranslate("Venturi 40% mask"));
            Assert.Null(Translator.guiImageTranslate("No such mask"));

            Assert.Equal("Cardiovascular", Translator.drugCategoryTranslate("cv"));
            Assert.Equal("Infusion", Translator.drugAdminTypeTranslate("MEDICINE_INFUSION"));
            Assert.Equal("Cardiovascular", Translator.gettextTranslate("cv"));
            Assert.Equal("Subcutaneous", Translator.gettextTranslate("SUBCUTAN"));
            Assert.Equal("Ringer's lactate", Translator.drugNameTranslate("Ringer's lactate"));
        }

        [Fact]
        public void AboutViewModelShowsTheProgramsAssemblyInfo()
        {
            Assert.Throws<ApplicationException>(() => AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.Version));
            AssemblyInfo.Initialize();

            AboutViewModel model = new AboutViewModel();
            Version version = typeof(LanviviaCommonResourcesTests).Assembly.GetName().Version;
            Assert.Equal(version.Major + "." + version.Minor, model.Version);
            Assert.Equal("Copyright © Zalrevel Medical. All rights reserved.", model.Copyright);
            Assert.NotEqual("Unknown", model.BuildDate);

            List<string> changed = new List<string>();
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            model.LegalLink = "legal.html";
            Assert.Equal(new[] { "LegalLink", "IsLegalLinkVisible" }, changed);
            bool closed = false;
            model.RequestClose += () => closed = true;
            model.RequestCloseCommand.Execute(null);
            Assert.True(closed);
        }
    }
}
