using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;
using SuperCopyPaster.Controller;
using SuperCopyPaster.FilesIO;
using SuperCopyPaster.Models;

// The controllers share ConfigModel, HotKeyModel and the files beside the assembly.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SuperCopyPaster.Tests
{
    static class TestFiles
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Writes a valid data.xml (the system functions, one empty user folder) and a default
        /// config.xml beside the assembly, so the controller never falls back to its message box.
        /// </summary>
        public static SuperPasteController NewController()
        {
            Hashtable hash = new Hashtable();
            foreach (string name in Enum.GetNames(typeof(SystemFunction)))
                hash.Add(name.ToUpper(), new PatternModel { PatternName = name, IsSystemFunction = true });
            TreeNode root = new TreeNode();
            root.Nodes.Add(new TreeNode("Folder") { Name = "Folder" });
            FileProcessor.Instance.XMLModelExport(hash, root, Dir + @"\data.xml");
            ConfigModel.Instance.SleepTime = 5;
            ConfigModel.Instance.ShortCutLength = 5;
            FileProcessor.Instance.XMLConfigExport(ConfigModel.Instance, HotKeyModel.Instance, Dir + @"\config.xml");
            return new SuperPasteController();
        }

        public static PatternModel UserPattern(string name, string pattern, PatternType type)
        {
            return new PatternModel { PatternName = name, Pattern = pattern, PatternType = type };
        }
    }
}
