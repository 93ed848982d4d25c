/*
 * Builds and edits WinForms TreeNode trees whose nodes are told apart by Name: "Folder" nodes
 * group other nodes and "Table" nodes are leaves. ORClone merges a source subtree into a
 * destination tree. It first rebuilds the source's ancestor path and then copies only children
 * whose text is missing, with the field ORClone_BasicCopyNode carrying the current position
 * between the private helpers. CreateNode rebuilds a tree filtered by a hashtable of upper-case
 * names. NodeModified brings the leaves in line with a name list and then prunes folders left
 * empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Zenbenex.Datas
{
	public class TreeNodeBuilder
	{
		/// <summary>
		/// Cursor into the destination tree: ORClone sets it, buildBridgeOfTargetNode moves it
		/// down, and buildTargetNodeChildren adds nodes wherever it ends up.
		/// </summary>
		private TreeNode ORClone_BasicCopyNode;
		public TreeNode getRoot(TreeNode myNode)
		{
			if (myNode.Parent != null)
				return getRoot(myNode.Parent);
			else
				return myNode;
		}
		/// <summary>
		/// Returns the first direct child whose Text matches, ignoring case, or null; a matching
		/// node deeper down is not found.
		/// </summary>
		public TreeNode getChild(string Text, TreeNode myNode)
		{
			if (myNode.Nodes.Count == 0)
				return null;
			foreach (TreeNode _tn in myNode.Nodes) {
				if (_tn.Text.ToUpper() == Text.ToUpper())
					return _tn;
			}
			return null;
		}
		/// <summary>
		/// Copies only the four display fields, so the result has no children and no Tag.
		/// </summary>
		public TreeNode LightClone(TreeNode targetNode)
		{
			TreeNode T = new TreeNode();
			T.Name = targetNode.Name;
			T.Text = targetNode.Text;
			T.ImageIndex = targetNode.ImageIndex;
			T.SelectedImageIndex = targetNode.SelectedImageIndex;
			return T;
		}
		#region ORClone	
		/// <summary>
		/// Filled by ModifiedDeleteIteration and emptied at the start of each NodeModified call.
		/// </summary>
		public ArrayList removeNodeList = new ArrayList();
		//Copy所有不在targetNote中的節點至MyNode

		public void ORClone(TreeNode myNode, TreeNode targetNode)
		{
			if (targetNode == null)
				throw (new Exception("输入节点为空！无法Clone！"));
			// The bridge walks down from here and leaves the cursor on the copy of targetNode
			// itself. Example: if myNode is "Root" and the target path is Root>A>B, the cursor
			// ends at Root/A/B, and A and B are created if they are absent.
			ORClone_BasicCopyNode = myNode;
			//builder原始的橋接Node.
			if (targetNode.Parent != null)
			{
				buildBridgeOfTargetNode(targetNode);
			}
			// If the target has no parent, the cursor stays on myNode and the target's children
			// merge straight into it.
			foreach (TreeNode _tn in targetNode.Nodes)
				buildTargetNodeChildren(_tn);
		}

		//傳入 targetNode，以便確認是否已經存在於 ORClone_BasicCopyNode.Nodes
		private void buildBridgeOfTargetNode(TreeNode targetNode)
		{
			//如果target不是root，就遞迴！
			if (targetNode.Parent != null)
			{
				// Recursing first handles the ancestors from the root downward, and targetNode is
				// handled last.
				buildBridgeOfTargetNode(targetNode.Parent);
			}
			// An exact, case-sensitive match means the cursor already stands for this level, as
			// with a shared root.
			if (ORClone_BasicCopyNode.Text == targetNode.Text)
			{
				//不做任何動作
			}
			else
			{
				TreeNode TempTreeNode = getChild(targetNode.Text, ORClone_BasicCopyNode);
				if (TempTreeNode == null)
				{
					TempTreeNode = LightClone(targetNode);
					ORClone_BasicCopyNode.Nodes.Add(TempTreeNode);
				}
				ORClone_BasicCopyNode = TempTreeNode;
			}
		}

		/// <summary>
		/// Holds names from NodeModified's list that have not yet been found in the tree; whatever
		/// is left after the walk is added as new Table nodes.
		/// </summary>
		public ArrayList additionNodeNameList;
		private void buildTargetNodeChildren(TreeNode targetNode)
		{
			TreeNode TempTreeNode = getChild(targetNode.Text, ORClone_BasicCopyNode);
			//如果target的child不存在，就新增node
			if (TempTreeNode == null)
			{
				// Clone copies the whole missing branch in one step.
				TreeNode TempNode = (TreeNode)targetNode.Clone();
				ORClone_BasicCopyNode.Nodes.Add(TempNode);
			}
			else
			{
				// A node with the same text already exists, so the two are merged recursively
				// instead of adding a duplicate.
				ORCloning(TempTreeNode, targetNode);
			}
		}
		private void ORCloning(TreeNode myNode, TreeNode targetNode)
		{
			TreeNode CacheNode = null;
			foreach (TreeNode _tn in targetNode.Nodes)
			{
				CacheNode = getChild(_tn.Text, myNode);
				if (CacheNode == null)
					myNode.Nodes.Add((_tn.Clone() as TreeNode));
				else
					ORCloning(CacheNode, _tn);
			}
		}

		#endregion
		#region Remove Iteration
		//移除空的資料夾
		public void RemoveEmptyFolder(TreeNode myNode)
		{
			if (myNode.Nodes.Count == 0)
				return;
			EmptyFoldercheck(myNode);
		}
		private bool EmptyFoldercheck(TreeNode currentNode)
		{
			bool foldercheck = true;
			if (currentNode.Name == "Folder")
			{
				int i = currentNode.Nodes.Count;
				// Runs backward because a child folder may remove itself from this collection
				// during the loop.
				for (int a = i - 1; a > -1; a--)
				{
					TreeNode cNode = currentNode.Nodes[a];
					if (!EmptyFoldercheck(cNode))
						foldercheck = false;
				}
				// A Folder with no children, or with only empty folders below it, removes itself;
				// this can include the node passed to RemoveEmptyFolder.
				if (foldercheck)
					currentNode.Remove();
			}
			else
				foldercheck = false;
			return foldercheck;
		}
		#endregion
		#region Structure Debug
		/// <param name="targetNode">來源分析後所剩下的Treenode</param>
		/// <param name="cloningNode">待複製的source treenode</param>
		//複製出一個相同結構的treenode清除table node ok
		public bool CreateNode(TreeNode targetNode, TreeNode cloningNode, Hashtable myHashTable)
		{

			//我就是要用強制刪掉的Evil方式
			cloningNode.Nodes.Clear();
			bool foldermark = false;
			IEnumerator ie = targetNode.Nodes.GetEnumerator();
			while (ie.MoveNext())
			{
				TreeNode _tn = (TreeNode)ie.Current;
				TreeNode tn;
				// Folders are copied even when nothing under them passes the filter.
				if (_tn.Name == "Folder")
				{
					tn = LightClone(_tn);
					cloningNode.Nodes.Add(tn);
					foldermark = true;
				}
				else
				{
					// Keys must be upper case, because the node text is upper-cased before the
					// lookup.
					if (myHashTable.ContainsKey(_tn.Text.ToUpper()))
					{
						foldermark = true;
						tn = LightClone(_tn);
						cloningNode.Nodes.Add(tn);
					}
					else
						continue;
				}
				// The recursive call clears the copy and fills it from the source node's children.
				CreateNode(_tn, tn, myHashTable);
			}
			// True when at least one child was added at this level.
			return foldermark;
		}

		public void CreateNode(TreeNode cloneNode, Hashtable Rule)
		{
			cloneNode.Nodes.Clear();
			string key;
			TreeNode _tn;
			// Hashtable order is not defined, so the order of the added nodes may not follow
			// insertion order.
			foreach (DictionaryEntry _d in Rule)
			{
				key = _d.Key.ToString();
				_tn = new TreeNode();
				_tn.Text = key;
				_tn.Name = "Table";
				_tn.ImageIndex = 2;
				_tn.SelectedImageIndex = 2;
				cloneNode.Nodes.Add(_tn);
			}
		}
		#endregion
		#region NORModify
		public void NodeModified(TreeNode myNode, ArrayList myList)
		{
			//選定根目錄用不著
			if (myNode.Nodes.Count == 0)
				return;

			//這裡用clone的方式是為了暫存一份資料，防止和removeNodeList裡面的衝突
			additionNodeNameList = (ArrayList)myList.Clone();
			removeNodeList.Clear();
			//Delete Iteration
			ModifiedDeleteIteration(myNode, myList);

			//add New Node
			TreeNode _tn;
			// List entries that matched an existing leaf were taken out during the walk. Remove
			// takes out one entry per matching leaf, so a name listed twice can still be added
			// here.
			foreach (string str in additionNodeNameList)
			{
				_tn = new TreeNode();
				_tn.Text = str;
				_tn.Name = "Table";
				_tn.ImageIndex = 2;
				_tn.SelectedImageIndex = 2;
				myNode.Nodes.Add(_tn);
			}
			//Clean Useless TreeView
			foreach (TreeNode _tns in removeNodeList)
				_tns.Remove();
			// Prunes folders that the removals left empty.
			RemoveEmptyFolder(myNode);
		}

		//myNode將做modified的父node,myList跟hashtable的design是一樣的
		private void ModifiedDeleteIteration(TreeNode myNode, ArrayList myList)
		{
			// Upper-cased, so list entries must be upper case to match.
			string str = myNode.Text.ToUpper();
			//如果是folder執行Iteration
			if (myNode.Name.ToUpper() == "FOLDER")
			{
				// The Folder test ignores case here, unlike EmptyFoldercheck. Only folders are
				// walked into, so myNode itself is handled as a leaf unless it is a folder.
				foreach (TreeNode _tn in myNode.Nodes)
					ModifiedDeleteIteration(_tn, myList);
			}
			else
			{
				//如果不包含在list裡面加進Remove list
				if (!myList.Contains(str))
				{
					// Collected instead of removed, because the caller is still enumerating this
					// node's parent.
					removeNodeList.Add(myNode);
				}
				else
				{
					//真有table
					additionNodeNameList.Remove(str);
				}

			}
		}
		#endregion
	}
}
