/*
 * Drives the zhuce and Tishi forms on a live X display. StubServer runs a server process and makes
 * it the default web proxy, so every WebRequest the forms send goes to it. Ui captures the
 * MessageBox that each step shows. Parallel runs are off because AppConfig fields and the default
 * proxy are process-wide.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CyroLix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The stand-in server (stubs/Server.cs) run as the start command runs it, reached as the proxy.
    class StubServer : IDisposable
    {
        Process process;

        public StubServer()
        {
            int port = Ui.FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Stubs.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, so no request is sent before it
            // listens; the rest of its output stays in the pipe for Stop.
            process.StandardOutput.ReadLine();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        // Ends the server and returns the requests it printed.
        public string Stop()
        {
            process.Kill();
            process.WaitForExit();
            // Reading after the kill returns everything printed since that first line, one request
            // per line starting with its URL and status.
            return process.StandardOutput.ReadToEnd();
        }

        public void Dispose()
        {
            if (!process.HasExited) Stop();
        }
    }

    static class Ui
    {
        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls at any depth, since zhuce keeps its controls inside
            // groupBox1; a missing name throws instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        // Clicks the control with the mouse of the X display, as a person does.
        public static void MouseClick(Control control)
        {
            // Five pixels in from the left, halfway down, lands on the text of an auto-sized link.
            // xdotool clicks through X, so the click arrives only while the test pumps events, as
            // Answer does.
            Point p = control.PointToScreen(new Point(5, control.Height / 2));
            Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " click 1").WaitForExit();
        }

        // Runs act, closes the MessageBox it shows and returns that box's text (null when none showed).
        public static string Answer(Action act)
        {
            string text = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            // The Windows Forms timer ticks on the UI thread, even inside the modal loop that
            // MessageBox.Show runs, so it finds the box while act is still blocked on it.
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // MessageBoxForm and its private msgbox_text field belong to Mono's MessageBox and
                // are read by reflection; another runtime would not match them.
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            timer.Start();
            act();
            // When act only queues input, as a mouse click does, the box appears later, so events
            // are pumped for at most 100 × 20 ms, about two seconds.
            for (int i = 0; i < 100 && text == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            timer.Dispose();
            return text;
        }
    }

    public class FormTests
    {
        [Fact]
        public void LoadRestoresRememberedUser()
        {
            AppConfig.cfile = Path.GetTempFileName();
            // The config keeps the user under u4 and the password under sw inside an sbase root;
            // Show raises Load, which fills both boxes from it.
            File.WriteAllText(AppConfig.cfile, "<sbase><u4>zhangsan</u4><sw>mima</sw></sbase>");
            zhuce form = new zhuce();
            form.Show();
            Assert.Equal("zhangsan", Ui.Find<TextBox>(form, "textBox1").Text);
            Assert.Equal("mima", Ui.Find<TextBox>(form, "textBox2").Text);
            form.Close();
        }

        [Fact]
        public void LinksAndCopyShowTheirNotices()
        {
            AppConfig.cfile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            zhuce form = new zhuce();
            form.Show();
            Assert.Equal("用户名/密码联系淘宝客服,预计3天左右/ 98元", Ui.Answer(() => Ui.MouseClick(Ui.Find<LinkLabel>(form, "beike"))));
            Assert.Contains("请勿用于商业用途", Ui.Answer(() => Ui.MouseClick(Ui.Find<LinkLabel>(form, "xieyitiaokuan"))));
            Ui.Find<TextBox>(form, "textBox1").Text = "copyme";
            Assert.Equal("复制成功,可以直接登录缓存站官网!", Ui.Answer(() => Ui.Find<Button>(form, "button1").PerformClick()));
            Assert.Equal("copyme", Clipboard.GetText());
            form.Close();
        }

        [Fact]
        public void TishiButtonsCloseIt()
        {
            // Both buttons are wired to button4_Click, and closing a modelessly shown form
            // disposes it, so IsDisposed proves the handler closed it.
            foreach (string name in new[] { "button4", "button1" })
            {
                Tishi tishi = new Tishi();
                tishi.Show();
                Ui.Find<Button>(tishi, name).PerformClick();
                Assert.True(tishi.IsDisposed);
            }
        }

        static string Submit(zhuce form, string user, string password)
        {
            // Show is repeated because a failed submission hides the form; ticking the remember
            // box makes a submission write user and password to cfile.
            form.Show();
            Ui.Find<TextBox>(form, "textBox1").Text = user;
            Ui.Find<TextBox>(form, "textBox2").Text = password;
            Ui.Find<CheckBox>(form, "checkBox1").Checked = true;
            return Ui.Answer(() => Ui.Find<Button>(form, "tijiao").PerformClick());
        }

        static string Remembered(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(AppConfig.cfile);
            return doc.DocumentElement.SelectSingleNode(name).InnerText;
        }

        [Fact]
        public void RefusingServerAnswersFailureAndRemembersUser()
        {
            AppConfig.cfile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            using (StubServer server = new StubServer())
            {
                zhuce form = new zhuce();
                // With isJia set, submitting jia/jia still fails and writes no config file despite
                // the ticked remember box.
                AppConfig.isJia = true;
                Assert.Equal("授权失败！", Submit(form, "jia", "jia"));
                AppConfig.isJia = false;
                Assert.False(File.Exists(AppConfig.cfile));

                AppConfig.mf = true;
                Assert.Equal("授权失败！", Submit(form, "zhangsan", "123456"));
                Assert.False(AppConfig.mf);
                Assert.Equal("笨蛋", AppConfig.sw5099user);
                Assert.False(form.Visible);
                Assert.Equal("zhangsan", Remembered("u4"));
                Assert.Equal("123456", Remembered("sw"));

                Assert.Equal("授权失败！", Submit(form, "lisi", "654321"));
                Assert.Equal("lisi", Remembered("u4"));
                Assert.Equal("654321", Remembered("sw"));

                File.Delete(AppConfig.cfile);
                Assert.Equal("授权失败！", Submit(form, "", "654321"));
                Assert.False(File.Exists(AppConfig.cfile));

                string requests = server.Stop();
                // Of the four submissions, exactly three fetched s.txt through the proxy with
                // status 200.
                Assert.Equal(3, requests.Split('\n').Count(l => l.StartsWith("http://mirror1.example/update/s.txt 200")));
                form.Close();
            }
        }
    }
}
