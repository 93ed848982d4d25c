/*
 * A fixed-size, topmost modal dialog that shows a prompt above five buttons: All, Yes, No, NoToAll
 * and Cancel. Each ShowMe overload creates a fresh instance, sets the prompt and caption, and
 * blocks on ShowDialog. It then reads the result field, which a button handler sets before
 * disposing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenbenex.Forms.Dialogs
{
    /// <summary>
    /// AdvMessageBox 的摘要说明。
    /// </summary>
	public class AdvMessageBox:Form
	{
		private Label Label_prompt;
		private Button Btn_All;
		private Button Btn_Yes;
		private Button Btn_No;
		private Button Btn_NoToAll;
		private Button Btn_Cancel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays Cancel if the dialog closes without a button click, since only the click handlers
		/// assign it.
		/// </summary>
		private AdvMessageBoxResult result = AdvMessageBoxResult.Cancel;

		public AdvMessageBox()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Label_prompt = new System.Windows.Forms.Label();
			this.Btn_All = new System.Windows.Forms.Button();
			this.Btn_Yes = new System.Windows.Forms.Button();
			this.Btn_No = new System.Windows.Forms.Button();
			this.Btn_NoToAll = new System.Windows.Forms.Button();
			this.Btn_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Label_prompt
			// 
			this.Label_prompt.AutoSize = true;
			this.Label_prompt.Location = new System.Drawing.Point(12, 9);
			this.Label_prompt.Name = "Label_prompt";
			this.Label_prompt.Size = new System.Drawing.Size(0, 12);
			this.Label_prompt.TabIndex = 0;
			// 
			// Btn_All
			// 
			this.Btn_All.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Btn_All.Location = new System.Drawing.Point(12, 36);
			this.Btn_All.Name = "Btn_All";
			this.Btn_All.Size = new System.Drawing.Size(56, 20);
			this.Btn_All.TabIndex = 2;
			this.Btn_All.Text = "All";
			this.Btn_All.UseVisualStyleBackColor = true;
			this.Btn_All.Click += new System.EventHandler(this.Btn_All_Click);
			// 
			// Btn_Yes
			// 
			this.Btn_Yes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Btn_Yes.Location = new System.Drawing.Point(78, 36);
			this.Btn_Yes.Name = "Btn_Yes";
			this.Btn_Yes.Size = new System.Drawing.Size(56, 20);
			this.Btn_Yes.TabIndex = 3;
			this.Btn_Yes.Text = "Yes";
			this.Btn_Yes.UseVisualStyleBackColor = true;
			this.Btn_Yes.Click += new System.EventHandler(this.Btn_Yes_Click);
			// 
			// Btn_No
			// 
			this.Btn_No.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Btn_No.Location = new System.Drawing.Point(144, 36);
			this.Btn_No.Name = "Btn_No";
			this.Btn_No.Size = new System.Drawing.Size(56, 20);
			this.Btn_No.TabIndex = 4;
			this.Btn_No.Text = "No";
			this.Btn_No.UseVisualStyleBackColor = true;
			this.Btn_No.Click += new System.EventHandler(this.Btn_No_Click);
			// 
			// Btn_NoToAll
			// 
			this.Btn_NoToAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Btn_NoToAll.Location = new System.Drawing.Point(210, 36);
			this.Btn_NoToAll.Name = "Btn_NoToAll";
			this.Btn_NoToAll.Size = new System.Drawing.Size(56, 20);
			this.Btn_NoToAll.TabIndex = 5;
			this.Btn_NoToAll.Text = "NoToAll";
			this.Btn_NoToAll.UseVisualStyleBackColor = true;
			this.Btn_NoToAll.Click += new System.EventHandler(this.Btn_NoToAll_Click);
			// 
			// Btn_Cancel
			// 
			this.Btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Btn_Cancel.Location = new System.Drawing.Point(276, 36);
			this.Btn_Cancel.Name = "Btn_Cancel";
			this.Btn_Cancel.Size = new System.Drawing.Size(56, 20);
			this.Btn_Cancel.TabIndex = 6;
			this.Btn_Cancel.Text = "Cancel";
			this.Btn_Cancel.UseVisualStyleBackColor = true;
			this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
			// 
			// AdvMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(346, 64);
			this.ControlBox = false;
			this.Controls.Add(this.Btn_Cancel);
			this.Controls.Add(this.Btn_NoToAll);
			this.Controls.Add(this.Btn_No);
			this.Controls.Add(this.Btn_Yes);
			this.Controls.Add(this.Btn_All);
			this.Controls.Add(this.Label_prompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdvMessageBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AdvMessageBox";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public static AdvMessageBoxResult ShowMe()
		{
			// Empty strings leave both the label and the title bar blank.
			return ShowMe("", "");
		}
		public static AdvMessageBoxResult ShowMe(string prompt)
		{
			return ShowMe(prompt,"");
		}
		public static AdvMessageBoxResult ShowMe(string prompt, string caption)
		{
			AdvMessageBox advMessageBox = new AdvMessageBox();
			advMessageBox.Label_prompt.Text = prompt;
			advMessageBox.Text = caption;
			advMessageBox.ShowDialog();
			// The field is still readable after the click handler has disposed the form.
			return advMessageBox.result;
		}

		private void Btn_All_Click(object sender, System.EventArgs e)
		{
			result = AdvMessageBoxResult.All;
			// Disposing closes the form, which ends ShowDialog in ShowMe so that it returns the
			// value just set.
			Dispose();
		}

		private void Btn_Yes_Click(object sender, System.EventArgs e)
		{
			result = AdvMessageBoxResult.Yes;
			Dispose();
		}

		private void Btn_No_Click(object sender, System.EventArgs e)
		{
			result = AdvMessageBoxResult.No;
			Dispose();
		}

		private void Btn_NoToAll_Click(object sender, System.EventArgs e)
		{
			result = AdvMessageBoxResult.NoToAll;
			Dispose();
		}

		private void Btn_Cancel_Click(object sender, System.EventArgs e)
		{
			result = AdvMessageBoxResult.Cancel;
			Dispose();
		}
	}
}
