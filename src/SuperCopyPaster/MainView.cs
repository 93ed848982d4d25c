/*
 * Hosts the controller's system and user tree roots, a bar of toggle buttons built from its
 * shortcut list, and a menu whose handlers each run inside Try, so an exception becomes a message
 * box. Edits follow one order: change the controller's model, adjust the tree nodes, call
 * SaveModel, then RefreshView rebuilds the bar and the title. The controller's State is the shared
 * selection: tree clicks and bar buttons write it through SetState, and the hotkey path reads it.
 * The hotkey is registered once the handle exists and released on close; each WM_HOTKEY copies the
 * selection, transforms it through ProcessHotKey and pastes the result.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SuperCopyPaster.Controller;
using SuperCopyPaster.Models;
using Zenbenex.Forms;

namespace SuperCopyPaster
{
    /// <summary>
    /// Main window: the system and user trees, the shortcut bar, the menu, and the global hotkey
    /// that copies, transforms and pastes the selected text.
    /// </summary>
    public class MainView : Form
    {
        /// <summary>
        /// The message Windows sends to the window a hotkey was registered with.
        /// </summary>
        private const int WM_HOTKEY = 0x0312;
        /// <summary>
        /// Registration and release must pass the same id with the same handle.
        /// </summary>
        private const int HOTKEY_ID = 1;

        private MenuStrip menuStrip1;
        private FlowLayoutPanel flowLayoutPanel_PatternName;
        private Label label1;
        private TextBox txBx_PatternName;
        private ToolStripMenuItem toolStripMenuItem_New;
        private ToolStripMenuItem toolStripMenuItem_Change;
        private ToolStripMenuItem toolStripMenuItem_Delete;
        private ToolStripMenuItem toolStripMenuItem_ShortCut;
        private ToolStripMenuItem toolStripMenuItem_Import;
        private ToolStripMenuItem toolStripMenuItem_Export;
        private ToolStripMenuItem toolStripMenuItem_Config;
        private ToolStripMenuItem toolStripMenuItem_Reset;
        private FlowLayoutPanel flowLayoutPanel_ShortCut;
        private TreeView treeView_System;
        private TreeView treeView_User;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, since it creates the tree views that receive the
        /// roots.
        /// </summary>
        public MainView()
        {
            InitializeComponent();
            // The controller's own roots, so that what the window changes is what SaveModel writes.
            this.treeView_System.Nodes.Add(SuperPasteController.Instance.SystemTreeNode);
            this.treeView_User.Nodes.Add(SuperPasteController.Instance.UserTreeNode);
            this.RefreshView();
        }

        /// <summary>
        /// Rebuilds the bar from scratch on each call, one StatusButton per name in
        /// ShortCutFunctionList, then marks the current State. For example, a list of GetSetPattern
        /// and SingletonPattern with State GetSetPattern gives two buttons, the first selected.
        /// </summary>
        private void RefreshView()
        {
            this.treeView_System.ExpandAll();
            this.treeView_User.ExpandAll();
            // Without clearing, each refresh would append another copy of every button.
            this.flowLayoutPanel_ShortCut.Controls.Clear();
            foreach (string name in SuperPasteController.Instance.ShortCutFunctionList)
            {
                StatusButton button = new StatusButton();
                button.AutoSize = true;
                button.Text = name;
                // StatusButton toggles before it raises MouseClick.
                button.MouseClick += new MouseEventHandler(this.ShortCutButton_MouseClick);
                this.flowLayoutPanel_ShortCut.Controls.Add(button);
            }
            // Must follow the loop, because SetState sets Selected on the buttons that now exist.
            this.SetState(SuperPasteController.Instance.State);
        }

        /// <summary>
        /// Selects only the button whose text equals the state exactly; null shows as no function
        /// and deselects every button.
        /// </summary>
        private void SetState(string state)
        {
            SuperPasteController.Instance.State = state;
            this.Text = "SuperCopyPaster - " + (state == null ? "no function" : state);
            // The cast holds because RefreshView adds only StatusButtons here; any other control
            // type in this panel would throw InvalidCastException.
            foreach (StatusButton button in this.flowLayoutPanel_ShortCut.Controls)
                button.Selected = (button.Text == state);
        }

        /// <summary>
        /// Shows what the controller throws, as PatternConfigView does.
        /// </summary>
        private void Try(MethodInvoker action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // Only the message is shown; steps the action finished before the throw stay done.
                MessageBox.Show(ex.Message);
            }
            // Under Mono a modal dialog that disposes itself, as this program's dialogs do, leaves
            // this window disabled.
            this.Enabled = true;
        }

        /// <summary>
        /// The bar is full once the count reaches ShortCutLength: with the default 5, five
        /// shortcuts make this show a message and return true.
        /// </summary>
        private bool IsShortCutMenuFull()
        {
            if (SuperPasteController.Instance.getShortCutFunctionCount < ConfigModel.Instance.ShortCutLength)
                return false;
            MessageBox.Show("The shortcut menu is full!");
            return true;
        }

        /// <summary>
        /// An empty name and a taken one each get their own message and false. PatternTests shows
        /// the controller compares names ignoring case and counts system function names as taken.
        /// </summary>
        private bool IsNameFree(string name)
        {
            if (name == "")
                MessageBox.Show("Please enter a pattern name!");
            else if (!SuperPasteController.Instance.PatternNameValidate(name))
                MessageBox.Show("Pattern name exists!");
            else
                return true;
            return false;
        }

        /// <summary>
        /// Only a node with ImageIndex 2 counts as a pattern; a folder or no selection gets a
        /// message and null, which every caller treats as a cancel.
        /// </summary>
        private TreeNode getPickedUserLeaf()
        {
            TreeNode node = this.treeView_User.SelectedNode;
            if (node != null && node.ImageIndex == 2)
                return node;
            MessageBox.Show("Please pick a pattern in the user tree!");
            return null;
        }

        /// <summary>
        /// Folders fall through, so clicking one keeps the current function.
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.ImageIndex == 2)
                this.SetState(e.Node.Text);
        }

        /// <summary>
        /// AfterSelect does not fire for the node a tree already selects, so a click picks too.
        /// </summary>
        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.ImageIndex == 2)
                this.SetState(e.Node.Text);
        }

        /// <summary>
        /// Selected has already flipped, so a button now on picks its name and one turned off
        /// clears State to null.
        /// </summary>
        private void ShortCutButton_MouseClick(object sender, MouseEventArgs e)
        {
            StatusButton button = (StatusButton)sender;
            this.SetState(button.Selected ? button.Text : null);
        }

        /// <summary>
        /// A null model means the dialog was cancelled. A pattern asked for as a shortcut while the
        /// bar is full is still created, only without the shortcut.
        /// </summary>
        private void New_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                SuperPasteController controller = SuperPasteController.Instance;
                string name = this.txBx_PatternName.Text.Trim();
                if (!this.IsNameFree(name))
                    return;
                PatternModel model = PatternConfigView.ShowMeForCreate(name);
                if (model == null)
                    return;
                if (model.IsShortCut && this.IsShortCutMenuFull())
                    model.IsShortCut = false;
                controller.AddPattern(model);
                // The leaf goes under the first user folder, so the user root needs at least one
                // folder or Nodes[0] throws and Try reports it.
                controller.UserTreeNode.Nodes[0].Nodes.Add(controller.getLeafNode(model.PatternName));
                controller.SaveModel();
                // Cleared only on success, so a refused or cancelled name stays for editing.
                this.txBx_PatternName.Text = "";
                this.RefreshView();
            });
        }

        private void Change_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                SuperPasteController controller = SuperPasteController.Instance;
                TreeNode leaf = this.getPickedUserLeaf();
                if (leaf == null)
                    return;
                PatternModel old = controller.getPatternModel(leaf.Text);
                PatternModel model = PatternConfigView.ShowMeForChange(old);
                if (model == null)
                    return;
                // Names compare ignoring case, so a change of case alone, such as greet to Greet,
                // skips IsNameFree, which would find the old name and refuse it.
                if (model.PatternName.ToUpper() != old.PatternName.ToUpper() && !this.IsNameFree(model.PatternName))
                    return;
                // Only a shortcut newly asked for is checked against the limit; one the pattern
                // already had keeps its slot.
                if (model.IsShortCut && !old.IsShortCut && this.IsShortCutMenuFull())
                    model.IsShortCut = false;
                // Deleting first matters: adding under the same name while the old model exists is
                // refused as a duplicate.
                controller.DeletePattern(old.PatternName);
                controller.AddPattern(model);
                leaf.Text = model.PatternName;
                // Keeps the current function following the renamed pattern.
                if (controller.State != null && controller.State.ToUpper() == old.PatternName.ToUpper())
                    controller.State = model.PatternName;
                controller.SaveModel();
                this.RefreshView();
            });
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                SuperPasteController controller = SuperPasteController.Instance;
                TreeNode leaf = this.getPickedUserLeaf();
                if (leaf == null)
                    return;
                controller.DeletePattern(leaf.Text);
                leaf.Remove();
                // The removed node still holds its text, so this comparison works after Remove.
                if (controller.State != null && controller.State.ToUpper() == leaf.Text.ToUpper())
                    controller.State = null;
                controller.SaveModel();
                this.RefreshView();
            });
        }

        private void ShortCut_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                SuperPasteController controller = SuperPasteController.Instance;
                if (controller.State == null)
                {
                    MessageBox.Show("Please pick a function!");
                    return;
                }
                // Toggles the shortcut of the current function, refusing to add one when the bar
                // is full.
                if (controller.IsShortCut(controller.State))
                    controller.RemoveShortCut(controller.State);
                else if (this.IsShortCutMenuFull())
                    return;
                else
                    controller.SetShortCut(controller.State);
                // SetShortCut and RemoveShortCut only flag the model; the list the bar is built
                // from changes only after this rebuild.
                controller.InitShortCutList();
                controller.SaveModel();
                this.RefreshView();
            });
        }

        private void Import_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                // Saves and refreshes only when a file is chosen and Import returns true; a file
                // it refuses throws and Try shows why.
                if (this.openFileDialog1.ShowDialog() == DialogResult.OK && SuperPasteController.Instance.Import(this.openFileDialog1.FileName))
                {
                    SuperPasteController.Instance.SaveModel();
                    this.RefreshView();
                }
            });
        }

        private void Export_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                    SuperPasteController.Instance.Export(this.saveFileDialog1.FileName);
            });
        }

        private void Config_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                if (ConfigView.ShowMe())
                    SuperPasteController.Instance.SaveConfig();
            });
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            this.Try(delegate
            {
                SuperPasteController.Instance.ResetAll();
                this.RefreshView();
            });
        }

        /// <summary>
        /// Registers after base.OnHandleCreated so Handle is valid. The bits follow Windows'
        /// MOD_ALT 1, MOD_CONTROL 2 and MOD_SHIFT 4: the default Ctrl+Q gives modifiers 2 and key
        /// 81.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            HotKeyModel key = HotKeyModel.Instance;
            uint modifiers = (key.IsAlt ? 1u : 0u) | (key.IsControl ? 2u : 0u) | (key.IsShift ? 4u : 0u);
            NativeMethods.RegisterHotKey(this.Handle, HOTKEY_ID, modifiers, key.HotChar);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Released while the handle still exists, before the base class finishes closing.
            NativeMethods.UnregisterHotKey(this.Handle, HOTKEY_ID);
            base.OnFormClosed(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY)
                this.Try(this.PasteTransformed);
            base.WndProc(ref m);
        }

        private void PasteTransformed()
        {
            SendKeys.SendWait("^c");
            // Gives the copy time to reach the clipboard.
            Thread.Sleep(ConfigModel.Instance.SleepTime * 100);
            string result = SuperPasteController.Instance.ProcessHotKey(Clipboard.GetText());
            if (String.IsNullOrEmpty(result))
                return;
            Clipboard.SetText(result);
            SendKeys.SendWait("^v");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last control added to the first: menuStrip1, added last, takes the
        /// top, the two panels stack below it, treeView_System takes the left, and treeView_User,
        /// added first, fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.toolStripMenuItem_New = new ToolStripMenuItem();
            this.toolStripMenuItem_Change = new ToolStripMenuItem();
            this.toolStripMenuItem_Delete = new ToolStripMenuItem();
            this.toolStripMenuItem_ShortCut = new ToolStripMenuItem();
            this.toolStripMenuItem_Import = new ToolStripMenuItem();
            this.toolStripMenuItem_Export = new ToolStripMenuItem();
            this.toolStripMenuItem_Config = new ToolStripMenuItem();
            this.toolStripMenuItem_Reset = new ToolStripMenuItem();
            this.flowLayoutPanel_PatternName = new FlowLayoutPanel();
            this.label1 = new Label();
            this.txBx_PatternName = new TextBox();
            this.flowLayoutPanel_ShortCut = new FlowLayoutPanel();
            this.treeView_System = new TreeView();
            this.treeView_User = new TreeView();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem_New,
            this.toolStripMenuItem_Change,
            this.toolStripMenuItem_Delete,
            this.toolStripMenuItem_ShortCut,
            this.toolStripMenuItem_Import,
            this.toolStripMenuItem_Export,
            this.toolStripMenuItem_Config,
            this.toolStripMenuItem_Reset});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(624, 27);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItem_New
            // 
            this.toolStripMenuItem_New.Name = "toolStripMenuItem_New";
            this.toolStripMenuItem_New.Text = "New";
            this.toolStripMenuItem_New.Click += new EventHandler(this.New_Click);
            // 
            // toolStripMenuItem_Change
            // 
            this.toolStripMenuItem_Change.Name = "toolStripMenuItem_Change";
            this.toolStripMenuItem_Change.Text = "Change";
            this.toolStripMenuItem_Change.Click += new EventHandler(this.Change_Click);
            // 
            // toolStripMenuItem_Delete
            // 
            this.toolStripMenuItem_Delete.Name = "toolStripMenuItem_Delete";
            this.toolStripMenuItem_Delete.Text = "Delete";
            this.toolStripMenuItem_Delete.Click += new EventHandler(this.Delete_Click);
            // 
            // toolStripMenuItem_ShortCut
            // 
            this.toolStripMenuItem_ShortCut.Name = "toolStripMenuItem_ShortCut";
            this.toolStripMenuItem_ShortCut.Text = "ShortCut";
            this.toolStripMenuItem_ShortCut.Click += new EventHandler(this.ShortCut_Click);
            // 
            // toolStripMenuItem_Import
            // 
            this.toolStripMenuItem_Import.Name = "toolStripMenuItem_Import";
            this.toolStripMenuItem_Import.Text = "Import...";
            this.toolStripMenuItem_Import.Click += new EventHandler(this.Import_Click);
            // 
            // toolStripMenuItem_Export
            // 
            this.toolStripMenuItem_Export.Name = "toolStripMenuItem_Export";
            this.toolStripMenuItem_Export.Text = "Export...";
            this.toolStripMenuItem_Export.Click += new EventHandler(this.Export_Click);
            // 
            // toolStripMenuItem_Config
            // 
            this.toolStripMenuItem_Config.Name = "toolStripMenuItem_Config";
            this.toolStripMenuItem_Config.Text = "Config...";
            this.toolStripMenuItem_Config.Click += new EventHandler(this.Config_Click);
            // 
            // toolStripMenuItem_Reset
            // 
            this.toolStripMenuItem_Reset.Name = "toolStripMenuItem_Reset";
            this.toolStripMenuItem_Reset.Text = "Reset";
            this.toolStripMenuItem_Reset.Click += new EventHandler(this.Reset_Click);
            // 
            // flowLayoutPanel_PatternName
            // 
            this.flowLayoutPanel_PatternName.Controls.Add(this.label1);
            this.flowLayoutPanel_PatternName.Controls.Add(this.txBx_PatternName);
            this.flowLayoutPanel_PatternName.Dock = DockStyle.Top;
            this.flowLayoutPanel_PatternName.Location = new System.Drawing.Point(0, 27);
            this.flowLayoutPanel_PatternName.Name = "flowLayoutPanel_PatternName";
            this.flowLayoutPanel_PatternName.Size = new System.Drawing.Size(624, 28);
            this.flowLayoutPanel_PatternName.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Margin = new Padding(3, 7, 3, 0);
            this.label1.Name = "label1";
            this.label1.Text = "New pattern name:";
            // 
            // txBx_PatternName
            // 
            this.txBx_PatternName.Name = "txBx_PatternName";
            this.txBx_PatternName.Size = new System.Drawing.Size(200, 21);
            this.txBx_PatternName.TabIndex = 0;
            // 
            // flowLayoutPanel_ShortCut
            // 
            this.flowLayoutPanel_ShortCut.Dock = DockStyle.Top;
            this.flowLayoutPanel_ShortCut.Location = new System.Drawing.Point(0, 55);
            this.flowLayoutPanel_ShortCut.Name = "flowLayoutPanel_ShortCut";
            this.flowLayoutPanel_ShortCut.Size = new System.Drawing.Size(624, 33);
            this.flowLayoutPanel_ShortCut.TabIndex = 1;
            // 
            // treeView_System
            // 
            this.treeView_System.Dock = DockStyle.Left;
            this.treeView_System.HideSelection = false;
            this.treeView_System.Location = new System.Drawing.Point(0, 88);
            this.treeView_System.Name = "treeView_System";
            this.treeView_System.Size = new System.Drawing.Size(200, 293);
            this.treeView_System.TabIndex = 2;
            this.treeView_System.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.treeView_System.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseClick);
            // 
            // treeView_User
            // 
            this.treeView_User.Dock = DockStyle.Fill;
            this.treeView_User.HideSelection = false;
            this.treeView_User.Location = new System.Drawing.Point(200, 88);
            this.treeView_User.Name = "treeView_User";
            this.treeView_User.Size = new System.Drawing.Size(424, 293);
            this.treeView_User.TabIndex = 3;
            this.treeView_User.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.treeView_User.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "XML files|*.xml|All files|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "XML files|*.xml";
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 381);
            this.Controls.Add(this.treeView_User);
            this.Controls.Add(this.treeView_System);
            this.Controls.Add(this.flowLayoutPanel_ShortCut);
            this.Controls.Add(this.flowLayoutPanel_PatternName);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SuperCopyPaster";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
