/*
 * WebClient whose HTTP requests use one configurable timeout, in milliseconds, for both the
 * connection and read/write, defaulting to 30000 (30 seconds).
 */
using System;
using System.Net;

public class WebClientPro : WebClient
{
    //超时时间(毫秒)
    public int TimeOut { get; set; }

    public WebClientPro(int timeOut = 30000)
    {
        this.TimeOut = timeOut;
    }
    protected override WebRequest GetWebRequest(Uri address)
    {
        HttpWebRequest result = base.GetWebRequest(address) as HttpWebRequest;
        // Requests that are not HttpWebRequest keep the base defaults.
        if (result == null)
        {
            return base.GetWebRequest(address);
        }
        result.Timeout = this.TimeOut;
        result.ReadWriteTimeout = this.TimeOut;
        return result;
    }
}
