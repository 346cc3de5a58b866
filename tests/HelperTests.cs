/*
 * Checks CommonHelpers against StubServer, a dead proxy port or a local HttpListener: time
 * fetching, page decoding and cookies, DES string round trips, folder clearing and cross-thread
 * text setting.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CyroLix;
using Xunit;

namespace Tests
{
    public class HelperTests
    {
        [Fact]
        public void BaiduTimeComesFromTheTimePage()
        {
            using (new StubServer())
            {
                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                // The result is read as milliseconds since 1970 and must lie within 60 000 ms of
                // the test clock either way.
                Assert.InRange(long.Parse(CommonHelpers.getBaiduTime()), now - 60000, now + 60000);
            }
            // Nothing listens on a fresh free port, so getBaiduTime returns an empty string and
            // FetchPage returns error text instead of throwing; the next StubServer replaces this
            // proxy.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", Ui.FreePort());
            Assert.Equal("", CommonHelpers.getBaiduTime());
            CookieContainer cookies = new CookieContainer();
            Assert.Contains("refused", CommonHelpers.FetchPage("http://mirror1.example/update/s.txt", Encoding.UTF8, ref cookies, "", "", "", "", 0, 0));
        }

        [Fact]
        public void FetchPageDecodesCharsetAndKeepsCookies()
        {
            int port = Ui.FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Task serve = Task.Run(() =>
            {
                foreach (string charset in new[] { "; charset=gb2312", "" })
                {
                    // Answers exactly two requests. The first declares gb2312 in the Content-Type
                    // header, the second only in a meta tag, and both bodies are GB2312 bytes.
                    HttpListenerContext context = listener.GetContext();
                    context.Response.ContentType = "text/html" + charset;
                    context.Response.SetCookie(new Cookie("sid", "42"));
                    byte[] body = Encoding.GetEncoding("GB2312").GetBytes(charset == "" ? "<meta charset=gb2312><p>北京时间</p>" : "<p>北京时间</p>");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            CookieContainer cookies = new CookieContainer();
            string page = CommonHelpers.FetchPage("http://page.example/", Encoding.UTF8, ref cookies, "", "", "", "127.0.0.1", port, 0);
            Assert.Equal("<meta charset=gb2312><p>北京时间</p>", CommonHelpers.FetchPage("http://page.example/", Encoding.UTF8, ref cookies, "", "", "", "127.0.0.1", port, 0));
            serve.Wait();
            listener.Stop();
            Assert.Equal("<p>北京时间</p>", page);
            // The cookie the listener set is kept in the container passed by ref, under the
            // requested host.
            Assert.Equal("42", cookies.GetCookies(new Uri("http://page.example/"))["sid"].Value);
        }

        [Fact]
        public void DesStringsRoundTrip()
        {
            string key = "k3y5ecr7iv4ector";
            string cipher = CommonHelpers.EncryptStr("zhangsan|123456|CyroLix", key);
            Assert.Matches("^[0-9A-F]+$", cipher);
            Assert.Equal("zhangsan|123456|CyroLix", CommonHelpers.DecryptStr(cipher, key));
            // Bad input yields an error message string rather than an exception.
            Assert.Contains("解密验证过程出现错误", CommonHelpers.DecryptStr("not a cipher", key));
        }

        [Fact]
        public void DeleteFilesEmptiesFolders()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            CommonHelpers.deleteFiles3(dir);
            Assert.Empty(Directory.GetFileSystemEntries(dir));

            File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
            CommonHelpers.deleteFiles(dir);
            Assert.Empty(Directory.GetFileSystemEntries(dir));
            Directory.Delete(dir);
            // deleteFiles on a folder that no longer exists leaves it recreated and empty;
            // otherwise GetFileSystemEntries would throw.
            CommonHelpers.deleteFiles(dir);
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void SetTxtFromAnotherThread()
        {
            Form form = new Form();
            TextBox box = new TextBox();
            form.Controls.Add(box);
            form.Show();
            Thread worker = new Thread(() => CommonHelpers.SetTxt("来自线程", box));
            worker.Start();
            // Events are pumped before Join so a SetTxt that marshals onto the UI thread can run;
            // joining first could deadlock if SetTxt waits for that thread.
            for (int i = 0; i < 100 && box.Text == ""; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            worker.Join();
            Assert.Equal("来自线程", box.Text);
            form.Close();
        }
    }
}
