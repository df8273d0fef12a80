/*
 * Works out whether this machine reaches a check URL directly or through the system's default
 * proxy, and keeps the working proxy in a shared static field. CheckInternet is the entry point:
 * it stores the URL that the probe methods read, tries a direct or a proxied download, and records
 * a proxy success with a marker file beside the executable. On a later run that marker makes the
 * proxied probe go first. GetWebProxy then returns what the last CheckInternet call settled on,
 * null meaning a direct link.
 */
#region namespace

using System;
using System.Net;
using System.Windows.Forms;

#endregion namespace

namespace UP2015
{
    #region ClsPublic Class

    internal class ClsPublic
    {
        #region Constructors / Destructors

        public ClsPublic()
        {
        }

        #endregion Constructors / Destructors

        #region Public Static Methods

        /// <summary>
        /// Shared by all probe methods; CheckInternet overwrites it, so probes called before
        /// CheckInternet use this default.
        /// </summary>
        private static string torsalioWeb = "http://connectivity-check.example/";
        public static WebProxy SwebProxy = null;

        public static bool IsProxyUsed()
        {
            try
            {
                //Create a web connection to a known domain
                var myUri = new Uri(torsalioWeb);

                //Create a system proxy object
                var myProxy = WebProxy.GetDefaultProxy();

                //Pass in this machine/user's cedentials for authentication
                myProxy.Credentials = CredentialCache.DefaultCredentials;
                myProxy.UseDefaultCredentials = true;

                //Retrieve the proxy from the web connection
                Uri getProxyUri = myProxy.GetProxy(myUri);
                // GetProxy hands back the target URI itself when the request would bypass the
                // proxy, so any other URI means a proxy applies.
                if (getProxyUri != myUri)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure while querying the proxy settings is read as no proxy in use.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Trả về WebProxy nếu kết nối Internet phải dùng Proxy, trả về null nếu không dùng
        /// </summary>
        /// <returns>Proxy</returns>
        public static WebProxy GetProxyDefault()
        {
            try
            {
                // If no default proxy is set, Address is null and reading its Port throws, which
                // lands in the catch and yields null.
                var myProxy = WebProxy.GetDefaultProxy().Address + ":" + WebProxy.GetDefaultProxy().Address.Port.ToString();
                // Bypasses the proxy for local addresses, adds no bypass list and sends the
                // current user's credentials.
                return new WebProxy(myProxy, true, new string[0], CredentialCache.DefaultCredentials);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Trả về WebProxy nếu kết nối Internet phải dùng Proxy, trả về null nếu không dùng
        /// </summary>
        /// <returns>Proxy</returns>
        public static WebProxy GetWebProxy()
        {
            return SwebProxy;
        }

        public static bool IsUsedProxyToconnect()
        {
            try
            {
                using (var myWebClient = new WebClient())
                {
                    myWebClient.Credentials = CredentialCache.DefaultNetworkCredentials;
                    var myProxy = WebProxy.GetDefaultProxy().Address + ":" + WebProxy.GetDefaultProxy().Address.Port.ToString();
                    var wb = new WebProxy(myProxy, true, new string[0], CredentialCache.DefaultCredentials);
                    myWebClient.Proxy = wb;

                    // Opening the stream is enough to prove the URL is reachable; it is disposed
                    // without being read.
                    using (myWebClient.OpenRead(torsalioWeb))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool IsWithoutProxyToconnect()
        {
            try
            {
                using (var myWebClient = new WebClient())
                {
                    // A null Proxy makes WebClient connect directly instead of through the system
                    // proxy.
                    myWebClient.Proxy = null;
                    using (myWebClient.OpenRead(torsalioWeb))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool CheckInternet(string CheckDomain)
        {
            torsalioWeb = CheckDomain;
            try
            {
                var filePathNameExtProgram = "\\1proxy.inf";
                // The marker file means the proxied route worked on an earlier run, so that route
                // is tried first.
                if (System.IO.File.Exists(Application.StartupPath + filePathNameExtProgram))
                {
                    if (IsUsedProxyToconnect())
                    {
                        SwebProxy = GetProxyDefault();
                        return true;
                    }
                    else
                    {
                        // The proxied route failed, so the marker is removed before falling back
                        // to a direct probe.
                        System.IO.File.Delete(Application.StartupPath + filePathNameExtProgram);
                        if (IsWithoutProxyToconnect())
                        {
                            SwebProxy = null;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                if (IsWithoutProxyToconnect())
                {
                    SwebProxy = null;
                    return true;
                }
                if (IsUsedProxyToconnect())
                {
                    SwebProxy = GetProxyDefault();
                    // File.Create returns an open stream; disposing it releases the handle and
                    // leaves an empty marker file.
                    System.IO.File.Create(Application.StartupPath + filePathNameExtProgram).Dispose();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Any file error reports no connection and leaves SwebProxy unchanged.
                return false;
            }
        }

        #endregion Public Static Methods
    }

    #endregion ClsPublic Class
}
