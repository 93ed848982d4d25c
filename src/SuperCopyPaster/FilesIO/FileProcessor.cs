/*
 * Reads and writes the program's XML files: the full pattern table together with the user tree,
 * the configuration and hot-key settings, and a file holding only user patterns. Each import pulls
 * nodes from an XmlTextReader, switches on element names, fills the objects passed in, and throws
 * on any element it does not know. Each export writes the same element names, so its file reads
 * back through the matching import. The tree import hands one reader to a chain of private helpers
 * that each advance it, so their call order matters and each leaves the reader where the next one
 * expects it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using SuperCopyPaster.Controller;
using SuperCopyPaster.Models;

namespace SuperCopyPaster.FilesIO
{
    /// <summary>
    /// 文件提取设备，静态工厂类
    /// </summary>
    class FileProcessor
    {
        static FileProcessor instance = null;
        /// <summary>
        /// Created on first access and shared afterwards. The class keeps no other state, so every
        /// call works only on its arguments.
        /// </summary>
        public static FileProcessor Instance
        {
            get 
            {
                if (instance == null)
                    instance = new FileProcessor();
                return FileProcessor.instance; 
            }
        }

        /// <summary>
        /// 将XML文件中的变量赋值给域变量
        /// userModelHash + userTreeNode
        /// </summary>
        /// <param name="_userModelHash"></param>
        /// <param name="_userTreeNode"></param>
        /// <param name="path"></param>
        public void XMLModelImport(Hashtable _userModelHash, TreeNode _userTreeNode, String path)
        {
            // Target for any field element that comes before the first PatternModel element. Each
            // PatternModel element replaces it with a fresh object.
            PatternModel pattern = new PatternModel();
            XmlTextReader reader = new XmlTextReader(path);
            // With no resolver, the reader does not fetch external entities or DTDs that the file
            // refers to.
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UserTreeNode":
                                // BuildTreeNodeModel reads on to the end of the document. Because
                                // of that, nothing after UserTreeNode reaches this switch, and the
                                // Nodes, Name and NodeType elements inside it never hit the
                                // default case. XMLModelExport writes the tree last, which this
                                // depends on.
                                BuildTreeNodeModel(_userTreeNode, reader);
                                break;
                            case "SuperPaster":
                                break;
                            case "PatternModelHash":
                                break;
                            case "PatternModel":
                                pattern = new PatternModel();
                                break;
                            case "PatternName":
                                // Steps from the element onto its text child, whose Value holds
                                // the content.
                                reader.Read();
                                pattern.PatternName = RegexCenter.EnterRegex.Replace(reader.Value, "");
                                // The model goes into the table as soon as its name is read, keyed
                                // by the upper-cased name, so later field elements still update
                                // the stored object. Names that differ only in case collide, and a
                                // duplicate makes Hashtable.Add throw while earlier entries stay
                                // in place.
                                _userModelHash.Add(pattern.PatternName.ToUpper(), pattern);
                                break;
                            case "IsShortCut":
                                reader.Read();
                                // Spaces and line breaks are stripped before parsing, so indented
                                // text such as " True " still parses. Anything other than true or
                                // false throws FormatException.
                                pattern.IsShortCut = Boolean.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value,""));
                                break;
                            case "IsSystemFunction":
                                reader.Read();
                                pattern.IsSystemFunction = Boolean.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value, ""));
                                break;
                            case "Pattern":
                                reader.Read();
                                // Pattern text is kept as read, line breaks included, since a
                                // template may span several lines.
                                pattern.Pattern = reader.Value;
                                break;
                            case "Configtype":
                                reader.Read();
                                // The text must name a PatternType member in the exact case that
                                // the export's ToString wrote, or Enum.Parse throws.
                                pattern.PatternType = (PatternType)Enum.Parse(typeof(PatternType), RegexCenter.EnterBlankRegex.Replace(reader.Value, ""));
                                break;
                            default:
                                // Any unknown element aborts the import. The finally block still
                                // closes the reader, but models and tree nodes added before that
                                // point stay in the caller's collections.
                                throw new Exception("Reading Error, Abort!");
                        }
                    }
                }
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// 将文件中的内容创建出一个TreeNode的结构，（除了存储图像）
        /// </summary>
        /// <param name="_userTreeNode"></param>
        /// <param name="reader"></param>
        private void BuildTreeNodeModel(TreeNode _userTreeNode, XmlTextReader reader)
        {
            // Adds every node from the file under _userTreeNode and leaves the reader at the end
            // of the document. Afterwards the first child, the root read from the file, gets image
            // 0 in place of the 1 or 2 that readTreeNodes gave it. If the file held no Nodes
            // element, Nodes[0] throws.
            readTreeNodes(_userTreeNode, reader);
            //访问userTreeNode
            _userTreeNode.Nodes[0].ImageIndex = 0;
            _userTreeNode.Nodes[0].SelectedImageIndex = 0;
            
        }

        /// <summary>
        /// 读取treenode列表，循环创建子节点。
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="myreader"></param>
        private void readTreeNodes(TreeNode parentNode, XmlTextReader myreader)
        {
            TreeNode newNode;
            // Each call adds the children of parentNode and returns at parentNode's closing Nodes
            // tag. For example,
            // <Nodes><Name>Root</Name><NodeType>Folder</NodeType><Nodes><Name>A</Name><NodeType>Item</NodeType></Nodes></Nodes>
            // gives Root with image 1 and one child A with image 2.
            bool endRoot = false;
            while (!endRoot)
            {
                endRoot = nextNodeIsEnd(myreader);
                if (endRoot)
                {
                    return;
                }

                // nextNodeIsEnd has already stopped on the Nodes element, so this returns without
                // moving the reader.
                readNode(myreader);
                newNode = new TreeNode();
                parentNode.Nodes.Add(newNode);

                // Each helper leaves the reader on a text node, so Value is read right after the
                // call. Name must precede NodeType, which is the order WriteTreeNode writes them.
                readNodeName(myreader);
                newNode.Text = RegexCenter.EnterRegex.Replace(myreader.Value,"");
                readNodeType(myreader);
                String type = RegexCenter.EnterBlankRegex.Replace(myreader.Value,"") ;
                // The type string is kept in the node's Name property, which WriteTreeNode writes
                // back as NodeType.
                newNode.Name = type;
                switch (type)
                {
                    // Folders get image 1; every other type gets image 2.
                    case "Folder":
                        newNode.ImageIndex = 1;
                        newNode.SelectedImageIndex = 1;
                        break;
                    default:
                        newNode.ImageIndex = 2;
                        newNode.SelectedImageIndex = 2;
                        break;
                }
                // The recursive call consumes this node's children and its closing Nodes tag, so
                // the next nextNodeIsEnd sees either a sibling or the parent's end.
                readTreeNodes(newNode,myreader);
            }
        }

        /// <summary>
        /// 读取一个子node
        /// </summary>
        private void readNode(XmlTextReader myreader)
        {
            // The do-while tests the current node before reading, so a reader already on a Nodes
            // element stays there. Reading first would skip it.
            do
            {
                if (myreader.NodeType == XmlNodeType.Element)
                {
                    if (myreader.Name == "Nodes")
                        return;
                }
            }
            while (myreader.Read());
        }

        /// <summary>
        /// 读取Node名
        /// </summary>
        /// <param name="myreader"></param>
        private void readNodeName(XmlTextReader myreader)
        {
            // Skips forward to the Name element, then on to its first text node, leaving the
            // reader there for the caller to read Value. At end of input it simply returns.
            while (myreader.Read())
            {
                if (myreader.NodeType == XmlNodeType.Element && myreader.Name == "Name")
                {
                    break;
                }
            }

            while (myreader.Read())
            {
                if (myreader.NodeType == XmlNodeType.Text)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Same two-step scan as readNodeName, here for the NodeType element.
        /// </summary>
        private void readNodeType(XmlTextReader myreader)
        {
            while (myreader.Read())
            {
                if (myreader.NodeType == XmlNodeType.Element && myreader.Name == "NodeType")
                {
                    break;
                }
            }

            while (myreader.Read())
            {
                if (myreader.NodeType == XmlNodeType.Text)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Reads forward until it can tell whether another node follows. It returns false on an
        /// opening Nodes element and true on a closing Nodes tag, skipping other elements, other
        /// end tags and whitespace.
        /// </summary>
        private bool nextNodeIsEnd(XmlTextReader myreader)
        {
            while (myreader.Read())
            {
                if (myreader.NodeType == XmlNodeType.Element)
                {
                    if (myreader.Name == "Nodes")
                    {
                        return false;
                    }
                }
                else if (myreader.NodeType == XmlNodeType.EndElement)
                {
                    if (myreader.Name == "Nodes")
                    {
                        return true;
                    }
                }
            }
            // End of input counts as the end, which unwinds every open readTreeNodes loop.
            return true;
        }

        /// <summary>
        /// 把域属性里的UserPatternModelHash和UserTreeNode写到XML文件中
        /// </summary>
        /// <param name="userModelHash"></param>
        /// <param name="nodes"></param>
        /// <param name="path"></param>
        public void XMLModelExport(Hashtable userModelHash, TreeNode nodes, String path)
        {
            // With a null encoding, XmlTextWriter writes UTF-8 and leaves the encoding attribute
            // out of the declaration.
            XmlTextWriter Xmlw = new XmlTextWriter(path, null);
            Xmlw.Formatting = Formatting.Indented;
            Xmlw.WriteStartDocument();
            Xmlw.WriteStartElement("SuperPaster");
            // The pattern table goes first and the tree last, the order XMLModelImport needs
            // because its tree reader runs to the end of the file.
            WriteUserModelHash(Xmlw, userModelHash);
            Xmlw.WriteStartElement("UserTreeNode");
            WriteTreeNode(Xmlw, nodes);
            Xmlw.WriteEndElement();
            Xmlw.WriteEndElement();
            Xmlw.WriteEndDocument();
            Xmlw.Flush();
            Xmlw.Close();
        }

        /// <summary>
        /// 把TreeNode变量写到XML中
        /// </summary>
        /// <param name="Xmlw"></param>
        /// <param name="CurrentNode"></param>
        private void WriteTreeNode(XmlTextWriter Xmlw,TreeNode CurrentNode)
        {
            Xmlw.WriteStartElement("Nodes");
            // Text is written as Name and the node's Name property as NodeType, the order
            // readTreeNodes reads them back.
            Xmlw.WriteElementString("Name", CurrentNode.Text);
            Xmlw.WriteElementString("NodeType", CurrentNode.Name);
            // Children nest inside the parent's Nodes element, so the file's nesting matches the
            // tree's depth.
            foreach (TreeNode n in CurrentNode.Nodes)
            {
                WriteTreeNode(Xmlw, n);
            }
            Xmlw.WriteEndElement();
        }

        /// <summary>
        /// 把PatternModelHash变量写到XML中
        /// </summary>
        /// <param name="Xmlw"></param>
        /// <param name="userModelHash"></param>
        private void WriteUserModelHash(XmlTextWriter Xmlw,Hashtable userModelHash)
        {
            Xmlw.WriteStartElement("PatternModelHash");
            // Entries come out in Hashtable enumeration order, not the order they were added.
            // System functions are written too.
            foreach (PatternModel model in userModelHash.Values)
            {
                Xmlw.WriteStartElement("PatternModel");
                Xmlw.WriteElementString("PatternName", model.PatternName);
                // bool.ToString gives True or False, which Boolean.Parse reads back.
                Xmlw.WriteElementString("IsShortCut", model.IsShortCut.ToString());
                Xmlw.WriteElementString("IsSystemFunction", model.IsSystemFunction.ToString());
                Xmlw.WriteElementString("Pattern", model.Pattern);
                Xmlw.WriteElementString("Configtype", model.PatternType.ToString());
                Xmlw.WriteEndElement();
            }
            Xmlw.WriteEndElement();
        }

        /// <summary>
        /// 把path中的内容写到model和keymodel中
        /// </summary>
        /// <param name="model"></param>
        /// <param name="keymodel"></param>
        /// <param name="path"></param>
        public void XMLConfigImport(ConfigModel model, HotKeyModel keymodel, String path)
        {
            XmlTextReader reader = new XmlTextReader(path);
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Elements may come in any order. A setting missing from the file leaves
                        // the current field value unchanged.
                        switch (reader.Name)
                        {
                            case "Config":
                                break;
                            case "SleepTime":
                                reader.Read();
                                // Int32.Parse throws on text that is not a whole number within
                                // Int32 range.
                                model.SleepTime = Int32.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value,""));
                                break;
                            case "ShortCutNumber":
                                reader.Read();
                                // The ShortCutNumber element fills ShortCutLength; XMLConfigExport
                                // writes the same pairing.
                                model.ShortCutLength = Int32.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value,""));
                                break;
                            case "IsControl":
                                reader.Read();
                                keymodel.IsControl = Boolean.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value,""));
                                break;
                            case "IsShift":
                                reader.Read();
                                keymodel.IsShift = Boolean.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value,""));
                                break;
                            case "IsAlt":
                                reader.Read();
                                keymodel.IsAlt = Boolean.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value,""));
                                break;
                            case "HotChar":
                                reader.Read();
                                // Byte.Parse accepts only 0 to 255; a larger number throws
                                // OverflowException.
                                keymodel.HotChar = Byte.Parse(RegexCenter.EnterBlankRegex.Replace(reader.Value,""));
                                break;
                            default:
                                // Any other element aborts the import, and fields already set keep
                                // their new values.
                                throw new Exception("Reading Error, Abort!");
                        }
                    }
                }
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// 把model和keymodel变量写到path文件中
        /// </summary>
        /// <param name="model"></param>
        /// <param name="keymodel"></param>
        /// <param name="path"></param>
        public void XMLConfigExport(ConfigModel model, HotKeyModel keymodel, String path)
        {
            XmlTextWriter Xmlw = new XmlTextWriter(path, null);
            Xmlw.Formatting = Formatting.Indented;
            Xmlw.WriteStartDocument();
            // Writes one flat Config element holding all six settings, under the names
            // XMLConfigImport switches on.
            Xmlw.WriteStartElement("Config");
            Xmlw.WriteElementString("SleepTime", model.SleepTime.ToString());
            Xmlw.WriteElementString("ShortCutNumber", model.ShortCutLength.ToString());

            Xmlw.WriteElementString("IsControl", keymodel.IsControl.ToString());
            Xmlw.WriteElementString("IsShift", keymodel.IsShift.ToString());
            Xmlw.WriteElementString("IsAlt", keymodel.IsAlt.ToString());
            Xmlw.WriteElementString("HotChar", keymodel.HotChar.ToString());

            Xmlw.WriteEndElement();
            Xmlw.WriteEndDocument();
            Xmlw.Flush();
            Xmlw.Close();
        }

        /// <summary>
        /// 导入userPatterns
        /// </summary>
        /// <param name="_userModelHash"></param>
        /// <param name="path"></param>
        public void FileImport(Hashtable _userModelHash, String path)
        {
            PatternModel pattern = new PatternModel();
            XmlTextReader reader = new XmlTextReader(path);
            reader.XmlResolver = null;
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "SuperPaster":
                            // These elements are accepted but not read. Their text child is not an
                            // element, so the loop passes over it, and imported models keep
                            // whatever flags a new PatternModel has.
                            case "IsShortCut":
                            case "IsSystemFunction":
                                break;
                            case "PatternModelHash":
                                break;
                            case "PatternModel":
                                pattern = new PatternModel();
                                break;
                            case "PatternName":
                                reader.Read();
                                pattern.PatternName = RegexCenter.EnterRegex.Replace(reader.Value, "");
                                // As in XMLModelImport, a name already in the table, ignoring
                                // case, makes Add throw.
                                _userModelHash.Add(pattern.PatternName.ToUpper(), pattern);
                                break;
                            case "Pattern":
                                reader.Read();
                                pattern.Pattern = reader.Value;
                                break;
                            case "Configtype":
                                reader.Read();
                                pattern.PatternType = (PatternType)Enum.Parse(typeof(PatternType), RegexCenter.EnterBlankRegex.Replace(reader.Value, ""));
                                break;
                            default:
                                // There is no UserTreeNode case, so a file from XMLModelExport is
                                // rejected here once its tree begins, after its patterns were
                                // added.
                                throw new Exception("Reading Error, Abort!");
                        }
                    }
                }
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// 写出userPatterns
        /// </summary>
        /// <param name="_userModelHash"></param>
        /// <param name="path"></param>
        public void FileExport(Hashtable _userModelHash, String path)
        {
            XmlTextWriter Xmlw = new XmlTextWriter(path, null);
            Xmlw.Formatting = Formatting.Indented;
            Xmlw.WriteStartDocument();
            Xmlw.WriteStartElement("SuperPaster");
            Xmlw.WriteStartElement("PatternModelHash");
            foreach (PatternModel model in _userModelHash.Values)
            {
                // Models marked IsSystemFunction are left out, so only user patterns are written.
                if (model.IsSystemFunction)//如果是IsSystemFunction，直接略过
                    continue;
                Xmlw.WriteStartElement("PatternModel");
                // Only name, pattern and type are written, and FileImport reads exactly these.
                Xmlw.WriteElementString("PatternName", model.PatternName);
                Xmlw.WriteElementString("Pattern", model.Pattern);
                Xmlw.WriteElementString("Configtype", model.PatternType.ToString());
                Xmlw.WriteEndElement();
            }
            Xmlw.WriteEndElement();
            Xmlw.WriteEndElement();
            Xmlw.WriteEndDocument();
            Xmlw.Flush();
            Xmlw.Close();
        }
    }
}
