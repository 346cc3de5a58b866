// Stand-in for the servers the program reaches: the licence mirrors (/update/s.txt) and the
// network time page (/special/time/). The program reaches it as its HTTP proxy, so the
// addresses in the code stay as they are. The licence list it serves holds no entry: it always refuses.
// Start: mono Stubs.exe PORT. It prints each request it answers.
using System;
using System.Net;
using System.Text;

namespace Stubs
{
    class Server
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening on port " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                string body = null;
                if (path == "/update/s.txt")
                {
                    body = "verBegin__verEnd";
                }
                else if (path == "/special/time/")
                {
                    long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    body = "window.baidu_time(" + ms + ");";
                }
                context.Response.StatusCode = body == null ? 404 : 200;
                Console.WriteLine(context.Request.RawUrl + " " + context.Response.StatusCode);
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not Found");
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
