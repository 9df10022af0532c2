using System;
using System.IO;
using Microsoft.Win32;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Net.Mime;
using System.Timers;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using wodHttpDLXComLib;
using System.Linq;
using iTextSharp.text;
using System.Security.Cryptography;
using Microsoft.CSharp;
using System.CodeDom;

namespace PriteVik
{
    public partial class Intf : Base
    {
        #region Methods

        /// <summary>
        /// Metoda care o implementeaza codul asociat evenimentului click
        /// pentru inchiderea tab-ului documentului curent
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnReportExited(object sender, EventArgs e)
        {
            if (Base.bReports)
            {
                // Clears the report process reference before the tab is handled.
                Base.branerexIntf.procReport = null;
            }
            if (this.Intf.bTabPage)
            {
                string key = string.Empty;
                // The tab is found by reference. If the same page is stored under several keys,
                // the last key wins.
                foreach (KeyValuePair<string, TabPage> pair in ActiveInterface.listTabPages)
                {
                    if (pair.Value == BranerexTabPage)
                    {
                        key = pair.Key;
                    }
                }
                // Only the tab whose Tag is the exiting report is closed. The dictionary entry and
                // the tab page are removed together to keep them in step.
                if (!string.IsNullOrEmpty(key) && BranerexTabPage.Tag.Equals(sender))
                {
                    ActiveInterface.listTabPages.Remove(key);
                    this.Intf.tcIntf.TabPages.Remove(BranerexTabPage);
                }
            }
        }

        /// <summary>
        /// Metoda care poate fi apelata
        /// pentru a deschide in Intf documentul aferent fileName.
        ///
        /// ViewDocument mai primeste drept parametru un array de obiecte,
        /// pastrat in argsDocument.
        /// </summary>
        ///
        ///
        /// <param name="_fileName"></param>
        /// <param name="_argsDocument"></param>

        public void ViewDocument(string _fileName, object[] _argsDocument)
        {
            // Stored before delegating, so the single-argument overload sees these arguments.
            this.Intf.argsDocument = _argsDocument;
            ViewDocument(_fileName);
        }

