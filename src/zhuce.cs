using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

namespace CyroLix
{
	public partial class zhuce : Form
	{
        private GroupBox groupBox1;
        private Label label1;
        private Button tijiao;
        private CheckBox checkBox1;
        private LinkLabel xieyitiaokuan;
        private TextBox textBox2;
        private LinkLabel beike;
        private TextBox textBox1;
        private Label label2;
        private Label label3;
        private Button button1;
        private Label label4;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;

        List<string> mmm = new List<string>();
        ArrayList GetArrayList = new ArrayList();
        private System.ComponentModel.IContainer components = null;

        public zhuce()
        {
            InitializeComponent();
        }

        private void tijiao_Click(object sender, EventArgs e)
        {
            if (AppConfig.isJia == true)
            {
                MessageBox.Show("授权失败！");
                return;
            }

            GetArrayList.Add("http://mirror1.example/update/s.txt");
            GetArrayList.Add("http://mirror2.example/update/s.txt");
            GetArrayList.Add("http://mirror3.example/update/s.txt");
            GetArrayList.Add("http://mirror4.example/update/s.txt");

            Version casexx = new Version(AppConfig.swver);
            Version cssex = new Version();

            CookieContainer cookieContainer = new CookieContainer();
            while (true)
            {
                try
                {
                    string HttpUrl = GetArrayList[0].ToString();

                    string SourceCode = CommonHelpers.FetchPage(HttpUrl, Encoding.UTF8, ref cookieContainer, "", "", "", "", 0, 0);

                    Regex r = new Regex(@"verBegin_(.*)_verEnd", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    Match m = r.Match(SourceCode);

                    if (m.Success)
                    {
                        for (string bullshit = m.Groups[1].Value; ; )
                        {
                            char[] separator = new char[] { '_' };
                            string[] strArray = bullshit.Split(separator);

                            for (int i = 0; i < strArray.Length; i++)
                            {
                                string c = strArray[i].ToString();
                                string samsonite = CommonHelpers.DecryptStr(c, "DECRYPT_KEY_PLACEHOLDER");
                                if (samsonite.Contains("|"))
                                {
                                    mmm.Add(samsonite);
                                }
                            }
                            break;
                        }
                    }
                    else
                    {
                        throw new Exception("抓取序列号失败");
                    }
                    break;
                }
                catch (Exception)
                {
                    if (GetArrayList.Count > 0)
                    {
                        GetArrayList.RemoveAt(0);
                        continue;
                    }
                    else
                    {

                        new Tishi().Show();
                        CommonHelpers.myopenUrl(AppConfig.updateurl);
                        Application.Exit();
                        Environment.Exit(0);
                    }
                }
            }


            string zhanghao = textBox1.Text.Trim();
            string mima1 =  textBox2.Text.Trim();

            if (checkBox1.Checked == true)
            {
                if (zhanghao != "" )
                {
                    if (!File.Exists(AppConfig.cfile))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        XmlElement root = xmlDoc.CreateElement("sbase");
                        xmlDoc.AppendChild(root);
                        XmlElement node1 = xmlDoc.CreateElement("u4");
                        node1.InnerText = zhanghao;
                        root.AppendChild(node1);
                        XmlElement node2 = xmlDoc.CreateElement("sw");
                        node2.InnerText = mima1;
                        root.AppendChild(node2);
                        xmlDoc.Save(AppConfig.cfile);
                    }
                    else
                    {
                        XmlDocument xdoc = new XmlDocument();
                        xdoc.XmlResolver = null;
                        xdoc.Load(AppConfig.cfile);
                        XmlNode node = xdoc.DocumentElement;
                        XmlNode rootNode = node.SelectSingleNode("u4");
                        XmlNode rootNode1 = node.SelectSingleNode("sw");
                        rootNode.InnerText = zhanghao;
                        rootNode1.InnerText = mima1;
                        xdoc.Save(AppConfig.cfile);
                    }
                }
            }

            foreach (string srt in mmm)
            {
                char[] c = new char[]{'|'};
                string[] str = srt.Split(c);

                string user = str[0];string pass = str[1];
                if (user.Trim() == zhanghao.Trim() && pass.Trim() == mima1.Trim())
                {
                    for (int i = 2; i < str.Length; i++)
                    {
                        if(AppConfig.ename == str[i] || str[i] == "zhangsan")
                        {
                            string[] strall = str;
                            foreach(string s in strall)
                            {
                                if(s.Contains("ti$"))
                                {
                                    string[] newstrnokx = Regex.Split(s, @"\$");
                                    AppConfig.tmppara1 = newstrnokx[0];
                                    AppConfig.tmppara2 = newstrnokx[1];
                                }
                                if(s.Contains("j$"))
                                {
                                    string[] newstrnokx = Regex.Split(s, @"\$");
                                    foreach (string s1 in newstrnokx)
                                    {
                                        AppConfig.tmpparaarray.Add(s1);
                                    }
                                }
                                if(s.Contains("vdff$"))
                                {
                                    string[] newstrnokx = Regex.Split(s, @"\$");
                                    AppConfig.dmtd.Add(newstrnokx[0], newstrnokx[1]);
                                }
                            }
                            AppConfig.mf = true;
                            AppConfig.sw5099user = zhanghao;
                            MessageBox.Show("授权成功！");
                            this.Hide();
                            return;
                        }
                    }
                }
            }
            AppConfig.mf = false;
            AppConfig.sw5099user = "笨蛋";
            
            MessageBox.Show("授权失败！");
            this.Hide();
        }

        private void beike_Click(object sender, EventArgs e)
        {
            MessageBox.Show("用户名/密码联系淘宝客服,预计3天左右/ 98元");
        }

        private void xieyitiaokuan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("本软件仅供学习交流使用,请勿用于商业用途;使用本软件产生的一切后果由使用者自行承担。");
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (File.Exists(AppConfig.cfile))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(AppConfig.cfile);
                XmlNode node = xdoc.DocumentElement;
                XmlNode rootNode = node.SelectSingleNode("u4");
                XmlNode rootNode1 = node.SelectSingleNode("sw");
                textBox1.Text = rootNode.InnerText;
                textBox2.Text = rootNode1.InnerText;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            textBox1.SelectAll();
            textBox1.Copy();
            MessageBox.Show("复制成功,可以直接登录缓存站官网!");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
