/*
 * Handles text commands from the server and drives HTTP file transfers for documents.
 * HandleCommand splits each command, picks an action from one field, and either starts a download
 * with GetFile, records a result on the matching row of the documents table, or passes the command
 * on to coCommand. The SendPathFile and SendFile overloads store a callback object in
 * Base.coUpload and then start a non-blocking PUT upload. A timer handler posts the login code to
 * the server whenever the client is free.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data;
using System.Data.Sql;
using System.Timers;
using wodHttpDLXComLib;


namespace PriteVik
{
/// <summary>
/// Intf
/// </summary>
public partial class Intf : Base
{
  private void HandleCommand(string cmd)
  {
    Utils.WriteLog("processCommand: " + cmd);

    // The command needs at least five fields. The field at index 4 picks the action, index 2 holds
    // the main argument, and index 3 holds a nested payload.
    string[] mes, command = cmd.Split(ConstantsBase.SPL[0]);
    switch (command[4])
    {
      case "DOCUMENT":
        lastResultText = command[2];
        // The suffix is the last four characters of the raw command. For example, a command ending
        // in ".pdf" gives ".pdf".
        fileSuffix = cmd.Substring(cmd.Length - 4, 4);
        GetFile("PSGSDLD", lastResultText); // download from BRANEREX
        return;
      case "STARTVERIFYFILE":
        // The call goes through Invoke, so the verify timer is enabled on the UI thread. It only
        // runs when coGetData is set.
        if (coGetData != null)
          Invoke(Intf.timerVerifyFileEnabled, new object[] { coGetData.fileNameVerify });
        return;
      case "CHECKIN":
        lastCommandText = command[2];
        // The payload is split on SPL2[2] and the second piece is kept. That piece is split again
        // on SPL2[3], and its first two parts are passed to GetFile.
        mes = command[3].Split(ConstantsBase.SPL2[2])[1].Split(ConstantsBase.SPL2[3]);
        GetFile(mes[0], mes[1]);
        return;
      case "PUTDOCUMENT":
        next_command = "put:" + command[2];
        lastCommandText = command[2];
        // Unlike CHECKIN, this uses parts 1 and 2 and skips part 0.
        mes = command[3].Split(ConstantsBase.SPL2[2])[1].Split(ConstantsBase.SPL2[3]);
        isTemp = false;
        System.Threading.Thread.Sleep(100);
        GetFile(mes[1], mes[2]);
        return;
      case "RESULT":
        cmdResult = command[2];
        System.Threading.Thread.Sleep(100);
        // Each block runs only while its flag is false, and it sets the flag first. A repeated
        // RESULT therefore skips the block until the flag is cleared again.
        if (!Base.bDownloadDoc)
        {
          Base.bDownloadDoc = true;
          ActiveInterface.pDownloading.Visible = true;
          // Rows match on id, table and module, ignoring case and surrounding spaces. Each
          // matching row gets the MD5 of the local file.
          foreach (DataRow row in documents.Rows)
            if (row[ConstantsBase.GeneralIDTAG].ToString().Trim().ToLower() == Intf.document.Trim().ToLower() &&
              row[ConstantsBase.AttachTableTAG].ToString().Trim().ToLower() == Intf.categorie.Trim().ToLower() &&
              row[ConstantsBase.ModuleidTAG].ToString().Trim().ToLower() == Intf.modul.Trim().ToLower())
            {
              row[ConstantsBase.MD5fileTAG] = Utils.MD5File(ApplicationStartupPath + @"\" + Intf.fileName);
              ViewDocument(Intf.fileName);
            }
        }

      // last docs
      if (!Base.bDownloadDocs)
          {
            Base.bDownloadDocs = true;
            foreach (DataRow row in documents.Rows)
            if (row[ConstantsBase.GeneralIDTAG].ToString().Trim().ToLower() == Intf.document.Trim().ToLower() &&
              row[ConstantsBase.AttachTableTAG].ToString().Trim().ToLower() == Intf.categorie.Trim().ToLower() &&
              row[ConstantsBase.ModuleidTAG].ToString().Trim().ToLower() == Intf.modul.Trim().ToLower())
            {
              row[ConstantsBase.MD5fileTAG] = Utils.MD5File(ApplicationStartupPath + @"\" + Intf.fileName);
              ClearPendingDocument();
            }
          }
        return;
      case "GETFILE":
        fileInfo = command[2];
        // The argument holds three parts: remote directory, local folder and company code.
        remoteDirectory = fileInfo.Split(ConstantsBase.SPL2[2])[0];
        localFolder = fileInfo.Split(ConstantsBase.SPL2[2])[1];
        companyCode = fileInfo.Split(ConstantsBase.SPL2[2])[2];
        isTemp = true;
        isdfile = true;
        lastCommandText = branchCode;
        mes = remoteDirectory.Split(ConstantsBase.SPL2[3]);
        GetFile(mes[0], mes[1]);
        return;
      case "LOGOUT":
        // The elapsed time is measured from branerexFirstDate.
        branerexTime = DateTime.Now - Intf.branerexFirstDate;
        Utils.WriteLog("branerexTime: " + branerexTime.TotalMilliseconds.ToString());
        if (coCommand != null)
        {
          Utils.WriteLog("onlyme:1");
          Base.result_command = "result" + commandParameter;
          ((Base)coCommand).Accept("result" + commandParameter);
        }
        return;
    }
    // Cases handled above return early and are never forwarded. Only unknown actions reach
    // coCommand with the raw text.
    if (coCommand != null)
    {
      ((Base)coCommand).Accept(cmd);
    }
  }
  public void SendPathFile(string _path, object _obj)
  {
    // The callback object is stored before the upload starts, so it is already set when transfer
    // events arrive.
    Base.coUpload = _obj;
    SendPathFile(_path);
  }
  public void SendFile(string _fileName, object _obj)
  {
    Base.coUpload = _obj;
    SendFile(_fileName);
  }
  /// <summary>
  /// SendPathFile
  /// </summary>
  public void SendPathFile(string _path)
  {
    // If the file is missing, a message is shown and no transfer state is changed.
    if (!File.Exists(_path))
    {
      System.Windows.Forms.MessageBox.Show(Base.GetIntl(ConstantsBase.Upload_failed__File_not_exist_), Base.GetIntl(ConstantsBase.Attention_),
        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return;
    }
    isfile = true;
    Intf.direction = 1;
    progres = 0;
    cmdResult = "";
    // If the client is busy, the flags are still reset but nothing is sent.
    if (httpUploadDownload.State == 0 || httpUploadDownload.State == HttpStates.eHttpIdle)
    {
      httpUploadDownload.Blocking = false;
      httpUploadDownload.Request.Filename = _path;
      httpUploadDownload.Request.Accept = "application/octet-stream";
      httpUploadDownload.Request.UserAgent = "VB WinINET Request";
      httpUploadDownload.Put("\\" + Intf.PutFileDocCode + "?");
    }
  }
  private void OnVerifyTimerElapsed(object sender, ElapsedEventArgs e)
  {
    // A request is only posted when the client is neither active nor waiting, so timer ticks never
    // overlap a running request.
    if (httpClientDlx.State != HttpStates.eHttpActive && httpClientDlx.State != HttpStates.eHttpWaiting)
    {
      httpClientDlx.Blocking = false;
      httpClientDlx.Request.Body = _screen.logincode + "/";
      httpClientDlx.Request.Accept = "application/octet-stream";
      httpClientDlx.Request.UserAgent = "VB WinINET Request";
      httpClientDlx.Post("GetCMPDOCSA");
    }
  }
}
}
