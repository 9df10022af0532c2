// Stand-in for the wodHttpDLX COM component (WeOnlyDo), written from the project's callers.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace wodHttpDLXComLib
{
    public class wodHttpDLXCom : IwodHttpDLXCom
    {
        public HttpStates State;
        public bool Blocking;
        public string LicenseKey;
        public string URL;
        public string Hostname;
        public int Port;
        public string Login;
        public string Password;
        public HttpAuthentications Authentication;
        public SecureProtocols Secure;
        public wodHttpRequest Request { get; } = new wodHttpRequest();
        public wodHttpResponse Response = new wodHttpResponse();

        public event DoneEventHandler Done;
        public event ProgressEventHandler Progress;

        private HttpWebRequest web;
        private bool aborted;

        public void Post(string path)
        {
            Start("POST", path);
        }

        public void Put(string path)
        {
            Start("PUT", path);
        }

        public void Abort()
        {
            lock (this)
            {
                aborted = true;
                if (web != null)
                    web.Abort();
            }
        }

        private void Start(string method, string path)
        {
            aborted = false;
            Response.Body = null;
            State = HttpStates.cnctd;
            if (Blocking)
                Send(method, path);
            else
                new Thread(() => Send(method, path)) { IsBackground = true }.Start();
        }

        private void Send(string method, string path)
        {
            int errorCode = 0;
            string errorText = "";
            try
            {
                lock (this)
                {
                    if (aborted)
                        throw new WebException("Aborted", WebExceptionStatus.RequestCanceled);
                    web = (HttpWebRequest)WebRequest.Create("http://" + Hostname + ":" + Port + "/" + path.TrimStart('/', '\\'));
                }
                State = HttpStates.eHttpActive;
                web.Method = method;
                web.Proxy = null;
                web.Accept = Request.Accept;
                web.UserAgent = Request.UserAgent;
                if (!string.IsNullOrEmpty(Login))
                    web.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Login + ":" + Password));
                using (Stream body = method == "PUT" ? (Stream)File.OpenRead(Request.Filename) : new MemoryStream(Encoding.UTF8.GetBytes(Request.Body ?? "")))
                {
                    web.ContentLength = body.Length;
                    using (Stream stream = web.GetRequestStream())
                        Copy(body, stream, (int)body.Length);
                }
                State = HttpStates.eHttpWaiting;
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)web.GetResponse();
                }
                catch (WebException e) when (e.Response != null)
                {
                    response = (HttpWebResponse)e.Response;
                }
                using (response)
                {
                    Response.Body = Read(response);
                    if ((int)response.StatusCode / 100 != 2)
                    {
                        errorCode = (int)response.StatusCode;
                        errorText = response.StatusDescription;
                    }
                }
            }
            catch (Exception e)
            {
                WebException we = e as WebException;
                errorCode = (int)(aborted ? WebExceptionStatus.RequestCanceled : we != null ? we.Status : WebExceptionStatus.UnknownError);
                errorText = e.Message;
            }
            lock (this)
                web = null;
            if (Done != null)
                Done(errorCode, errorText);
            State = HttpStates.eHttpIdle;
        }

        private string Read(HttpWebResponse response)
        {
            MemoryStream body = new MemoryStream();
            using (Stream stream = response.GetResponseStream())
                Copy(stream, body, (int)response.ContentLength);
            return Encoding.UTF8.GetString(body.ToArray());
        }

        private void Copy(Stream from, Stream to, int bytes)
        {
            byte[] buffer = new byte[65536];
            int pos = 0;
            int n;
            while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
            {
                to.Write(buffer, 0, n);
                pos += n;
                if (Progress != null)
                    Progress(pos, bytes < 0 ? pos : bytes);
            }
        }
    }
}
