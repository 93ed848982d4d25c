/*
 * Shows a small modal dialog that edits two settings of the shared ConfigModel, the sleep time and
 * the short-cut menu capacity. ShowMe copies the current values into the spinners, blocks on
 * ShowDialog, and reports whether the user confirmed. Only the Submit button writes the spinner
 * values back to the in-memory ConfigModel; persisting them is left to the controller's
 * SaveConfig.
 */
using System;
using System.Windows.Forms;

namespace SuperCopyPaster
{
    public class ConfigView : Form
    {
        private System.Windows.Forms.NumericUpDown numericUpDown_SleepTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_ShortCutLength;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button Submit;
        private System.Windows.Forms.Button Cancel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays false unless Submit_Click runs, so closing through Cancel reports no change to
        /// ShowMe's caller.
        /// </summary>
        bool isSubmit = false;
        public ConfigView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The stored values must lie in the spinners' ranges (0–60 and 1–10), because assigning a
        /// NumericUpDown Value outside Minimum–Maximum throws.
        /// </summary>
        public static bool ShowMe()
        {
            int sleeptime = Models.ConfigModel.Instance.SleepTime;
            int shortcutLen = Models.ConfigModel.Instance.ShortCutLength;
            ConfigView cfv = new ConfigView();
            cfv.numericUpDown_SleepTime.Value = sleeptime;
            cfv.numericUpDown_ShortCutLength.Value = shortcutLen;
            // ShowDialog returns once either button disposes the form, and the field is still
            // readable afterwards.
            cfv.ShowDialog();
            return cfv.isSubmit;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.numericUpDown_SleepTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_ShortCutLength = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Submit = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SleepTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ShortCutLength)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown_SleepTime
            // 
            this.numericUpDown_SleepTime.Location = new System.Drawing.Point(155, 5);
            this.numericUpDown_SleepTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_SleepTime.Name = "numericUpDown_SleepTime";
            this.numericUpDown_SleepTime.Size = new System.Drawing.Size(69, 21);
            this.numericUpDown_SleepTime.TabIndex = 0;
            // 
            // numericUpDown_ShortCutLength
            // 
            this.numericUpDown_ShortCutLength.Location = new System.Drawing.Point(155, 35);
            this.numericUpDown_ShortCutLength.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_ShortCutLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ShortCutLength.Name = "numericUpDown_ShortCutLength";
            this.numericUpDown_ShortCutLength.Size = new System.Drawing.Size(69, 21);
            this.numericUpDown_ShortCutLength.TabIndex = 1;
            this.numericUpDown_ShortCutLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "睡眠时间:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "快捷菜单容量:";
            // 
            // Submit
            // 
            this.Submit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Submit.Location = new System.Drawing.Point(35, 67);
            this.Submit.Name = "Submit";
            this.Submit.Size = new System.Drawing.Size(75, 23);
            this.Submit.TabIndex = 4;
            this.Submit.Text = "确认";
            this.Submit.UseVisualStyleBackColor = true;
            this.Submit.Click += new System.EventHandler(this.Submit_Click);
            // 
            // Cancel
            // 
            this.Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Cancel.Location = new System.Drawing.Point(127, 67);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 5;
            this.Cancel.Text = "取消";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // ConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 96);
            this.ControlBox = false;
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Submit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown_ShortCutLength);
            this.Controls.Add(this.numericUpDown_SleepTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SleepTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ShortCutLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Disposing ends the modal loop without touching ConfigModel.
            this.Dispose();
        }

        private void Submit_Click(object sender, EventArgs e)
        {
            this.isSubmit = true;
            // A typed fraction stays in Value though DecimalPlaces 0 shows it rounded, so it is
            // rounded the same way here.
            Models.ConfigModel.Instance.SleepTime = (int)Math.Round(this.numericUpDown_SleepTime.Value, MidpointRounding.AwayFromZero);
            Models.ConfigModel.Instance.ShortCutLength = (int)Math.Round(this.numericUpDown_ShortCutLength.Value, MidpointRounding.AwayFromZero);
            this.Dispose();
        }
    }
}
