/*
 * Shows a modal dialog for creating or editing one PatternModel. ShowMeForCreate and
 * ShowMeForChange build the form, fill the model field and the controls, block in ShowDialog, and
 * return the model only when isSubmit is set. Submit_Click checks the content, copies the controls
 * into the model and disposes the form. Cancel_Click clears the model and disposes the form, which
 * also ends ShowDialog.
 */
using SuperCopyPaster.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SuperCopyPaster.Controller;
using System.IO;

namespace SuperCopyPaster
{
    /// <summary>
    /// 配置方案的View
    /// </summary>
    public class PatternConfigView : Form
    {
        private ToolTip toolTip1;
        private Button Submit;
        private Button Cancel;
        private RadioButton radioButton_One2One;
        private Label label1;
        private TextBox txBx_PatternName;
        private Label label2;
        private RadioButton radioButton_One2All;
        private RadioButton radioButton_None;
        private TextBox txBx_Content;
        private Label label3;
        private CheckBox checkBox_ShortCut;
        private OpenFileDialog openFileDialog1;
        private RadioButton radioButton_All2One;
        /// <summary>
        /// Holds the edited copy that the ShowMe methods return. Unless Submit closed the form they
        /// return null, so callers read null as "nothing changed".
        /// </summary>
        PatternModel model=null;//储存更改后的模型，是本View的返回值。
        /// <summary>
        /// Set only by Submit_Click after the content check passes. The ShowMe methods test it
        /// after ShowDialog returns.
        /// </summary>
        bool isSubmit = false;
        private IContainer components = null;

        /// <summary>
        /// 初始化
        /// </summary>
        public PatternConfigView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 为配置方案做准备，模型数据为原定义
        /// </summary>
        /// <param name="name"></param>
        public static PatternModel ShowMeForCreate(String name)
        {
            PatternConfigView configView = new PatternConfigView();
            configView.Text = "Create Pattern Windows";
            String fileContent = "";
            // Yes reads the template from a chosen file, No starts with empty content, and Cancel
            // returns null without showing the form.
            DialogResult dialogResult = MessageBox.Show("Do you want to import the content of the pattern from file?", "Warring", MessageBoxButtons.YesNoCancel);
            switch (dialogResult)
            {
                case DialogResult.Yes:
                    configView.openFileDialog1.RestoreDirectory=true;
                    // Any failure while choosing or reading the file is shown in a message box and
                    // ends the call with null.
                    try
                    {
                        DialogResult dr = configView.openFileDialog1.ShowDialog();
                        // Closing the file dialog without OK, or getting an empty file name, also
                        // returns null.
                        if (dr == DialogResult.OK)
                        {
                            String filename = configView.openFileDialog1.FileName;
                            if (filename != "")
                            {
                                // The whole file becomes the template text. StreamReader decodes
                                // it as UTF-8 unless a byte order mark says otherwise.
                                using (StreamReader sr = new StreamReader(filename))
                                    fileContent = sr.ReadToEnd();
                            }
                            else
                                return null;
                        }
                        else
                            return null;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return null;
                    }
                    break;
                case DialogResult.No:
                    break;
                case DialogResult.Cancel:
                    return null;
            }
            configView.txBx_PatternName.Text = name;
            configView.txBx_Content.Text = fileContent;
            // On create, the name comes from the caller and cannot be edited.
            configView.txBx_PatternName.ReadOnly = true;
            // Only the name is set now; Submit_Click fills in the rest.
            configView.model = new PatternModel();
            configView.model.PatternName = name;
            // This blocks until the form closes. Only Submit's model comes back; any other close
            // returns null.
            configView.ShowDialog();
            return configView.isSubmit ? configView.model : null;
        }

