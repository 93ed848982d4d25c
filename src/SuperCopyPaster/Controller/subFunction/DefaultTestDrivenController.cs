/*
 * Produces C# source text: a sample DataTable setup, a sample method pair that builds a TreeNode
 * hierarchy, and an if-statement that throws when a named value is null. All three methods are
 * static and return plain strings, and none uses the inherited helpers or any instance state. Each
 * generated line is appended with AppendFormat, where {0} is Environment.NewLine and doubled
 * braces stand for literal braces in the output.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SuperCopyPaster.Controller.subFunction
{
	class DefaultTestDrivenController : BasicFunction
	{
		public DefaultTestDrivenController()
		{
		}
		public static string getDemoDataTable()
		{
			// Capacity is only a starting size; the builder grows if the text is longer.
			StringBuilder sbuilder = new StringBuilder(521);
			// The first generated line has no leading indent while the following lines start with
			// twelve spaces, and the snippet ends at the closing brace with no newline.
			sbuilder.AppendFormat("DataTable mytable = new DataTable();{0}",Environment.NewLine);
			sbuilder.AppendFormat("            DataColumn[] pkColumns = new DataColumn[1];{0}",Environment.NewLine);
			// The generated code makes this first column the primary key, so the loop's values
			// "ID0" to "ID9" must stay distinct; a repeated key would make Rows.Add throw when the
			// generated code runs.
			sbuilder.AppendFormat("            pkColumns[0] = new DataColumn(\"编号\");{0}",Environment.NewLine);
			sbuilder.AppendFormat("            mytable.Columns.Add(pkColumns[0]);{0}",Environment.NewLine);
			sbuilder.AppendFormat("            mytable.Columns.Add(\"姓名\");{0}",Environment.NewLine);
			sbuilder.AppendFormat("            mytable.PrimaryKey = pkColumns;{0}",Environment.NewLine);
			sbuilder.AppendFormat("            for (int i = 0; i < 10; i++){0}",Environment.NewLine);
			sbuilder.AppendFormat("            {{{0}",Environment.NewLine);
			sbuilder.AppendFormat("                DataRow _row = mytable.NewRow();{0}",Environment.NewLine);
			sbuilder.AppendFormat("                _row[\"编号\"] = \"ID\" + i;{0}",Environment.NewLine);
			sbuilder.AppendFormat("                _row[\"姓名\"] = \"NAME\" + i;{0}",Environment.NewLine);
			sbuilder.AppendFormat("                mytable.Rows.Add(_row);{0}",Environment.NewLine);
			// Still passed through AppendFormat even with no arguments, so "}}" is emitted as a
			// single "}".
			sbuilder.AppendFormat("            }}");

			return sbuilder.ToString();
			
		}
		public static string getDemoTreeView()
		{
			StringBuilder sbuilder = new StringBuilder(1692);

		// In the generated tree, subfolder1 sits under folder, sub2 and sub3 under subfolder1, and
		// sub4 and sub5 under sub2; these folder nodes use image index 1, while the root keeps the
		// default.
		sbuilder.AppendFormat("        public TreeNode intiTreeNode(){0}",Environment.NewLine);
		sbuilder.AppendFormat("        {{{0}",Environment.NewLine);
		sbuilder.AppendFormat("            TreeNode localTreeNode = new TreeNode();{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localTreeNode.Text = \"folder\";{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		sbuilder.AppendFormat("            TreeNode localchild1 = new TreeNode();{0}",Environment.NewLine);
		// No {0} here, so this append and the next form one generated line.
		sbuilder.AppendFormat("            localchild1.Text = \"subfolder1\"; localchild1.ImageIndex = 1; ");
		sbuilder.AppendFormat("localchild1.SelectedImageIndex = 1;{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localTreeNode.Nodes.Add(localchild1);{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		sbuilder.AppendFormat("            TreeNode localchild2 = new TreeNode();{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild2.Text = \"sub2\"; localchild2.ImageIndex = 1; localchild2.SelectedImageIndex = 1;{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild1.Nodes.Add(localchild2);{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		sbuilder.AppendFormat("            TreeNode localchild3 = new TreeNode();{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild3.Text = \"sub3\"; localchild3.ImageIndex = 1; localchild3.SelectedImageIndex = 1;{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild1.Nodes.Add(localchild3);{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		sbuilder.AppendFormat("            TreeNode localchild4 = new TreeNode();{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild4.Text = \"sub4\"; localchild4.ImageIndex = 1; localchild4.SelectedImageIndex = 1;{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild2.Nodes.Add(localchild4);{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		sbuilder.AppendFormat("            TreeNode localchild5 = new TreeNode();{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild5.Text = \"sub5\"; localchild5.ImageIndex = 1; localchild5.SelectedImageIndex = 1;{0}",Environment.NewLine);
		sbuilder.AppendFormat("            localchild2.Nodes.Add(localchild5);{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);
		// The leaf folders sub4, sub5 and sub3 each get ten children, "files0" to "files9", with
		// image index 2, from the addFiles method generated below.
		sbuilder.AppendFormat("            addFiles(localchild4);{0}",Environment.NewLine);
		sbuilder.AppendFormat("            addFiles(localchild5);{0}",Environment.NewLine);
		sbuilder.AppendFormat("            addFiles(localchild3);{0}",Environment.NewLine);
		sbuilder.AppendFormat("{0}",Environment.NewLine);		
		sbuilder.AppendFormat("            return localTreeNode;{0}",Environment.NewLine);
		sbuilder.AppendFormat("        }}{0}",Environment.NewLine);
		sbuilder.AppendFormat("        private void addFiles(TreeNode parent){0}",Environment.NewLine);
		sbuilder.AppendFormat("        {{{0}",Environment.NewLine);
		sbuilder.AppendFormat("            for (int i = 0; i < 10; i++){0}",Environment.NewLine);
		sbuilder.AppendFormat("            {{{0}",Environment.NewLine);
		sbuilder.AppendFormat("                TreeNode files = new TreeNode();{0}",Environment.NewLine);
		sbuilder.AppendFormat("                files.Text = \"files\" + i.ToString(); files.ImageIndex = 2; ");
		sbuilder.AppendFormat("files.SelectedImageIndex = 2;{0}",Environment.NewLine);
		sbuilder.AppendFormat("                parent.Nodes.Add(files);{0}",Environment.NewLine);
		sbuilder.AppendFormat("            }}{0}",Environment.NewLine);
		sbuilder.AppendFormat("        }}");

			return sbuilder.ToString();
			
		}
		public static string getParaChecking(string input)
		{
			StringBuilder output = new StringBuilder();
			// input is inserted verbatim as the tested expression; "name" gives "if (name== null
			// )" followed by a bare "\n" rather than Environment.NewLine.
			output.Append("if ("+input+ "== null )\n");
			// No braces are generated, so the throw is the single statement governed by the if.
			output.Append("throw new Exception(\"Missing input parameter!\");");
			return output.ToString();
		}

	}
}
