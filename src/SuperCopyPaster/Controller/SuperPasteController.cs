/*
 * Central controller that owns every pattern model, the user and system tree views of them, the
 * short-cut menu list and the currently selected pattern. On construction it loads config.xml and
 * data.xml, validates both and, on any failure, falls back to defaults and rewrites the file.
 * ProcessHotKey turns clipboard text into output through either a built-in SystemFunction or a
 * user PatternModel, chosen by the name in State. The add, delete, import and reset operations
 * mutate the shared Hashtable and then rebuild the short-cut list from it, while the tree is only
 * changed by reset and import. SaveModel and SaveConfig write the in-memory state back to the XML
 * files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data; // DataTable

using SuperCopyPaster.Controller;
using SuperCopyPaster.Models;
using SuperCopyPaster.Controller.subFunction;
using SuperCopyPaster.FilesIO;
using System.Reflection;

namespace SuperCopyPaster.Controller
{
    class SuperPasteController
    {
        #region Private Field
        private static SuperPasteController instance;
        /// <summary>
        /// Holds the PatternName strings of models flagged IsShortCut, in Hashtable iteration
        /// order; it is rebuilt from userModelHash rather than edited directly.
        /// </summary>
        private ArrayList shortCutFunctionList = new ArrayList();
        /// <summary>
        /// Keys are upper-cased pattern names and values are PatternModel objects, both system and
        /// user ones, so every lookup upper-cases the name first.
        /// </summary>
        private Hashtable userModelHash = new Hashtable();

        /// <summary>
        /// Root whose child folders and leaves are saved with the models in data.xml; the leaf Text
        /// values must match model names.
        /// </summary>
        private TreeNode userTreeNode = new TreeNode();
        /// <summary>
        /// Rebuilt in code on every start and never loaded from or saved to a file.
        /// </summary>
        private TreeNode systemTreeNode = new TreeNode();
        /// <summary>
        /// Name of the selected pattern; null makes ProcessHotKey return its input untouched, and
        /// the name is matched to SystemFunction exactly but to the hash upper-cased.
        /// </summary>
        private string state;
        #endregion

        #region Property
        public ArrayList ShortCutFunctionList
        {
            get { return shortCutFunctionList; }
        }
        public string State
        {
            set { state = value; }
            get { return state; }
        }
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static SuperPasteController Instance
        {
            get
            {
                if (instance == null) instance = new SuperPasteController();
                return instance;
            }
        }
        public TreeNode UserTreeNode
        {
            get { return userTreeNode; }
        }
        public TreeNode SystemTreeNode
        {
            get { return systemTreeNode; }
        }
        #endregion

        #region Private Method
        private string dataPath = System.AppDomain.CurrentDomain.BaseDirectory + @"\data.xml";
        private string configPath = System.AppDomain.CurrentDomain.BaseDirectory + @"\config.xml";
        public SuperPasteController()
        {
            //init config;
            try
            {
                // ValidateConfig resets the offending value before throwing, so the catch writes
                // the corrected value to the file; if the import itself fails, whatever
                // ConfigModel already holds is written.
                FileProcessor.Instance.XMLConfigImport(ConfigModel.Instance, HotKeyModel.Instance, configPath);
                ValidateConfig(ConfigModel.Instance, HotKeyModel.Instance);
            }
            catch
            {
                FileProcessor.Instance.XMLConfigExport(ConfigModel.Instance, HotKeyModel.Instance, configPath);
            }

            // init system file
            this.InitSystemTreeNode(this.systemTreeNode);
            //init user file
            try
            {
                // Any failure while loading or validating discards all user patterns and folders
                // and rewrites data.xml with the defaults.
                this.LoadUserModelTreeNode(this.userModelHash, this.userTreeNode);
                this.ValidateModel(this.userModelHash, this.UserTreeNode);
            }
            catch (Exception)
            {
                MessageBox.Show("System is set to Default.");
                this.InitSystemModel(this.userModelHash);
                this.InitUserTreeNode(this.userTreeNode);
                this.SetDefaultShortCutList(userModelHash);
                FileProcessor.Instance.XMLModelExport(userModelHash, userTreeNode, this.dataPath);
            }

            // Built last so that it reflects the final contents of userModelHash, whether loaded
            // or defaulted.
            this.InitShortCutList(shortCutFunctionList, userModelHash);
        }

        private void LoadUserModelTreeNode(Hashtable modelhash, TreeNode node)
        {
            FileProcessor.Instance.XMLModelImport(modelhash, node, this.dataPath);
        }
        private void InitSystemModel(Hashtable modelhash)
        {
            // Clearing removes user patterns too, leaving exactly the five system models.
            modelhash.Clear();
            modelhash.Add(SystemFunction.DemoTreeView.ToString().ToUpper(), this.getSystemModel(SystemFunction.DemoTreeView.ToString()));
            modelhash.Add(SystemFunction.DemoTable.ToString().ToUpper(), this.getSystemModel(SystemFunction.DemoTable.ToString()));
            modelhash.Add(SystemFunction.SingletonPattern.ToString().ToUpper(), this.getSystemModel(SystemFunction.SingletonPattern.ToString()));
            modelhash.Add(SystemFunction.HeaderUppercase.ToString().ToUpper(), this.getSystemModel(SystemFunction.HeaderUppercase.ToString()));
            modelhash.Add(SystemFunction.GetSetPattern.ToString().ToUpper(), this.getSystemModel(SystemFunction.GetSetPattern.ToString()));
        }
        private void InitSystemTreeNode(TreeNode node)
        {
            // These leaf names must each have a system model in the hash, which ValidateModel
            // checks.
            node.Nodes.Clear();
            TreeNode testDrivenFolder = this.getFolderNode("TestDriven");
            node.Nodes.Add(testDrivenFolder);
            testDrivenFolder.Nodes.Add(this.getLeafNode(SystemFunction.DemoTreeView.ToString()));
            testDrivenFolder.Nodes.Add(this.getLeafNode(SystemFunction.DemoTable.ToString()));

            TreeNode designPatternFolder = this.getFolderNode("DesignPattern");
            node.Nodes.Add(designPatternFolder);
            designPatternFolder.Nodes.Add(this.getLeafNode(SystemFunction.SingletonPattern.ToString()));

            TreeNode toolKitsFolder = this.getFolderNode("ToolKits");
            node.Nodes.Add(toolKitsFolder);
            toolKitsFolder.Nodes.Add(this.getLeafNode(SystemFunction.GetSetPattern.ToString()));
            toolKitsFolder.Nodes.Add(this.getLeafNode(SystemFunction.HeaderUppercase.ToString()));
        }
        private void InitUserTreeNode(TreeNode node)
        {
            node.Nodes.Clear();

            TreeNode defaultNode = new TreeNode();
            defaultNode.Name = "默认文件夹";
            defaultNode.Text = "Folder";
            // ImageIndex 0 is accepted as a folder by ValidateTreeNode just like the 1 used by
            // getFolderNode.
            defaultNode.ImageIndex =0;
            defaultNode.SelectedImageIndex = 0;
            node.Nodes.Add(defaultNode);
        }
        /// <summary>
        /// Requires the system models to be in the hash already, since a missing key gives null
        /// from the as cast and then a NullReferenceException.
        /// </summary>
        private void SetDefaultShortCutList(Hashtable userModelHash)
        {
            (userModelHash[SystemFunction.GetSetPattern.ToString().ToUpper()] as PatternModel).IsShortCut = true;
            (userModelHash[SystemFunction.SingletonPattern.ToString().ToUpper()] as PatternModel).IsShortCut = true;
        }
        /// <summary>
        /// A name appearing twice throws, and the loop throws once the list already holds more
        /// names than ConfigModel's ShortCutLength.
        /// </summary>
        private void InitShortCutList(ArrayList list, Hashtable hashtable)
        {
            list.Clear();

            foreach (PatternModel model in hashtable.Values)
            {
                if (model.IsShortCut)
                {
                    if (list.Contains(model.PatternName)) throw new Exception("程序出错!初始化的时候模板出现重复!请检查数据源"); 
                    if (list.Count > ConfigModel.Instance.ShortCutLength) throw new Exception("程序出错!快捷菜单大于系统设定!请检查数据源");
                    list.Add(model.PatternName);
                }
            }
        }
        private void ValidateModel(Hashtable _userModelHash, TreeNode _userTreeNode)
        {
            // 迭代的时候处理所有的节点 
            ArrayList userFolderList = new ArrayList();
            ArrayList userLeafList = new ArrayList();

            // Only the root's descendants are checked, so the root itself needs no name or image
            // index.
            foreach (TreeNode node in _userTreeNode.Nodes)
            {
                this.ValidateTreeNode(node, userFolderList, userLeafList);
            }
            // 逻辑用户叶子节点与文件不匹配会抛出错误
            // 找到 文件里面没有的新节点
            foreach (string nm in userLeafList)
            {
                if (_userModelHash[nm] == null) throw new Exception("Wrong Node (Missing function in Model)");
            }


            // 逻辑2
            ArrayList nameList = new ArrayList();
            int shortCutCount = 0;
            // System models must name a SystemFunction member and must not appear as a user leaf;
            // user models need a unique name, a matching leaf and a pattern that is not blank
            // after EnterBlankRegex removal.
            foreach (PatternModel model in _userModelHash.Values)
            {
                // 系统方法应该没有在用户文件中找到
                if (model.IsSystemFunction)
                {
                    //软件有
                    try
                    {
                        Enum.Parse(typeof(SystemFunction), model.PatternName);
                    }
                    catch
                    {
                        throw new Exception("Unknown system function name!");
                    }
                    if (userLeafList.Contains(model.PatternName.ToUpper())) throw new Exception("Wrong Node(Contain system function!)");
                }
                //用户方法
                else
                {
                    //名称唯一性
                    if (nameList.Contains(model.PatternName.ToUpper())) throw new Exception("Same pattern name exist!");
                    nameList.Add(model.PatternName);

                    if (!userLeafList.Contains(model.PatternName.ToUpper())) throw new Exception("Wrong Node(Missing function in TreeView!)");

                    string pattern = RegexCenter.EnterBlankRegex.Replace(model.Pattern, "");
                    if (pattern == "") throw new Exception("Pattern is Empty!");
                }
                if (model.IsShortCut) shortCutCount++;
                // Counts flagged models across system and user ones together against the
                // configured capacity.
                if (shortCutCount > ConfigModel.Instance.ShortCutLength) throw new Exception("Shortcut Number of Model is Wrong!");
            }

            ArrayList sysFoldList = new ArrayList();
            ArrayList sysLeafList = new ArrayList();
            foreach (TreeNode node in systemTreeNode.Nodes)
            {
                this.ValidateTreeNode(node, sysFoldList, sysLeafList);
            }
            // Each built-in leaf must have its model in the hash, so a data file missing a system
            // function fails validation.
            foreach (string nm in sysLeafList)
            {
                if (userModelHash[nm.ToUpper()] == null)
                    throw new Exception("Missing System Function in Model!");
            }
        }
        /// <summary>
        /// Recurses into children before classifying the node, collecting upper-cased names; any
        /// name reused by a folder or leaf anywhere in the walk throws.
        /// </summary>
        private void ValidateTreeNode(TreeNode node, ArrayList folderlist, ArrayList leafList)
        {
            foreach (TreeNode cn in node.Nodes)
            {
                this.ValidateTreeNode(cn, folderlist, leafList);
            }

            if ((node.ImageIndex == 0) || (node.ImageIndex == 1))
            {
                if (folderlist.Contains(node.Text.ToUpper()) || leafList.Contains(node.Text.ToUpper()))
                    throw new Exception("folder Node exist!");
                folderlist.Add(node.Text.ToUpper());
            }
            else if (node.ImageIndex == 2)
            {
                if (folderlist.Contains(node.Text.ToUpper()) || leafList.Contains(node.Text.ToUpper()))
                    throw new Exception("leaf Node exist!");
                leafList.Add(node.Text.ToUpper());
            }
            else
            {
                throw new Exception("UnKnown node type!");
            }
        }
        private void ValidateConfig(ConfigModel model, HotKeyModel keymodel)
        {
            // Checks stop at the first bad field, which is reset and then thrown on, so later
            // fields are left unchecked in that pass; for example SleepTime 90 becomes 5 and
            // throws before the hot key is looked at.
            if (model.SleepTime < 0 || model.SleepTime > 60)
            {
                model.SleepTime = 5;
                throw new Exception("Sleep Time Error!");
            }
            if (model.ShortCutLength < 0 || model.ShortCutLength > 10)
            {
                model.ShortCutLength = 5;
                throw new Exception("ShortCut Error!");
            }
            // At least one modifier is needed; with none, the hot key falls back to Control alone.
            if (!keymodel.IsAlt && !keymodel.IsControl && !keymodel.IsShift)
            {
                keymodel.IsShift = false;
                keymodel.IsControl = true;
                keymodel.IsAlt = false;
                throw new Exception("HotKey Error!");
            }
            // The range allows 48–57 and 65–90, the ASCII codes of '0'–'9' and 'A'–'Z'.
            int c = keymodel.HotChar;
            if (c < 48 || c > 90 || (c > 57 && c < 65))
            {
                keymodel.HotChar = (byte)'Q';
                throw new Exception("HotKey Error!");
            }

        }
        #endregion

        #region Basic Method
        private PatternModel getSystemModel(string name)
        {
            // A system model carries only its name; its output comes from code, not from a Pattern
            // string.
            PatternModel model = new PatternModel();
            model.IsSystemFunction = true;
            model.PatternName = name;
            return model;
        }
        private PatternModel getUserModel(string name, string pattern, PatternType type)
        {
            PatternModel model = new PatternModel();
            model.IsSystemFunction = false;
            model.PatternName = name;
            model.Pattern = pattern;
            model.PatternType = type;
            model.IsShortCut = false;
            return model;
        }
        public TreeNode getFolderNode(string text)
        {
            TreeNode node = new TreeNode();
            node.SelectedImageIndex = 1;
            // ImageIndex doubles as the node type: 1 marks a folder here and 2 marks a leaf in
            // getLeafNode, which ValidateTreeNode relies on.
            node.ImageIndex = 1;
            node.Name = "Folder";
            node.Text = text;
            return node;
        }
        public TreeNode getLeafNode(string text)
        {
            TreeNode node = new TreeNode();
            node.SelectedImageIndex = 2;
            node.ImageIndex = 2;
            node.Name = "Leaf";
            node.Text = text;
            return node;
        }
        #endregion

        #region Function
        // main method
        public string ProcessHotKey(string input)
        {
            if (state == null)
                return input;
            else
            {
                // Enum.Parse failing on a user pattern name falls through to the user path; an
                // exception from a system function is passed on.
                try
                {
                    return this.ProcessSystemFunction(input);
                }
                catch
                {
                    if ((userModelHash[state.ToUpper()] as PatternModel).IsSystemFunction) throw;
                    return this.ProcessUserFunction(input);
                }
            }
        }

        // 系统方法
        private string ProcessSystemFunction(string input)
        {
            // Parsing throws for names outside SystemFunction, which is how ProcessHotKey routes
            // user patterns elsewhere; this first switch returns blank input unchanged for the
            // three text-transform functions, while the demos ignore their input.
            switch ((SystemFunction)Enum.Parse(typeof(SystemFunction), state))
            {
                case SystemFunction.HeaderUppercase:
                case SystemFunction.GetSetPattern:
                case SystemFunction.SingletonPattern:
                    if (input == null || RegexCenter.EnterBlankRegex.Replace(input, "") == "") return input;
                    else break;
                case SystemFunction.DemoTreeView:
                    break;
                case SystemFunction.DemoTable:
                    break;
            }

            // Parses again to dispatch; any SystemFunction member with no case reaches the default
            // throw.
            switch ((SystemFunction)Enum.Parse(typeof(SystemFunction), state))
            {
                case SystemFunction.SingletonPattern:
                    return DesignPatternCreator.Instance.getResult(input);
                case SystemFunction.GetSetPattern:
                    return GetSetCreator.Instance.getResult(input);
                case SystemFunction.HeaderUppercase:
                    return CapitalHeaderCreator.Instance.getResult(input);
                case SystemFunction.DemoTreeView:
                    return DefaultTestDrivenController.getDemoTreeView();
                case SystemFunction.DemoTable:
                    return DefaultTestDrivenController.getDemoDataTable();
                default:
                    throw new Exception();
            }
        }
        //用户方法
        private string ProcessUserFunction(string input)
        {
            // State must name a model in the hash, as the as cast gives null otherwise.
            PatternModel model = userModelHash[state.ToUpper()] as PatternModel;
            // Only OneToOne and OneToAll return blank input unchanged; AllToOne is only
            // short-circuited for null or empty input below.
            switch (model.PatternType)
            {
                case PatternType.OneToOne:
                case PatternType.OneToAll:
                    if (input == null || RegexCenter.EnterBlankRegex.Replace(input, "") == "") return input;
                    else break;
                case PatternType.None:
                    break;
            }
            switch (model.PatternType)
            {
                case PatternType.None:
                    // None uses the pattern alone and ignores the clipboard input.
                    return UserPatternCreator.Instance.NoneResult(model.Pattern);
                case PatternType.OneToOne:
                    if (String.IsNullOrEmpty(input)) return input;
                    else
                        return UserPatternCreator.Instance.OneToOneResult(input, model.Pattern);

                case PatternType.OneToAll:
                    if (String.IsNullOrEmpty(input)) return input;
                    else
                        return UserPatternCreator.Instance.OneToAllResult(input, model.Pattern);
                case PatternType.AllToOne:
                    if (String.IsNullOrEmpty(input)) return input;
                    else
                        return UserPatternCreator.Instance.AllToOneResult(input, model.Pattern);
                default:
                    return input;
            }
        }
        // model对应方法
        public void AddPattern(PatternModel patternModel)
        {
            // Names clash case-insensitively, so "Foo" and "FOO" cannot coexist; the tree is not
            // given a leaf here.
            if (userModelHash.ContainsKey(patternModel.PatternName.ToUpper())) throw new Exception("Same Pattern Name Existed!");
            userModelHash.Add(patternModel.PatternName.ToUpper(), patternModel);
            this.InitShortCutList(shortCutFunctionList, userModelHash);
        }
        public void DeletePattern(string patternName)
        {
            // Removes the model only; any tree leaf with that name stays in place.
            if (!userModelHash.ContainsKey(patternName.ToUpper())) throw new Exception("Pattern does not Exist!");
            userModelHash.Remove(patternName.ToUpper());
            this.InitShortCutList(shortCutFunctionList, userModelHash);
        }
        public bool PatternNameValidate(string patternname)
        {
            // True when no model, system or user, uses the name in any letter case.
            if (userModelHash.ContainsKey(patternname.ToUpper())) return false;
            return true;
        }
        public void SaveModel()
        {
            FileProcessor.Instance.XMLModelExport(userModelHash, userTreeNode, dataPath);
        }
        public void SaveConfig()
        {
            FileProcessor.Instance.XMLConfigExport(ConfigModel.Instance, HotKeyModel.Instance, configPath);
        }
        // shortcut对应方法
        public bool IsShortCut(string state)
        {
            // Unlike the short-cut list, these look-ups use the upper-cased key and throw when the
            // name is unknown.
            state = state.ToUpper();
            if (!userModelHash.Contains(state)) throw new Exception("Missing Function!");
            PatternModel model = userModelHash[state] as PatternModel;
            return model.IsShortCut;

        }
        public void SetShortCut(string state)
        {
            state = state.ToUpper();
            if (!userModelHash.Contains(state)) throw new Exception("Missing Function!");
            PatternModel model = userModelHash[state] as PatternModel;
            // Only the flag changes; ShortCutFunctionList keeps its old contents until
            // InitShortCutList() is called.
            model.IsShortCut = true;

        }
        public void RemoveShortCut(string state)
        {
            state = state.ToUpper();
            if (!userModelHash.Contains(state)) throw new Exception("Missing Function!");
            PatternModel model = userModelHash[state] as PatternModel;
            model.IsShortCut = false;
        }
        public void InitShortCutList()
        {
            // Public entry to rebuild the short-cut list after SetShortCut or RemoveShortCut.
            this.InitShortCutList(this.shortCutFunctionList, this.userModelHash);
        }
        // get post method;
        public PatternModel getPatternModel(string name)
        {
            // Upper-cases the name for the lookup and throws rather than returning null for an
            // unknown pattern.
            if (!userModelHash.ContainsKey(name.ToUpper())) throw new Exception("Pattern does not Exist!");
            return userModelHash[name.ToUpper()] as PatternModel;
        }
        public int getShortCutFunctionCount
        {
            get
            {
                return this.ShortCutFunctionList.Count;
            }
        }
        public void ResetAll()
        {
            // The same defaults as the constructor's fallback.
            this.InitSystemModel(this.userModelHash);
            this.InitUserTreeNode(this.userTreeNode);
            this.SetDefaultShortCutList(userModelHash);
            this.InitShortCutList(shortCutFunctionList, userModelHash);
            FileProcessor.Instance.XMLModelExport(userModelHash, userTreeNode, this.dataPath);
            // Cleared because the previous selection may name a user pattern that no longer exists
            // after the reset.
            this.state = null;
        }
        #endregion

        #region 文件操作
        public bool Import(string path)
        {
            // 获取导入文件 并且验证
            Hashtable importhash = new Hashtable();
            // The file is read into a separate table and validated before anything in
            // userModelHash changes.
            FileProcessor.Instance.FileImport(importhash, path);
            this.ImportValidate(importhash);


            ArrayList duplist = new ArrayList();
            ArrayList newnodelist = new ArrayList();
            // Names already present become conflicts, and the rest are added without asking.
            foreach (PatternModel patt in importhash.Values)
            {
                if (userModelHash.ContainsKey(patt.PatternName.ToUpper()))
                    duplist.Add(patt);
                else
                    newnodelist.Add(patt);
            }
            // One OK/Cancel prompt covers all conflicts before each is asked about individually.
            if (duplist.Count > 0 && MessageBox.Show("Pattern name conflicts, continue?", "Warring", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return false;
            }
            
            bool yestoAll = false;
            bool notoAll = false;
            foreach (PatternModel pt in duplist)
            {
                if (yestoAll)
                {
                    userModelHash.Remove(pt.PatternName.ToUpper());
                    // Removed first because Hashtable.Add throws on a key that already exists.
                    userModelHash.Add(pt.PatternName.ToUpper(), pt);
                }
                else if (!notoAll)
                {
                    switch(Zenbenex.Forms.Dialogs.AdvMessageBox.ShowMe(pt.PatternName + " existed. Override?","Warring"))
                    {
                        case Zenbenex.Forms.Dialogs.AdvMessageBoxResult.All:
                            yestoAll = true;
                            userModelHash.Remove(pt.PatternName.ToUpper());
                            userModelHash.Add(pt.PatternName.ToUpper(), pt);
                            break;
                        case Zenbenex.Forms.Dialogs.AdvMessageBoxResult.Yes:
                            userModelHash.Remove(pt.PatternName.ToUpper());
                            userModelHash.Add(pt.PatternName.ToUpper(), pt);
                            break;
                        case Zenbenex.Forms.Dialogs.AdvMessageBoxResult.No:
                            break;
                        case Zenbenex.Forms.Dialogs.AdvMessageBoxResult.NoToAll:
                            notoAll = true;
                            break;
                        case Zenbenex.Forms.Dialogs.AdvMessageBoxResult.Cancel:
                            // Returns at once, leaving any replacements made for earlier conflicts
                            // in the hash.
                            return false;
                    }
                }
            }
            foreach (PatternModel mdl in newnodelist)
            {
                userModelHash.Add(mdl.PatternName.ToUpper(), mdl);
            }

            this.InitShortCutList(shortCutFunctionList, userModelHash);
            // Replaced patterns keep their existing leaves, so only the new names get tree nodes.
            this.BuildImportTree(newnodelist);
            return true;
        }
        private void BuildImportTree(ArrayList newlist)
        {
            // New leaves all go under the first top-level node of the user tree, the default
            // folder after a reset.
            if (userTreeNode == null) throw new Exception("Missing user Tree!");
            if (userTreeNode.Nodes[0] == null) throw new Exception("Missing user Tree!");

            foreach (PatternModel p in newlist)
            {
                userTreeNode.Nodes[0].Nodes.Add(this.getLeafNode(p.PatternName));
            }
        }
        private void ImportValidate(Hashtable importhash)
        {
            foreach (PatternModel p in importhash.Values)
            {
                // Importing a name that belongs to a system model throws, whatever its letter
                // case.
                if (userModelHash[p.PatternName.ToUpper()] != null)
                    if ((userModelHash[p.PatternName.ToUpper()] as PatternModel).IsSystemFunction)
                    {
                        throw new Exception("Cannot import system function!");
                    }

                string pattern = RegexCenter.EnterBlankRegex.Replace(p.Pattern, "");
                if (pattern == "") throw new Exception("Pattern is Empty!");
            }
        }
        //EXPORT
        public void Export(string path)
        {
            // Writes only the pattern models; the folder tree is not part of the export.
            FileProcessor.Instance.FileExport(userModelHash, path);
        }
        #endregion
    }
}
