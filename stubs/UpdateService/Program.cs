// Stand-in for the maker's update web service, on port 80 of this machine. It answers the plain GET
// of the connectivity check, getUpdateConfig.aspx (the encrypted FTP address for one command) and
// getUpdateFiles.aspx (the files whose MD5 differs from the client's), and prints each request.
// Usage: mono UpdateService.exe COMMAND ftp://HOST:PORT USER PASSWORD FTP_FOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using TORSALIO.Utilities;
using UP2015;

namespace UpdateService
{
    class Program
    {
        private static string EncodePwd = "ENCODE_PASSWORD_PLACEHOLDER";

        static void Main(string[] args)
        {
            string command = args[0];
            string ftpInfo = args[1] + "," + args[2] + "," + args[3];
            string ftpFolder = args[4];

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:80/");
            listener.Start();
            Console.WriteLine("listening");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url);
                string answer = "";
                if (context.Request.HttpMethod == "POST")
                {
                    try
                    {
                        object posted = Decode(new StreamReader(context.Request.InputStream).ReadToEnd());
                        if (context.Request.Url.AbsolutePath.EndsWith("getUpdateConfig.aspx"))
                        {
                            List<string> found = new List<string>();
                            if (((List<string>)posted).Contains(command))
                                found.Add(CryptorEngine.Encrypt(ftpInfo, true));
                            answer = Encode(found);
                        }
                        else
                            answer = Encode(ChangedFiles((Dictionary<string, List<string>>)posted, ftpFolder));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        answer = Encode(new List<string> { "ERROR" });
                    }
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        // The posted form is "qstring=" and the URL-encoded Base64 of the encrypted object.
        private static object Decode(string form)
        {
            string str = Uri.UnescapeDataString(form.Substring(form.IndexOf('=') + 1));
            return DataCryptor.BytesToObject(DataCryptor.Decrypt(Convert.FromBase64String(str), DataCryptor.getSHA256(EncodePwd)));
        }

        private static string Encode(List<string> list)
        {
            return Convert.ToBase64String(DataCryptor.Encrypt(DataCryptor.ObjectToBytes(list), DataCryptor.getSHA256(EncodePwd)));
        }

        // ClientFilelist holds "path:md5" with the path relative to the install folder;
        // ServerFilelist holds the paths of the release, relative to the FTP folder.
        private static List<string> ChangedFiles(Dictionary<string, List<string>> lists, string ftpFolder)
        {
            Dictionary<string, string> client = new Dictionary<string, string>();
            foreach (string entry in lists["ClientFilelist"])
            {
                int colon = entry.LastIndexOf(':');
                client[Normalize(entry.Substring(0, colon))] = entry.Substring(colon + 1);
            }
            return lists["ServerFilelist"].Where(name =>
            {
                string path = Normalize(name);
                string md5 = DataCryptor.getMD5(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(ftpFolder, path))));
                string clientMd5;
                return !client.TryGetValue(path, out clientMd5) || clientMd5 != md5;
            }).ToList();
        }

        private static string Normalize(string path)
        {
            return path.Replace('\\', '/').TrimStart('/');
        }
    }
}
