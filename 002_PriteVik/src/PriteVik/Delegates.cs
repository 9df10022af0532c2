/*
 * Declares delegate types for callbacks. They cover the completion of a wodHttpDLX HTTP request
 * with an error code and text, enabling of timers, local insert, delete and update on a Base form,
 * and checks on a file and a download.
 */
using System.Data;
using wodHttpDLXComLib;

namespace PriteVik
{
    public delegate void DoneDelegate(wodHttpDLXCom http, int errorCode, string errorText);
    public delegate void TimerWGetDataEnabled();
    public delegate void TimerGetDataEnabled();
    public delegate void InsertLocalDelegate(Base obj, DataRow row);
    public delegate void DeleteLocalDelegate(Base obj);
    public delegate void UpdateLocalDelegate(Base obj);
    public delegate void TimerVerifyFileEnabled(string file);
    public delegate void TimerVerifyDownloadDelegate();
}
