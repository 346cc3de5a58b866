/*
 * Static helpers for a WinForms app: fetching web pages over HTTP with retries and charset
 * detection, reading a time value from a remote page through that fetcher, DES encryption of
 * strings to hex and back, emptying or recreating directories, opening URLs, writing to a text box
 * from any thread, and ending the process. FetchPage is the shared network path, and getBaiduTime
 * builds on it and turns failures into plain return values. EncryptStr and DecryptStr must be
 * given the same key to round-trip, and SetTxt re-invokes itself on the control's UI thread when
 * called from another thread.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CyroLix
{
    /// <summary>
    /// Holds only static members and keeps no state between calls.
    /// </summary>
    public class CommonHelpers
    {
        /// <summary>
        /// The signature matches SetTxt, so SetTxt can wrap itself in this delegate and pass it to
        /// BeginInvoke.
        /// </summary>
        public delegate void  SetTxtboxValue(string content, Control logcontrol);//添加用来接收主界面中控件的委托

        //退出程序
        public static void ExitApp()
        {
            // Stops this thread's message loop and then closes all forms; Environment.Exit(0) ends
            // the process with code 0 even if other foreground threads are still running.
            Application.ExitThread();
            Application.Exit();
            System.Environment.Exit(0);
        }
        //取百度网络时间
        public static string getBaiduTime()
        {
            // A fresh container is passed by ref because FetchPage adds the response cookies to
            // it; those cookies are dropped when this method returns.
            CookieContainer myCookieContainer = new CookieContainer();
            string urlData = "";

            try
            {

                // Empty referer, accept, agent and proxy strings plus a zero port and timeout make
                // FetchPage use its defaults and connect directly.
                string res = CommonHelpers.FetchPage("http://open.baidu.com/special/time/", Encoding.GetEncoding("GB2312"), ref myCookieContainer, "", "", "", "", 0, 0);
                // The lazy group captures the text between "window.baidu_time(" and the first ");"
                // after it, and Singleline lets the match span line breaks.
                Match ma = Regex.Match(res, "window.baidu_time\\((.*?)\\);", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (ma.Success)
                {
                    urlData = ma.Groups[1].Value;
                }
                else
                {
                    // An empty result means the page text lacked the marker, which also happens
                    // when FetchPage returns an error message after its retries.
                    urlData = "";
                }
            }
            catch (Exception )
            {
                // "0" marks an exception thrown while fetching or matching, which callers can tell
                // apart from the empty no-match result.
                urlData = "0";
            }
            return urlData;
        }

        public static void myopenUrl(string urlAddress)
        {
            try
            {
                // Process.Start opens the address with its associated handler, such as the default
                // browser; if that throws, explorer.exe is given the same address, and an
                // exception from that second call reaches the caller.
                System.Diagnostics.Process.Start(urlAddress);
            }
            catch
            {
                System.Diagnostics.Process.Start("explorer.exe", urlAddress);
            }
        }
        //用WebRequest得到网页
        public static string FetchPage(string url, Encoding myencode, ref CookieContainer cookie, string myrefer, string myaccept, string myagent, string myproxyIp, int myproxyPort, int mytimeout)
        {
            bool useProxy = true;
            // Empty strings and zeros mean "use the default": a blank agent or accept header gets
            // a fixed string, a blank proxy host or port 0 turns the proxy off, and a timeout of 0
            // becomes 100000 ms.
            if (myagent.Trim() == "")
            {
                myagent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1; Trident/4.0;)";
            }
            if (myproxyIp.Trim() == "" || myproxyPort == 0)
            {
                useProxy = false;
            }
            if (myaccept.Trim() == "")
            {
                myaccept = "application/x-shockwave-flash, image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-silverlight, application/x-silverlight-2-b2, application/x-silverlight-2, */*";
            }
            if (mytimeout == 0)
            {
                mytimeout = 100000;
            }
            string text = "";
            // Retry budget: each exception decrements num and loops, so the request is tried three
            // times in all (num 2 → 1 → 0 → -1) before the last exception's message is returned as
            // if it were page text.
            int num = 2;
            string result;
            while (true)
            {
                try
                {
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                    // The caller's container sends its cookies with the request, and the response
                    // cookies are added back to it, so successive calls with the same container
                    // keep a session.
                    httpWebRequest.CookieContainer = cookie;
                    httpWebRequest.Accept = myaccept;
                    httpWebRequest.AllowAutoRedirect = true;
                    httpWebRequest.Referer = myrefer;
                    httpWebRequest.KeepAlive = true;
                    httpWebRequest.Timeout = mytimeout;
                    httpWebRequest.UserAgent = myagent;
                    httpWebRequest.Method = "GET";
                    if (useProxy)
                    {
                        WebProxy value = new WebProxy(myproxyIp, myproxyPort);
                        httpWebRequest.Proxy = value;
                    }
                    // GetResponse throws on timeouts, network errors and non-success HTTP status
                    // codes, and all of these go to the retry handler.
                    HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    cookie.Add(httpWebResponse.Cookies);
                    string contentType = httpWebResponse.Headers["Content-Type"];
                    Encoding encoding = null;
                    // Captures the charset name from a header such as "text/html; charset=gbk",
                    // giving "gbk"; quotes around the value are optional.
                    Regex regex = new Regex("charset=\"?([\\w\\-]+)\"?", RegexOptions.IgnoreCase);
                    Match match = null;
                    if (contentType != null)
                    {
                        match = regex.Match(contentType);
                        if (match.Success)
                        {
                            try
                            {
                                // An unknown charset name makes GetEncoding throw, and the
                                // exception message then becomes the returned text.
                                encoding = Encoding.GetEncoding(match.Groups[1].Value.Trim());
                                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), encoding))
                                {
                                    text = streamReader.ReadToEnd();
                                }
                            }
                            catch (Exception ex)
                            {
                                text = ex.Message;
                            }
                        }
                    }
                    // When the header gives no charset, the body is buffered so it can be read
                    // twice: first with the system default encoding to find a charset declaration
                    // inside the page, then again with the declared encoding.
                    if (contentType == null || !match.Success)
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            httpWebResponse.GetResponseStream().CopyTo(memoryStream);
                            memoryStream.Position = 0L;
                            text = new StreamReader(memoryStream, Encoding.Default).ReadToEnd();
                            regex = new Regex("charset=\"?([\\w\\-]+)\"?", RegexOptions.IgnoreCase);
                            match = regex.Match(text);
                            if (match.Success)
                            {
                                try
                                {
                                    encoding = Encoding.GetEncoding(match.Groups[1].Value.Trim());
                                    // Rewinding to the start lets the second reader decode the
                                    // same bytes again.
                                    memoryStream.Position = 0L;
                                    text = new StreamReader(memoryStream, encoding).ReadToEnd();
                                }
                                catch (Exception ex2)
                                {
                                    text = ex2.Message;
                                }
                            }
                        }
                    }
                    httpWebResponse.Close();
                }
                catch (Exception ex3)
                {
                    num--;
                    if (num >= 0)
                    {
                        continue;
                    }
                    string text3 = ex3.Message;
                    return text3;
                }
                // Reached only after a request completes without an exception, which ends the
                // retry loop.
                break;
            }
            result = text;
            return result;
        }
        //加密字符串
        public static string EncryptStr(string _source, string _key)
        {
            // The key must have at least 16 characters: characters 0–7 become the 8-byte DES key
            // and characters 8–15 the IV. A shorter key makes Substring throw, and nothing here
            // catches it.
            string data = _key.Substring(0, 8);
            byte[] bytes = Encoding.ASCII.GetBytes(data);
            string data2 = _key.Substring(8, 8);
            byte[] bytes2 = Encoding.ASCII.GetBytes(data2);
            string result;
            using (DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider())
            {
                dESCryptoServiceProvider.Key = bytes;
                dESCryptoServiceProvider.IV = bytes2;
                // The plain text is encoded with the system default code page, and DecryptStr
                // decodes with the same one, so both sides need matching system settings.
                byte[] bytes3 = Encoding.Default.GetBytes(_source);
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
                    cryptoStream.Write(bytes3, 0, bytes3.Length);
                    // FlushFinalBlock writes the padded last block, so the ciphertext length is
                    // always a multiple of 8; for example, 5 input bytes give 8 bytes, which is 16
                    // hex characters.
                    cryptoStream.FlushFinalBlock();
                    StringBuilder stringBuilder = new StringBuilder();
                    byte[] array = memoryStream.ToArray();
                    for (int i = 0; i < array.Length; i++)
                    {
                        byte b = array[i];
                        // Each byte becomes two uppercase hex digits, for example 10 becomes "0A",
                        // which is the form DecryptStr parses.
                        stringBuilder.AppendFormat("{0:X2}", b);
                    }
                    result = stringBuilder.ToString();
                    cryptoStream.Close();
                    memoryStream.Close();
                }
            }
            return result;
        }
        //解密字符串
        public static string DecryptStr(string _source, string _key)
        {
            // Any failure is caught and answered with a fixed message string instead of an
            // exception, including a key under 16 characters, non-hex input, a wrong key or bad
            // padding. Callers must therefore check the result rather than catch.
            try
            {
                string data = _key.Substring(0, 8);
                byte[] bytes = Encoding.ASCII.GetBytes(data);
                string data2 = _key.Substring(8, 8);
                byte[] bytes2 = Encoding.ASCII.GetBytes(data2);
                string result;
                using (DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider())
                {
                    dESCryptoServiceProvider.Key = bytes;
                    dESCryptoServiceProvider.IV = bytes2;
                    // Each byte takes two hex digits, so an odd-length input leaves its last
                    // character unread; for example, "0A1" gives the single byte 10.
                    byte[] array = new byte[_source.Length / 2];
                    for (int i = 0; i < _source.Length / 2; i++)
                    {
                        int value = Convert.ToInt32(_source.Substring(i * 2, 2), 16);
                        array[i] = (byte)value;
                    }
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
                        cryptoStream.Write(array, 0, array.Length);
                        cryptoStream.FlushFinalBlock();
                        // Uses the same default code page that EncryptStr used to encode the plain
                        // text.
                        result = Encoding.Default.GetString(memoryStream.ToArray());
                        memoryStream.Close();
                    }
                }
                return result;
            }
            catch
            {
                return "解密验证过程出现错误，请联系QQ：100000000";
            }
            
        }

        /// <summary>
        /// Empties the directory but keeps it: top-level files are deleted one by one, then each
        /// subdirectory recursively. A missing directory does nothing, and a File.Delete that
        /// throws stops the remaining deletions.
        /// </summary>
        public static void deleteFiles3(string strDir)
        {
            if (Directory.Exists(strDir))
            {
                string[] directories = Directory.GetDirectories(strDir);
                string[] files = Directory.GetFiles(strDir);
                string[] array = files;
                for (int i = 0; i < array.Length; i++)
                {
                    string text = array[i];
                    File.Delete(text);
                }
                array = directories;
                for (int i = 0; i < array.Length; i++)
                {
                    string text2 = array[i];
                    Directory.Delete(text2, true);
                }
            }
        }
        /// <summary>
        /// Unlike deleteFiles3, this removes the directory itself and then recreates it, so on
        /// return the directory always exists and is empty.
        /// </summary>
        public static void deleteFiles(string strDir)
        {
            if (Directory.Exists(strDir))
            {
                Directory.Delete(strDir, true);
            }
            Directory.CreateDirectory(strDir);
        }
        public static void SetTxt(string content, Control logcontrol)
        {
            // Off the UI thread, the call is queued to the control's thread through BeginInvoke
            // with this same method, and EndInvoke blocks until it has run there, with any
            // exception from it swallowed. On the UI thread the control is cast to TextBox, so any
            // other control type throws InvalidCastException.
            if (logcontrol.InvokeRequired)
            {
                CommonHelpers.SetTxtboxValue setTxtboxValue = new CommonHelpers.SetTxtboxValue(CommonHelpers.SetTxt);
                IAsyncResult asyncResult = logcontrol.BeginInvoke(setTxtboxValue, new object[]
                {
                    content,
                    logcontrol
                });
                try
                {
                    logcontrol.EndInvoke(asyncResult);
                }
                catch
                {
                }
            }
            else
            {
                ((TextBox)logcontrol).Text = content;
            }
        }
    }


}
