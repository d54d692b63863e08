/*
 * Sends analytics events from background threads. on() queues events. A writer thread encodes each
 * one as a URL-encoded line, appends it through EventsWriter, and rotates the file about every 4
 * seconds. A sender thread posts numbered files, and lines that failed to reach disk, to each
 * server in order until one answers HTTP 200. start must run before on(), because it creates the
 * queues. stop clears is_inited so both loops end, and pause makes both sleep in 5-second steps.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;

namespace sylavex
{

public class Client
{
    /// <summary>
    /// Sent with every request as the _v query parameter.
    /// </summary>
    private const string CLIENT_VERSION = "u2";

    /// <summary>
    /// The cap on encoded_events; enqueueEncoded drops lines beyond it.
    /// </summary>
    private const int MAX_EVENTS_IN_MEMORY = 1000;

    private bool is_inited = false;
    private bool is_paused = false;

    Thread th_write = null;
    Thread th_send  = null;

    Queue<IStatsEvent> events;
    Queue<string> encoded_events;

    private EventsWriter ewriter = null;

    private List<string> server_urls = new List<string>();

    private string api_key = string.Empty;
    private Dictionary<string, string> req_query = null;

    public LogFunc log_func;

    public Client()
    {
    }

    /// <summary>
    /// The key and the server list are assigned before the is_inited check, so a repeated call
    /// still replaces them even though it creates nothing new.
    /// </summary>
    public void start(string log_path, string api_key_, List<string> server_urls_ = null)
    {
        api_key = api_key_;
        if (server_urls_ != null)
        {
            server_urls = server_urls_;
        }
        else
        {
            server_urls = new List<string>(3);
            server_urls.Add("http://stats.example/s/");
            server_urls.Add("http://203.0.113.10/s/");
            server_urls.Add("http://203.0.113.11/s/");
        }

        lock(this)
        {
            if (is_inited)
                return;

            is_inited = true;
        }

        req_query = new Dictionary<string, string>();

        events = new Queue<IStatsEvent>();
        encoded_events = new Queue<string>();

        //NOTE: ~100Kb per file
        ewriter = new EventsWriter(log_path, 100 * 1024);

        // Background threads do not keep the process alive on exit.
        th_write = new Thread (new ThreadStart(() => runWrite())) { IsBackground = true };
        th_send = new Thread (new ThreadStart(() => runSend())) { IsBackground = true };

        th_write.Start();
        th_send.Start();
    }

    public void destroy()
    {
        // Thread.Abort is not supported on .NET: both loops end once is_inited is cleared.
        stop();
    }

    public void stop()
    {
        // Both loops test is_inited only at the top of each pass, so they finish the current pass,
        // including any sleep, before exiting.
        is_inited = false;
    }

    public void pause()
    {
        is_paused = true;
    }

    public void resume()
    {
        is_paused = false;
    }

    private void runWrite()
    {
        DateTime last_rotation = DateTime.UtcNow;
        var fields = new Dictionary<string, string>();

        while(is_inited)
        {
            try
            {
                if (pauseSleep())
                    continue;

                // Count is read outside the lock, so Dequeue sits in a try. An empty queue gives
                // null, and that iteration is skipped.
                while (events.Count > 0)
                {
                    IStatsEvent ev = null;
                    lock(events) {
                        try {
                            ev = events.Dequeue();
                        }
                        catch(Exception e) {
                            ev = null;
                        }
                    }

                    if (ev == null)
                        continue;

                    fields.Clear();
                    string line = encode(ev.getFields(fields));
                    // If the disk write fails, the line stays in memory so the sender thread can
                    // post it directly.
                    if (!ewriter.write(line))
                        enqueueEncoded(line);
                }

                // Rotation happens at most once per 4 seconds, with 500 ms sleeps in between. This
                // way a file becomes ready to send within seconds even when it is under the size
                // limit.
                if ((DateTime.UtcNow - last_rotation).TotalSeconds < 4 )
                {
                    //NOTE: arbitrary delay
                    Thread.Sleep(500);
                    continue;
                }

                last_rotation = DateTime.UtcNow;

                ewriter.rotate();
            }
            catch(Exception e) {
                debug("Exception: " + e.ToString());
                Thread.Sleep(4000);
            }
        }
    }

    private void runSend()
    {
        while (is_inited)
        {
            if (pauseSleep())
                continue;

            try
            {
                string[] lines = null;

                // The lines are copied and the queue cleared under the lock, so on() and
                // enqueueEncoded are not blocked during network calls.
                lock(encoded_events) {
                    if (encoded_events.Count > 0) {
                        lines = encoded_events.ToArray();
                        encoded_events.Clear();
                    }
                }

                if (lines != null)
                {
                    for (int i = 0; i < lines.Length; ++i)
                    {
                        string line = lines[i];
                        // One request id is shared by every server tried for this line in this
                        // pass.
                        Guid req_uid = Guid.NewGuid();
                        byte[] data = System.Text.Encoding.ASCII.GetBytes(line + " ");
                        bool result = false;
                        // Servers are tried in list order, and the first one that returns 200
                        // stops the loop.
                        for (int s = 0; s < server_urls.Count; ++s)
                            if ((result = trySendLineToServer(server_urls[s], data, req_uid)))
                                break;

                        if (!result)
                            enqueueEncoded(line);
                    }
                }

                string file_name = ewriter.getFileForSend();
                if (file_name == null || file_name.Length == 0)
                {
                    Thread.Sleep(500);
                    continue;
                }

                //NOTE:
                //  single unique id per sending, it will be resent as is
                //  in case of various failures
                Guid file_req_uid = Guid.NewGuid();

                bool success = false;
                for (int s = 0; s < server_urls.Count; ++s)
                    if ((success = trySendToServer(server_urls[s], file_name, file_req_uid)))
                        break;

                // The file is deleted only after a success. Otherwise the same lowest-numbered
                // file is tried again after 4 seconds.
                if (success)
                    File.Delete(file_name);
                else
                {
                    debug("Failed send");
                    Thread.Sleep(4000);
                }
            }
            catch(Exception e) {
                debug("Exception: " + e.ToString());
                Thread.Sleep(4000);
            }
        }
    }

    private bool trySendToServer(string server_url, string file_name, Guid req_uid)
    {
        try
        {
            debug("Send file " + file_name + " to " + server_url);

            // Files get a 20-second timeout, while single lines get 3 seconds.
            var req = createReq(server_url, req_uid, 20000);

            bool success = false;

            using(var fs = File.Open(file_name, FileMode.Open))
            {
                // ContentLength is set to the file size, and the body is streamed in 10 KB chunks.
                req.ContentLength = fs.Length;

                using(var rs = req.GetRequestStream())
                {
                    var buf = new byte[10 * 1024];

                    int nbytes = 0;
                    while((nbytes = fs.Read(buf, 0, buf.Length)) > 0)
                    {
                        rs.Write(buf, 0, nbytes);
                    }

                    using(HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                        success = (int)response.StatusCode == 200;
                }
            }

            return success;
        }
        catch(Exception e)
        {
            debug("Exception: " + e.ToString());
        }

        return false;
    }

    private bool trySendLineToServer(string server_url, byte[] data, Guid req_uid)
    {
        try
        {
            debug("Send to " + server_url);

            bool success = false;
            var req = createReq(server_url, req_uid, 3000);

            req.ContentLength = data.Length;

            using(var rs = req.GetRequestStream())
            {
                rs.Write(data, 0, data.Length);

                using(HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                    success = (int)response.StatusCode == 200;
            }

            if (success)
                debug("success");
            else
                debug("fail");

            return success;
        }
        catch(Exception e)
        {
            debug("Exception: " + e.ToString());
        }

        return false;
    }

    private HttpWebRequest createReq(string server_url, Guid req_uid, int timeout)
    {
        HttpWebRequest req = null;

        // req_query is reused for every request and guarded by its own lock. It holds the key, the
        // Unix time in seconds, the version and the request id.
        lock(req_query)
        {
            req_query.Clear();
            req_query["k"] = api_key;
            req_query["t"] = string.Format("{0}", unixstamp());
            req_query["_v"] = CLIENT_VERSION;
            req_query["ruid"] = req_uid.ToString();

            req = (HttpWebRequest)WebRequest.Create(server_url + "?" + encode(req_query));
        }

        req.Method = "POST";
        req.ContentType = "application/x-www-form-urlencoded";
        req.Timeout = timeout;
        return req;
    }

    private void enqueueEncoded(string line)
    {
        lock(encoded_events) {
            // At the cap, new lines are dropped and older ones kept.
            if (encoded_events.Count < MAX_EVENTS_IN_MEMORY)
                encoded_events.Enqueue(line);
        }
    }

    private void debug(string message)
    {
        if (log_func != null)
            log_func("[sylavex] " + message);
    }

    private bool pauseSleep()
    {
        if (!is_paused)
            return false;

        // After sleeping, this returns true so the caller skips the rest of its pass.
        Thread.Sleep(5000);

        return true;
    }

    /// <summary>
    /// Escapes each key and value, joins them as key=value pairs with '&amp;', and removes the
    /// trailing '&amp;'; {a:"f", c:"2"} becomes "a=f&amp;c=2". Pairs follow dictionary enumeration
    /// order.
    /// </summary>
    private string encode(Dictionary<string, string> fields)
    {
        string content = String.Empty;
        foreach (var item in fields)
        {
            content += Uri.EscapeDataString(item.Key) + "=" + Uri.EscapeDataString(item.Value) + "&";
        }
        return content.Substring(0, content.Length - 1);
    }

    public static long unixstamp()
    {
        // Returns whole seconds since the Unix epoch in UTC, truncated.
        return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }

    /// <summary>
    /// Null events are ignored. This only enqueues, and encoding happens later on the writer
    /// thread.
    /// </summary>
    public void on(IStatsEvent e)
    {
        if (e == null)
            return;

        lock(events)
        {
            events.Enqueue(e);
        }
    }
}

}
