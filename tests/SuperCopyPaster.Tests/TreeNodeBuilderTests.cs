/*
 * Exercises TreeNodeBuilder on WinForms TreeNode trees where Name "Folder" marks a folder and
 * other nodes count as tables. Each test builds a small tree, runs one builder method and compares
 * the result through the Shape string. The last test checks the guard text from
 * DefaultTestDrivenController.getParaChecking.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;
using Zenbenex.Datas;
using SuperCopyPaster.Controller.subFunction;

namespace SuperCopyPaster.Tests
{
    public class TreeNodeBuilderTests
    {
        /// <summary>
        /// Table leaves built with plain new TreeNode(text) keep an empty Name, which is what sets
        /// them apart from folders.
        /// </summary>
        private static TreeNode Folder(string text, params TreeNode[] children)
        {
            return new TreeNode(text, children) { Name = "Folder" };
        }

        /// <summary>
        /// Renders a tree as "text(child,child)" recursively, with NextNode null marking the last
        /// child so no trailing comma is added. For example, db holding sales holding ORDERS gives
        /// "db(sales(ORDERS))".
        /// </summary>
        private static string Shape(TreeNode node)
        {
            string shape = node.Text;
            if (node.Nodes.Count > 0)
            {
                shape += "(";
                foreach (TreeNode child in node.Nodes)
                    shape += Shape(child) + (child.NextNode == null ? "" : ",");
                shape += ")";
            }
            return shape;
        }

        [Fact]
        public void ORCloneCopiesMissingBranchesAndMergesExistingOnes()
        {
            TreeNode mine = Folder("db", Folder("sales", new TreeNode("ORDERS")));
            TreeNode theirs = Folder("db", Folder("SALES", new TreeNode("orders"), new TreeNode("CUSTOMERS")), Folder("hr", new TreeNode("STAFF")));
            TreeNodeBuilder builder = new TreeNodeBuilder();

            // Names match ignoring case: "SALES" merges into "sales" and "orders" into "ORDERS".
            // CUSTOMERS and the whole hr branch are added.
            builder.ORClone(mine, theirs);
            Assert.Equal("db(sales(ORDERS,CUSTOMERS),hr(STAFF))", Shape(mine));
            // The added branch is a copy, not the node taken out of theirs.
            Assert.NotSame(theirs.Nodes[1], mine.Nodes[1]);

            // A target below a root rebuilds its path in mine before its children are merged.
            TreeNode other = Folder("db", Folder("finance", new TreeNode("LEDGER")));
            // Here the argument is finance, which sits below db in other. Finance ends up under
            // mine's db, beside the existing branches.
            builder.ORClone(mine, other.Nodes[0]);
            Assert.Equal("db(sales(ORDERS,CUSTOMERS),hr(STAFF),finance(LEDGER))", Shape(mine));

            // A null target raises a plain Exception.
            Assert.Throws<Exception>(() => builder.ORClone(mine, null));
        }

        [Fact]
        public void RemoveEmptyFolderPrunesFoldersWithoutTables()
        {
            TreeNode root = Folder("db", Folder("empty"), Folder("nested", Folder("inner")), Folder("sales", Folder("none"), new TreeNode("ORDERS")));
            // Every folder with no table at any depth goes: "empty", "nested" with "inner", and
            // "none" inside sales. Sales stays because it holds ORDERS.
            new TreeNodeBuilder().RemoveEmptyFolder(root);
            Assert.Equal("db(sales(ORDERS))", Shape(root));
        }

        [Fact]
        public void CreateNodeKeepsFoldersAndOnlyTheTablesInTheHashtable()
        {
            TreeNode source = Folder("db", Folder("sales", new TreeNode("orders"), new TreeNode("junk")), Folder("hr"), new TreeNode("Users"));
            TreeNode copy = new TreeNode("copy", new[] { new TreeNode("stale") });
            Hashtable keep = new Hashtable();
            keep.Add("ORDERS", null);
            keep.Add("USERS", null);

            // The stale child is cleared and folders are copied even when empty, as hr shows.
            // Tables are kept when their upper-cased text is a key, so orders matches ORDERS and
            // Users matches USERS, while junk is dropped.
            Assert.True(new TreeNodeBuilder().CreateNode(source, copy, keep));
            Assert.Equal("copy(sales(orders),hr,Users)", Shape(copy));
            // When no table survives, the result is false and copy is left with no children.
            Assert.False(new TreeNodeBuilder().CreateNode(Folder("db", new TreeNode("junk")), copy, keep));
            Assert.Empty(copy.Nodes);
        }

        [Fact]
        public void CreateNodeFromARuleAddsOneTableLeafPerKey()
        {
            TreeNode copy = new TreeNode("copy", new[] { new TreeNode("stale") });
            Hashtable rule = new Hashtable();
            rule.Add("ORDERS", 1);
            // Existing children are replaced. Each key becomes a "Table" leaf with ImageIndex 2,
            // and the value 1 shows up nowhere in the result.
            new TreeNodeBuilder().CreateNode(copy, rule);

            Assert.Single(copy.Nodes);
            TreeNode table = copy.Nodes[0];
            Assert.Equal("ORDERS", table.Text);
            Assert.Equal("Table", table.Name);
            Assert.Equal(2, table.ImageIndex);
        }

        [Fact]
        public void NodeModifiedMakesTheTablesMatchTheList()
        {
            // The list holds upper-case names, as the hashtable keys do.
            TreeNode root = Folder("db", Folder("sales", new TreeNode("Keep"), new TreeNode("drop")), Folder("hr", new TreeNode("gone")));
            // Tables missing from the list (drop, gone) are removed, and hr, left empty,
            // disappears. "Keep" matches "KEEP", and "NEW" is added as a table directly under the
            // root.
            new TreeNodeBuilder().NodeModified(root, new ArrayList { "KEEP", "NEW" });

            Assert.Equal("db(sales(Keep),NEW)", Shape(root));
            Assert.Equal("Table", root.Nodes[1].Name);
        }

        [Fact]
        public void ParaCheckingGuardsTheNamedParameter()
        {
            // The expected guard separates its two lines with "\n" alone.
            Assert.Equal("if (input== null )\nthrow new Exception(\"Missing input parameter!\");", DefaultTestDrivenController.getParaChecking("input"));
        }
    }
}
