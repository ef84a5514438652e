// Stand-in for the Microsoft Translator V2 HTTP service, which can't be reached here. It does not translate:
// it answers GET /V2/Http.svc/Translate?text=…&to=… with the text marked by the target language, e.g.
// "[fr] Hello", in the service's XML. It listens on 127.0.0.1 and the phone reaches it as its HTTP proxy:
// dotnet run --project stubs/Translator -- 8089, then the app with http_proxy=http://127.0.0.1:8089.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Xml.Linq;

public static class TranslatorServer
{
    public static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 8089);
        listener.Start();
        Console.WriteLine("Translator stand-in on http://" + listener.LocalEndpoint);
        Serve(listener);
    }

    // Answers each request until the listener is stopped.
    public static void Serve(TcpListener listener)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                return;
            }
            using (client)
            {
                Answer(client.GetStream());
            }
        }
    }

    private static void Answer(NetworkStream stream)
    {
        var reader = new StreamReader(stream);
        // Through a proxy the request line names the whole URL: GET http://host/path?query HTTP/1.1
        var url = new Uri(new Uri("http://localhost"), reader.ReadLine().Split(' ')[1]);
        while (reader.ReadLine() is { Length: > 0 })
        {
        }
        string status = "404 Not Found", body = "";
        if (url.AbsolutePath == "/V2/Http.svc/Translate")
        {
            var query = HttpUtility.ParseQueryString(url.Query);
            status = "200 OK";
            body = new XElement(XName.Get("string", "http://schemas.microsoft.com/2003/10/Serialization/"), "[" + query["to"] + "] " + query["text"]).ToString();
        }
        byte[] content = Encoding.UTF8.GetBytes(body);
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/xml; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head);
        stream.Write(content);
    }
}
