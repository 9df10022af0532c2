// Stand-in for the wodHttpDLX COM component (WeOnlyDo), written from the project's callers.
namespace wodHttpDLXComLib
{
    public enum HttpStates
    {
        cnctd = 1,
        eHttpIdle,
        eHttpActive,
        eHttpWaiting
    }

    public enum HttpAuthentications
    {
        hanNone
    }

    public enum SecureProtocols
    {
        spHTTP
    }

    public delegate void DoneEventHandler(int errorCode, string errorText);

    public delegate void ProgressEventHandler(int pos, int bytes);

    public interface IwodHttpDLXCom
    {
        wodHttpRequest Request { get; }
    }

    public class wodHttpRequest
    {
        public string Accept;
        public string UserAgent;
        public string Filename;
        public string Body;
    }

    public class wodHttpResponse
    {
        public string Body;
    }

    public class wodHttpDLXComClass : wodHttpDLXCom
    {
    }
}