        /// <summary>
        /// change已有的PatternModel，根据输入，return一个新的PatternModel
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static PatternModel ShowMeForChange(PatternModel model)
        {
            PatternConfigView configView = new PatternConfigView();
            configView.Text = "Change Pattern Windows";
            // The edit goes into a new model, so the caller's object stays unchanged if the user
            // cancels. IsSystemFunction is not copied, and Submit_Click sets it to false.
            configView.model = new PatternModel();
            // The name is editable here, so the returned model may carry a different name from the
            // one passed in.
            configView.txBx_PatternName.ReadOnly = false;
            configView.model.PatternName = model.PatternName;
            configView.model.Pattern = model.Pattern;
            configView.model.IsShortCut = model.IsShortCut;
            configView.model.PatternType = model.PatternType;
            configView.SetView(model);
            configView.ShowDialog();
            return configView.isSubmit ? configView.model : null;
        }

        /// <summary>
        /// 设定View中控件内容
        /// </summary>
        /// <param name="model"></param>
        private void SetView(PatternModel model)
        {
            this.txBx_PatternName.Text = model.PatternName;
            this.txBx_Content.Text = model.Pattern;
            this.checkBox_ShortCut.Checked = model.IsShortCut;
            // A PatternType with no case here leaves the designer default, None, checked.
            switch (model.PatternType)
            {
                case PatternType.None:
                    radioButton_None.Checked = true;
                    break;
                case PatternType.OneToAll:
                    radioButton_One2All.Checked = true;
                    break;
                case PatternType.OneToOne:
                    radioButton_One2One.Checked = true;
                    break;
                case PatternType.AllToOne:
                    radioButton_All2One.Checked = true;
                    break;
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            model = null;
            // Disposing closes the modal dialog, so ShowDialog returns with isSubmit still false.
            this.Dispose();
        }

        private void Submit_Click(object sender, EventArgs e)
        {
            // Content made only of spaces and line breaks is refused and the form stays open. Tabs
            // count as content.
            if (RegexCenter.EnterBlankRegex.Replace(this.txBx_Content.Text, "") == "")
            {
                MessageBox.Show("Pattern content cannot be empty!");
            }
            else
            {
                model.PatternName = this.txBx_PatternName.Text;
                model.Pattern = this.txBx_Content.Text;
                model.IsSystemFunction = false;
                model.IsShortCut = this.checkBox_ShortCut.Checked;
                // If no radio button is checked, the type falls back to None.
                if (this.radioButton_None.Checked)
                    model.PatternType = PatternType.None;
                else if (this.radioButton_One2One.Checked)
                    model.PatternType = PatternType.OneToOne;
                else if (this.radioButton_One2All.Checked)
                    model.PatternType = PatternType.OneToAll;
                else if (this.radioButton_All2One.Checked)
                    model.PatternType = PatternType.AllToOne;
                else
                    model.PatternType = PatternType.None;
                // The flag is set before disposing, because ShowDialog returns as soon as the form
                // is disposed and the caller reads the flag then.
                this.isSubmit = true;
                this.Dispose();
            }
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
        /// Designer layout. ControlBox is false, so the title bar has no close button, and TopMost
        /// keeps the dialog above other windows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.Submit = new Button();
            this.Cancel = new Button();
            this.radioButton_One2One = new RadioButton();
            this.label1 = new Label();
            this.txBx_PatternName = new TextBox();
            this.label2 = new Label();
            this.radioButton_One2All = new RadioButton();
            this.radioButton_None = new RadioButton();
            this.txBx_Content = new TextBox();
            this.label3 = new Label();
            this.checkBox_ShortCut = new CheckBox();
            this.openFileDialog1 = new OpenFileDialog();
            this.radioButton_All2One = new RadioButton();
            this.SuspendLayout();
            // 
            // Submit
            // 
            this.Submit.FlatStyle = FlatStyle.Popup;
            this.Submit.Location = new Point(86, 345);
            this.Submit.Name = "Submit";
            this.Submit.Size = new Size(75, 23);
            this.Submit.TabIndex = 4;
            this.Submit.Text = "确认";
            this.Submit.UseVisualStyleBackColor = true;
            this.Submit.Click += new EventHandler(this.Submit_Click);
            // 
            // Cancel
            // 
            this.Cancel.FlatStyle = FlatStyle.Popup;
            this.Cancel.Location = new Point(216, 345);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 5;
            this.Cancel.Text = "取消";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // radioButton_One2One
            // 
            this.radioButton_One2One.AutoSize = true;
            this.radioButton_One2One.Location = new Point(62, 42);
            this.radioButton_One2One.Name = "radioButton_One2One";
            this.radioButton_One2One.Size = new Size(59, 16);
            this.radioButton_One2One.TabIndex = 6;
            this.radioButton_One2One.Text = "一对一";
            this.radioButton_One2One.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "模板名:";
            // 
            // txBx_PatternName
            // 
            this.txBx_PatternName.Location = new Point(102, 12);
            this.txBx_PatternName.Name = "txBx_PatternName";
            this.txBx_PatternName.Size = new Size(257, 21);
            this.txBx_PatternName.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(35, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "模式:";
            // 
            // radioButton_One2All
            // 
            this.radioButton_One2All.AutoSize = true;
            this.radioButton_One2All.Location = new Point(144, 42);
            this.radioButton_One2All.Name = "radioButton_One2All";
            this.radioButton_One2All.Size = new Size(59, 16);
            this.radioButton_One2All.TabIndex = 10;
            this.radioButton_One2All.Text = "一对多";
            this.radioButton_One2All.UseVisualStyleBackColor = true;
            // 
            // radioButton_None
            // 
            this.radioButton_None.AutoSize = true;
            this.radioButton_None.Checked = true;
            this.radioButton_None.Location = new Point(308, 42);
            this.radioButton_None.Name = "radioButton_None";
            this.radioButton_None.Size = new Size(35, 16);
            this.radioButton_None.TabIndex = 11;
            this.radioButton_None.TabStop = true;
            this.radioButton_None.Text = "无";
            this.radioButton_None.UseVisualStyleBackColor = true;
            // 
            // txBx_Content
            // 
            this.txBx_Content.Location = new Point(17, 90);
            this.txBx_Content.Multiline = true;
            this.txBx_Content.Name = "txBx_Content";
            this.txBx_Content.ScrollBars = ScrollBars.Vertical;
            this.txBx_Content.Size = new Size(344, 216);
            this.txBx_Content.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 75);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "内容:";
            // 
            // checkBox_ShortCut
            // 
            this.checkBox_ShortCut.AutoSize = true;
            this.checkBox_ShortCut.Location = new Point(17, 314);
            this.checkBox_ShortCut.Name = "checkBox_ShortCut";
            this.checkBox_ShortCut.Size = new Size(150, 16);
            this.checkBox_ShortCut.TabIndex = 14;
            this.checkBox_ShortCut.Text = "把模板添加到快捷菜单.";
            this.checkBox_ShortCut.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // radioButton_All2One
            // 
            this.radioButton_All2One.AutoSize = true;
            this.radioButton_All2One.Location = new Point(226, 42);
            this.radioButton_All2One.Name = "radioButton_All2One";
            this.radioButton_All2One.Size = new Size(59, 16);
            this.radioButton_All2One.TabIndex = 15;
            this.radioButton_All2One.Text = "多对一";
            this.radioButton_All2One.UseVisualStyleBackColor = true;
            // 
            // PatternConfigView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(377, 375);
            this.ControlBox = false;
            this.Controls.Add(this.radioButton_All2One);
            this.Controls.Add(this.checkBox_ShortCut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txBx_Content);
            this.Controls.Add(this.radioButton_None);
            this.Controls.Add(this.radioButton_One2All);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txBx_PatternName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton_One2One);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Submit);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PatternConfigView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "创建模板";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
