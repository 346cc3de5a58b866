using System.Windows.Forms;

namespace CyroLix
{
	public partial class Tishi
	{
		private void InitializeComponent()
		{
			this.textBox1 = new TextBox();
			this.button4 = new Button();
			this.button1 = new Button();
			this.SuspendLayout();
			this.textBox1.Location = new System.Drawing.Point(12, 12);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(300, 80);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "无法获取授权列表，请检查网络连接或下载新版本。";
			this.button4.Location = new System.Drawing.Point(156, 104);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 25);
			this.button4.TabIndex = 1;
			this.button4.Text = "确定";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			this.button1.Location = new System.Drawing.Point(237, 104);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 25);
			this.button1.TabIndex = 2;
			this.button1.Text = "关闭";
			this.button1.Click += new System.EventHandler(this.button4_Click);
			this.ClientSize = new System.Drawing.Size(324, 141);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button1);
			this.Name = "Tishi";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "提示";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
