using System.Drawing;
using System.Windows.Forms;

namespace CyroLix
{
	public partial class zhuce
	{
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.checkBox1 = new CheckBox();
            this.tijiao = new Button();
            this.beike = new LinkLabel();
            this.xieyitiaokuan = new LinkLabel();
            this.button1 = new Button();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.xieyitiaokuan);
            this.groupBox1.Controls.Add(this.tijiao);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.beike);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(340, 210);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "用户登录";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 33);
            this.label1.Name = "label1";
            this.label1.Text = "用户名：";
            // textBox1
            this.textBox1.Location = new Point(80, 30);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(160, 21);
            this.textBox1.TabIndex = 1;
            // button1
            this.button1.Location = new Point(250, 29);
            this.button1.Name = "button1";
            this.button1.Size = new Size(70, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "复制";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 68);
            this.label2.Name = "label2";
            this.label2.Text = "密  码：";
            // textBox2
            this.textBox2.Location = new Point(80, 65);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new Size(160, 21);
            this.textBox2.TabIndex = 3;
            // checkBox1
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(80, 98);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "记住我";
            // xieyitiaokuan
            this.xieyitiaokuan.AutoSize = true;
            this.xieyitiaokuan.Location = new Point(170, 101);
            this.xieyitiaokuan.Name = "xieyitiaokuan";
            this.xieyitiaokuan.TabIndex = 5;
            this.xieyitiaokuan.Text = "《协议条款》";
            this.xieyitiaokuan.LinkClicked += new LinkLabelLinkClickedEventHandler(this.xieyitiaokuan_LinkClicked);
            // tijiao
            this.tijiao.Location = new Point(80, 130);
            this.tijiao.Name = "tijiao";
            this.tijiao.Size = new Size(160, 28);
            this.tijiao.TabIndex = 6;
            this.tijiao.Text = "提交";
            this.tijiao.Click += new System.EventHandler(this.tijiao_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 175);
            this.label3.Name = "label3";
            this.label3.Text = "还没有账号？";
            // beike
            this.beike.AutoSize = true;
            this.beike.Location = new Point(110, 175);
            this.beike.Name = "beike";
            this.beike.TabIndex = 7;
            this.beike.Text = "获取用户名/密码";
            this.beike.Click += new System.EventHandler(this.beike_Click);
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 192);
            this.label4.Name = "label4";
            this.label4.Text = "复制用户名后可直接登录缓存站官网";
            // zhuce
            this.ClientSize = new Size(364, 234);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "zhuce";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "注册";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
