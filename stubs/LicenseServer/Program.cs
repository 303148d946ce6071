// Stand-in for the licence service (internet and network), which can't be had here. It listens on
// the loopback ports given on its command line, prints each request it gets (port and path, method
// name, named values) and refuses every one with HTTP 403, whatever it is asked.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;

namespace LicenseServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            foreach (string port in args)
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Refusing every request on 127.0.0.1, ports " + string.Join(", ", args));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var values = HttpUtility.ParseQueryString(body);
                Console.WriteLine("{0}{1} method={2} {3}", context.Request.Url.Port, context.Request.Url.AbsolutePath, values["method"],
                    string.Join(" ", values.AllKeys.Where(name => name != "method").Select(name => name + "=" + values[name])));
                context.Response.StatusCode = 403;
                context.Response.Close();
            }
        }
    }
}
