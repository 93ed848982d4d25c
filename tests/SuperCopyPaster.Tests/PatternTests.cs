/*
 * Exercises SuperPasteController through its public members: case-insensitive pattern names with
 * system names reserved, shortcut flags that reach ShortCutFunctionList only after
 * InitShortCutList, export and import, imports refused whole, saved state, ResetAll and
 * out-of-range settings. Several tests check persistence by building a second controller with new
 * SuperPasteController(), which reads what the first wrote under TestFiles.Dir. ConfigModel and
 * HotKeyModel are singletons shared by every controller, so settings changed in one test are seen
 * through all of them.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;
using SuperCopyPaster.Controller;
using SuperCopyPaster.FilesIO;
using SuperCopyPaster.Models;

namespace SuperCopyPaster.Tests
{
    public class PatternTests
    {
        /// <summary>
        /// Lookups ignore case, so GREET and gReEt find Greet, and getsetpattern is taken because
        /// it matches the system function GetSetPattern.
        /// </summary>
        [Fact]
        public void AddAndDeletePatternIgnoreCaseAndRefuseWhatCannotBe()
        {
            SuperPasteController controller = TestFiles.NewController();
            controller.AddPattern(TestFiles.UserPattern("Greet", "Hello @VAR", PatternType.AllToOne));
            Assert.False(controller.PatternNameValidate("GREET"));
            Assert.False(controller.PatternNameValidate("getsetpattern"));
            // Assert.Throws matches the exact type, so the controller must throw Exception itself
            // rather than a subclass.
            Assert.Throws<Exception>(() => controller.AddPattern(TestFiles.UserPattern("greet", "x", PatternType.None)));
            Assert.Equal("Hello @VAR", controller.getPatternModel("gReEt").Pattern);

            controller.DeletePattern("greet");
            Assert.True(controller.PatternNameValidate("Greet"));
            // Once deleted, a second delete and a lookup both throw instead of returning quietly.
            Assert.Throws<Exception>(() => controller.DeletePattern("Greet"));
            Assert.Throws<Exception>(() => controller.getPatternModel("Greet"));
        }

        [Fact]
        public void ShortCutsAreSetRemovedAndListed()
        {
            SuperPasteController controller = TestFiles.NewController();
            controller.AddPattern(TestFiles.UserPattern("Greet", "Hello", PatternType.None));
            Assert.False(controller.IsShortCut("greet"));

            controller.SetShortCut("greet");
            controller.SetShortCut("DemoTable");
            // SetShortCut only flags the two models; the list stays empty until InitShortCutList
            // rebuilds it.
            Assert.Empty(controller.ShortCutFunctionList);
            controller.InitShortCutList();
            Assert.True(controller.IsShortCut("GREET"));
            // Two: the user pattern Greet and the system function DemoTable.
            Assert.Equal(2, controller.getShortCutFunctionCount);
            Assert.Contains("Greet", controller.ShortCutFunctionList.ToArray());
            Assert.Contains("DemoTable", controller.ShortCutFunctionList.ToArray());

            controller.RemoveShortCut("Greet");
            controller.InitShortCutList();
            Assert.Equal(new object[] { "DemoTable" }, controller.ShortCutFunctionList.ToArray());
            // Deleting a pattern rebuilds the list by itself.
            controller.DeletePattern("DemoTable");
            Assert.Empty(controller.ShortCutFunctionList);
            // An unknown name throws rather than reading as not a shortcut.
            Assert.Throws<Exception>(() => controller.IsShortCut("DemoTable"));
            Assert.Throws<Exception>(() => controller.SetShortCut("Nothing"));
            Assert.Throws<Exception>(() => controller.RemoveShortCut("Nothing"));
        }

        /// <summary>
        /// Exports from one controller and imports into a fresh one, checking the pattern's text,
        /// type and user status, and that its leaf lands under the first user folder with
        /// ImageIndex 2, the index MainView's tree handlers treat as a pattern.
        /// </summary>
        [Fact]
        public void ExportedPatternsImportUnderTheFirstUserFolder()
        {
            string path = TestFiles.Dir + @"\export.xml";
            SuperPasteController source = TestFiles.NewController();
            source.AddPattern(TestFiles.UserPattern("Greet", "Hello @VAR", PatternType.OneToAll));
            source.Export(path);

            SuperPasteController target = TestFiles.NewController();
            Assert.True(target.Import(path));
            PatternModel imported = target.getPatternModel("Greet");
            Assert.Equal("Hello @VAR", imported.Pattern);
            Assert.Equal(PatternType.OneToAll, imported.PatternType);
            Assert.False(imported.IsSystemFunction);
            Assert.Equal("Greet", target.UserTreeNode.Nodes[0].Nodes[0].Text);
            Assert.Equal(2, target.UserTreeNode.Nodes[0].Nodes[0].ImageIndex);
            target.State = "Greet";
            // Traced through OneToAll, the input x y with pattern Hello @VAR yields Hello x.
            Assert.Equal("Hello x", target.ProcessHotKey("x y"));
        }

        /// <summary>
        /// The file holds an acceptable pattern and a refused one. Hashtable order is not fixed, so
        /// the check that nothing was added holds only if Import validates every entry before
        /// adding any.
        /// </summary>
        [Theory]
        [InlineData("GetSetPattern", "some pattern", "Cannot import system function!")]
        [InlineData("Blank", " \r\n ", "Pattern is Empty!")]
        public void ImportRefusesAFileBeforeAnythingChanges(string name, string pattern, string message)
        {
            string path = TestFiles.Dir + @"\refused.xml";
            Hashtable file = new Hashtable();
            file.Add("FINE", TestFiles.UserPattern("Fine", "ok", PatternType.None));
            // Keys are the uppercased names; a pattern of only spaces and a line break counts as
            // empty.
            file.Add(name.ToUpper(), TestFiles.UserPattern(name, pattern, PatternType.None));
            FileProcessor.Instance.FileExport(file, path);

            SuperPasteController controller = TestFiles.NewController();
            Exception refused = Assert.Throws<Exception>(() => controller.Import(path));
            Assert.Equal(message, refused.Message);
            Assert.True(controller.PatternNameValidate("Fine"));
            Assert.Empty(controller.UserTreeNode.Nodes[0].Nodes);
        }

        [Fact]
        public void SavedPatternsTreeAndSettingsAreReadBackByANewController()
        {
            SuperPasteController first = TestFiles.NewController();
            first.AddPattern(TestFiles.UserPattern("Greet", "Hello\r\n@VAR", PatternType.OneToOne));
            first.UserTreeNode.Nodes[0].Nodes.Add(first.getLeafNode("Greet"));
            first.SetShortCut("Greet");
            first.InitShortCutList();
            first.SaveModel();
            ConfigModel.Instance.SleepTime = 7;
            ConfigModel.Instance.ShortCutLength = 3;
            first.SaveConfig();
            // Changed after SaveConfig, so reading 7 back proves the second controller reloads the
            // file into the shared singleton.
            ConfigModel.Instance.SleepTime = 1;

            // Built directly rather than through TestFiles.NewController, so it starts from the
            // files the first controller saved.
            SuperPasteController second = new SuperPasteController();
            PatternModel read = second.getPatternModel("Greet");
            Assert.Equal("Hello\r\n@VAR", read.Pattern);
            Assert.Equal(PatternType.OneToOne, read.PatternType);
            Assert.False(read.IsSystemFunction);
            Assert.Equal(new object[] { "Greet" }, second.ShortCutFunctionList.ToArray());
            Assert.Single(second.UserTreeNode.Nodes);
            Assert.Equal("Folder", second.UserTreeNode.Nodes[0].Text);
            Assert.Equal("Greet", second.UserTreeNode.Nodes[0].Nodes[0].Text);
            Assert.Equal(2, second.UserTreeNode.Nodes[0].Nodes[0].ImageIndex);
            Assert.True(second.getPatternModel("DemoTable").IsSystemFunction);
            Assert.Equal(7, ConfigModel.Instance.SleepTime);
            Assert.Equal(3, ConfigModel.Instance.ShortCutLength);
        }

        /// <summary>
        /// ResetAll clears State, user patterns and folders down to one empty folder, and leaves
        /// GetSetPattern and SingletonPattern as shortcuts; the reloaded controller sees the same,
        /// so ResetAll also saves.
        /// </summary>
        [Fact]
        public void ResetAllRestoresAndSavesTheDefaults()
        {
            SuperPasteController controller = TestFiles.NewController();
            controller.AddPattern(TestFiles.UserPattern("Greet", "Hello", PatternType.None));
            controller.UserTreeNode.Nodes[0].Nodes.Add(controller.getLeafNode("Greet"));
            controller.State = "Greet";

            controller.ResetAll();
            Assert.Null(controller.State);
            Assert.True(controller.PatternNameValidate("Greet"));
            Assert.Single(controller.UserTreeNode.Nodes);
            Assert.Empty(controller.UserTreeNode.Nodes[0].Nodes);
            Assert.Equal(new[] { "GetSetPattern", "SingletonPattern" }, Sorted(controller.ShortCutFunctionList));

            SuperPasteController reloaded = new SuperPasteController();
            Assert.True(reloaded.PatternNameValidate("Greet"));
            Assert.Equal(new[] { "GetSetPattern", "SingletonPattern" }, Sorted(reloaded.ShortCutFunctionList));
        }

        /// <summary>
        /// The list's order is not asserted, so names are sorted before comparing.
        /// </summary>
        private static string[] Sorted(ArrayList list)
        {
            string[] names = (string[])list.ToArray(typeof(string));
            Array.Sort(names);
            return names;
        }

        /// <summary>
        /// A SleepTime of 61 comes back as the default 5, and a HotChar of 20, outside 48-57 for
        /// the digits and 65-90 for A to Z, comes back as 81; the file is rewritten with each
        /// corrected value.
        /// </summary>
        [Fact]
        public void AnOutOfRangeSettingIsResetAndRewritten()
        {
            TestFiles.NewController();
            ConfigModel.Instance.SleepTime = 61;
            FileProcessor.Instance.XMLConfigExport(ConfigModel.Instance, HotKeyModel.Instance, TestFiles.Dir + @"\config.xml");

            new SuperPasteController();
            Assert.Equal(5, ConfigModel.Instance.SleepTime);
            Assert.Contains("<SleepTime>5</SleepTime>", File.ReadAllText(TestFiles.Dir + "/config.xml"));

            HotKeyModel.Instance.HotChar = 20;
            FileProcessor.Instance.XMLConfigExport(ConfigModel.Instance, HotKeyModel.Instance, TestFiles.Dir + @"\config.xml");
            new SuperPasteController();
            Assert.Equal(81, HotKeyModel.Instance.HotChar);
            Assert.Contains("<HotChar>81</HotChar>", File.ReadAllText(TestFiles.Dir + "/config.xml"));
        }
    }
}