        private Boolean LocateDocument()
        {
            DataRow dr;
            IEnumerator enumerator = this.documents.Rows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    dr = (System.Data.DataRow)enumerator.Current;
                    // Rows are matched on "document". A matching row whose local file exists and
                    // whose MD5 equals "filemd5" does not stop the loop. The fields of the last
                    // matching row are the ones left in Intf.
                    if (Utils.StringEquals(dr["document"], this.Intf.document))
                    {
                        // The extension follows the module type: VFP modules get
                        // "<categorie>.scx", all others "<categorie>.dll". For example, categorie
                        // "Orders" becomes "Orders.dll".
                        if (Utils.StringEquals(ActiveInterface.typeModule, ModuleType.VFP))
                        {
                            this.Intf.fileName = String.Concat(dr["categorie"].ToString(), ".scx");
                        }
                        else
                        {
                            this.Intf.fileName = String.Concat(dr["categorie"].ToString(), ".dll");
                        }

                        // These fields are filled before the file check, so Intf describes the
                        // matched row even when a download starts.
                        this.Intf.document = dr["document"].ToString();
                        this.Intf.categorie = dr["categorie"].ToString();
                        this.Intf.modul = dr["modul"].ToString();
                        this.Intf.fileMD5 = dr["filemd5"].ToString();
                        this.Intf.fileDocID = dr["docid"].ToString();

                        // A missing local file and a changed one take the same path: request the
                        // file from the server, show the downloading panel and return true. The
                        // caller then knows a download is pending and the document cannot be
                        // loaded yet.
                        if (!File.Exists(String.Concat(ApplicationStartupPath, @"\", this.Intf.fileName)))
                        {
                            this.DownloadDetails(this.Intf.fileName, this.Intf.fileDocID);
                            // The command has the form "StartDownloader_" + fileName + "_", e.g.
                            // "StartDownloader_Orders.dll_". The trailing underscore is part of
                            // the command text.
                            this.send_command("StartDownloader_" + this.Intf.fileName + "_");
                            Base.bDownloadDoc = true;
                            this.Intf.pDownloading.Visible = true;
                            // Blocks the calling thread for 300 ms before reporting the download.
                            Thread.Sleep(300);
                            return true;
                        }

                        else if (String.IsNullOrEmpty(this.Intf.fileName) || Utils.MD5File(ApplicationStartupPath + @"\" + this.Intf.fileName) != this.Intf.fileMD5)
                        {
                            this.DownloadDetails(this.Intf.fileName, this.Intf.fileDocID);
                            this.send_command("StartDownloader_" + this.Intf.fileName + "_");
                            Base.bDownloadDoc = true;
                            this.Intf.pDownloading.Visible = true;
                            Thread.Sleep(300);
                            return true;
                        }
                    }
                }
            }
            finally
            {
                // Matches what foreach does with an enumerator: it is disposed only when it
                // implements IDisposable.
                if (enumerator is IDisposable)
                    (enumerator as IDisposable).Dispose();
            }
            // Returns false when no row matches, or when every matching file is present with the
            // expected MD5.
            return false;
        }

        /// <summary>
        /// Metoda de interpretare securizata pentru event-ul NodeTreeMouseClick.
        ///
        /// </summary>

        public void RunDocument()
        {
            // Nothing is loaded while aliases are present. The flags below stay unchanged in that
            // case.
            if (this.Intf.aliases.Count > 0)
            {
                return;
            }
            Base.bPopulateView = true;
            Base.bClosed = true;
            Base.bUpdateLastControl = true;
            LoadDLLDocumentView(this.Intf.fileName);
        }

        /// <summary>
        /// Metoda de interpretare securizata pentru event-ul NodeTreeMouseClick.
        ///
        /// </summary>
        /// <param name="_fileName"></param>

        public void RunDocument(string _fileName)
        {
            if (this.Intf.aliases.Count > 0)
            {
                return;
            }
            // The three flags are set before LoadDLLDocumentView runs.
            Base.bPopulateView = true;
            Base.bClosed = true;
            Base.bUpdateLastControl = true;
            LoadDLLDocumentView(_fileName);
        }

        /// <summary>
        /// Metoda de interpretare securizata pentru event-ul NodeTreeMouseClick.
        /// Incarca un document in intf pe baza unui obiect View
        ///
        /// </summary>
        /// <param name="_view"></param>

        public void RunDocumentView(View _view)
        {
            Base.bPopulateView = true;
            Base.bClosed = true;
            Base.bUpdateLastControl = true;
            // Unlike RunDocument, this overload has no aliases check and always loads.
            ActiveInterface.view = _view;
            LoadDLLDocumentView(_view.fileName);
        }

        /// <summary>
        /// Metoda de interpretare securizata pentru event-ul NodeTreeMouseClick.
        /// Incarca un document in intf pe baza unui obiect Lookup
        ///
        /// </summary>
        /// <param name="_lookup"></param>

        public void RunDocumentLookup(Lookup _lookup)
        {
            // Ignored while the loading panel is shown or aliases are present.
            if (this.Intf.pLoading.Visible || (this.Intf.aliases.Count > 0))
            {
                return;
            }
            Base.bPopulateView = true;
            Base.bClosed = true;
            Base.bUpdateLastControl = true;
            LoadDLLDocumentLookup(_lookup.fileName, BranerexMethods.BranerexStart, _lookup);
        }

        /// <summary>
        /// Metoda care o implementeaza codul asociat evenimentului click
        /// pentru stari colors
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnShowColorFormClicked(object sender, EventArgs e)
        {
            // A single color form is reused. A new one is created only if none exists yet or the
            // previous one was disposed, for example after it was closed.
            if (formColor == null || formColor.IsDisposed)
            {
                formColor = new FColor(this);
            }
            formColor.Show();
            formColor.BringToFront();
        }

        /// <summary>
        /// Metoda care o implementeaza codul asociat evenimentului click
        /// pentru iesire
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnCloseClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Metoda care o implementeaza codul asociat evenimentului click
        /// pentru Despre
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnShowAboutClicked(object sender, EventArgs e)
        {
            // About is blocked during loading, while aliases are present, or while bBlock is set.
            if (this.Intf.pLoading.Visible || (this.Intf.aliases.Count > 0) || bBlock)
            {
                return;
            }
            Despre formDespre = new Despre(this.Intf);
            formDespre.Show();
            formDespre.BringToFront();
        }

        /// <summary>
        /// Metoda care o implementeaza codul asociat evenimentului click
        /// pentru "Help"
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnShowHelpClicked(object sender, EventArgs e)
        {
            if (this.Intf.pLoading.Visible || (this.Intf.aliases.Count > 0) || bBlock)
            {
                return;
            }
            // The URL is built from resolved text pieces around the server address. The port in it
            // is the server port less a resolved offset, not the server port itself.
            string urlHelp = String.Concat(new object[]
            {
                Resources.StringResolver.Resolve(2140),
                _screen.server_ip,
                Resources.StringResolver.Resolve(919),
                _screen.server_port - Resources.IntResolver.Resolve(38364),
                Resources.StringResolver.Resolve(2155)
            });
            // With no basehelp set, the built-in HelpPage shows the URL. Otherwise basehelp is
            // started as a program with the URL as its argument.
            if ((string.IsNullOrEmpty(Utils.basehelp)))
            {
                HelpPage helpPage = new HelpPage(urlHelp, this.Intf);
                helpPage.Show();
                helpPage.BringToFront();
            }
            else
            {
                Process.Start(Utils.basehelp, urlHelp);
            }
        }

        /// <summary>
        /// Metoda send_command
        ///
        ///  Parametri
        ///   cmd: [sting] cod comanda
        ///
        ///   NOTA:
        ///   Activeaza serverul şi proceseaza o comanda.
        /// </summary>


        public void send_command(string cmd)
        {
            send_command(cmd, null);
        }

        /// <summary>
        /// Metoda send_command
        ///
        ///  Parametri
        ///   cmd: [sting] cod comanda
        ///   objectname: [object] control
        ///
        ///   NOTA:
        ///   Activeaza serverul şi proceseaza o comanda.
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="objectname"></param>

        public void send_command(string cmd, object objectname)
        {
            // The server gets a two-element array of command and control. The control is null when
            // called through the one-argument overload.
            this.send_command_server(new object[]
            {
                cmd,
                objectname
            });
        }

        /// <summary>
        /// Metoda send_command_dev
        ///
        ///  Parametri
        ///   cmd: [sting] cod comanda
        ///   objectname: [object] control
        ///
        ///   NOTA:
        ///   In modul de dezvoltare proceseaza comanda prin serverul de dezvoltare.
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="objectname"></param>

        public string send_command_dev(string cmd, object objectname)
        {
            if (Base.DevMode)
            {
                cmdResult = "SKIP";
                // cmdResult is set to "SKIP" before the call. The dev server's method is looked up
                // by name and receives the command and this form.
                MethodInfo methodInfo = Base.BranerexServerDev.GetType().GetMethod(BranerexMethods.BranerexServerRunCommandBranerexDev);
                if ((methodInfo != null))
                {
                    return methodInfo.Invoke(Base.BranerexServerDev, new object[]
                    {
                        cmd,
                        this
                    }).ToString();
                }
                throw new Exception("BranerexServerRunCommandBranerexDev not implemented !");
            }
            // Outside DevMode nothing is sent and the result is an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Metoda CreateHttpClient.
        ///
        ///   NOTA:
        ///   Activeaza o instanta HTTP
        /// </summary>

        private wodHttpDLXCom CreateHttpClient()
        {
            wodHttpDLXCom http = new wodHttpDLXCom();
            string LicenseHTTP = "<WODHTTP_LICENSE_KEY>";
            // The key is upper-cased before it is assigned to the client.
            http.LicenseKey = LicenseHTTP.ToUpper();
            this.ConfigureHttpConnection(http);
            return http;
        }

        /// <summary>
        /// Metoda OnUploadDownloadMessage.
        ///
        ///  NOTA: Asteapta raspuns
        /// </summary>
        ///
        ///
        /// <param name="errorCode"></param>
        /// <param name="errorText"></param>

        private void OnUploadDownloadMessage(int errorCode, string errorText)
        {
            this.ProcessTransferResponse(this.httpUploadDownload, errorCode, errorText);
        }

        /// <summary>
        /// Metoda de OnDataMessage.
        ///
        ///  NOTA: Asteapta raspuns
        ///
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorText"></param>

        private void OnDataMessage(int errorCode, string errorText)
        {
            this.ProcessResponse(this.httpData, errorCode, errorText);
        }

        /// <summary>
        /// Metoda de OnCmd1Message.
        ///
        ///  NOTA: Asteapta raspuns
        ///
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorText"></param>

        private void OnCmd1Message(int errorCode, string errorText)
        {
            this.ProcessResponse(this.httpCmd1, errorCode, errorText);
        }

        /// <summary>
        /// Metoda de OnCmd2Message.
        ///
        ///  NOTA: Asteapta raspuns
        ///
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorText"></param>

        private void OnCmd2Message(int errorCode, string errorText)
        {
            this.ProcessResponse(this.httpCmd2, errorCode, errorText);
        }

        /// <summary>
        /// Replies on this client are ignored. They never reach ProcessResponse, so they neither
        /// stop the repeat timer nor call doneHandler.
        /// </summary>
        private void OnIdleMessage(int errorCode, string errorText)
        {
        }

        /// <summary>
        /// Metoda ProcessResponse.
        ///
        ///   NOTA:
        ///   Asteapta si proceseaza raspunsul
        /// </summary>
        /// <param name="http"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorText"></param>

        private void ProcessResponse(wodHttpDLXCom http, int errorCode, string errorText)
        {
            // Stopped first, so ResendLastCommand does not fire again once any reply has arrived,
            // even one that is then ignored.
            this.CommandRepeatTimer.Stop();
            // A null body or a positive error code returns without calling doneHandler. A zero or
            // negative code goes on to it.
            if (http.Response.Body == null)
            {
                return;
            }
            if (errorCode > 0)
            {
                return;
            }
            if (this.Intf.direction == DataTransfer.download)
            {
                if (!isfile)
                {
                    // The body is split on a single character. The first field names the command
                    // and the second carries the result. Every branch that reads index 1 needs at
                    // least one separator in the body.
                    char[] separator = new char[] { (char)Resources.IntResolver.Resolve(38544) };
                    string body = http.Response.Body;
                    string command = body.Split(separator)[0];
                    // An unknown command leaves cmdResult as it was.
                    if (command == Resources.StringResolver.Resolve(19761))
                    {
                        cmdResult = body.Split(separator)[1];
                    }
                    else if (command == Resources.StringResolver.Resolve(1509))
                    {
                        cmdResult = body.Split(separator)[1];
                    }
                    else if (command == Resources.StringResolver.Resolve(19774))
                    {
                        cmdResult = body.Split(separator)[1];
                        // The delete list is cleared only for this command and only when its
                        // result equals the resolved value.
                        if (cmdResult == Resources.StringResolver.Resolve(1351))
                        {
                            this.Intf.deleteIDs.Clear();
                        }
                    }
                    else if (command == Resources.StringResolver.Resolve(19787))
                    {
                        if (body.Split(separator)[1].Contains(Resources.StringResolver.Resolve(1351)))
                        {
                            cmdResult = Resources.StringResolver.Resolve(1351);
                        }
                        else
                        {
                            cmdResult = "SKIP";
                        }
                    }
                    else if (command == Resources.StringResolver.Resolve(19812))
                    {
                        cmdResult = "SKIP";
                    }
                    else if (command == Resources.StringResolver.Resolve(19841))
                    {
                        if (body.Contains(Resources.StringResolver.Resolve(1030)))
                        {
                            cmdResult = body.Split(separator)[1];
                        }
                        else
                        {
                            cmdResult = Resources.StringResolver.Resolve(1351);
                        }
                    }
                }
            }
            // Invoke runs doneHandler on the form's thread and waits for it to finish.
            this.Invoke(this.doneHandler, new object[]
            {
                http,
                errorCode,
                errorText
            });
        }

        #endregion
    }
}
