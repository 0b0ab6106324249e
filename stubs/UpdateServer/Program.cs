// Stand-in for the update server that SyroTec asks for service versions and packages
// (http://update.example/MelrefenServer/ and http://updates.example/MelrefenServer/). Both names
// must point at this machine (an /etc/hosts line, see the README); it listens on their address,
// port 80.
//   GetAvailableServiceVersions.php  answers catalogue.xml beside this program.
//   DownloadServiceEx.php?dbver=D&servicever=V  answers MelrefenService.zip for that catalogue
//     entry: the MelrefenService.exe stand-in and dbversion.txt holding D; else 404.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Xml;

namespace UpdateServer
{
    static class Program
    {
        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://update.example:80/MelrefenServer/");
            listener.Prefixes.Add("http://updates.example:80/MelrefenServer/");
            listener.Start();
            Console.WriteLine("Update server stand-in listening on update.example and updates.example, port 80");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        static void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            Console.WriteLine(request.Url);
            string catalogue = Path.Combine(Folder, "catalogue.xml");
            switch (request.Url.AbsolutePath)
            {
                case "/MelrefenServer/GetAvailableServiceVersions.php":
                    Send(response, "text/xml", File.ReadAllBytes(catalogue));
                    return;
                case "/MelrefenServer/DownloadServiceEx.php":
                    string dbver = request.QueryString["dbver"];
                    string servicever = request.QueryString["servicever"];
                    XmlDocument doc = new XmlDocument();
                    doc.Load(catalogue);
                    bool known = doc.SelectNodes("/Services/Service").Cast<XmlNode>().Any(s =>
                        s["dbversion"]?.InnerText == dbver &&
                        (string.IsNullOrEmpty(s["serviceversion"]?.InnerText) ? "1" : s["serviceversion"].InnerText) == servicever);
                    if (known)
                    {
                        Send(response, "application/zip", Package(dbver));
                        return;
                    }
                    break;
            }
            response.StatusCode = 404;
        }

        static byte[] Package(string dbver)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(memory, ZipArchiveMode.Create, true))
                {
                    zip.CreateEntryFromFile(Path.Combine(Folder, "MelrefenService.exe"), "MelrefenService.exe");
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry("dbversion.txt").Open()))
                    {
                        writer.Write(dbver);
                    }
                }
                return memory.ToArray();
            }
        }

        static void Send(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
