/*
 * Captures Unity errors and exceptions and writes each one, with its stack trace, into an
 * in-memory UTF-8 log. The log is uploaded to the log server once five errors have built up or the
 * buffer grows past 10 KB. DebugManager registers LogHandler in Awake, and on destroy it
 * unregisters the handler and disposes the buffer. The nested FileHandler owns the memory stream
 * and its writer and is rebuilt on demand after disposal. It resets its buffer as soon as the
 * contents are copied into an upload form. The class also exposes an FPS counter found on the same
 * object and a set of public display toggles.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FpsCounter = net.evtanex.FPSCounter.FramerateCounter;

public class DebugManager : Singleton<DebugManager>
{
    private FpsCounter _fpsCounter;
    /// <summary>
    /// The component is looked up on the same GameObject once and cached. If it is absent, the
    /// field stays null and the lookup repeats on every access.
    /// </summary>
    public FpsCounter fpsCounter
    {
        get
        {
            if (_fpsCounter == null)
            {
                _fpsCounter = GetComponent<FpsCounter>();
            }
            return _fpsCounter;
        }
    }

    private const int k_max_error_count = 5;
    /// <summary>
    /// The limit is 10 * 1024 = 10240 bytes, compared against the buffer's stream length.
    /// </summary>
    private const int k_max_log_size = 10 * 1024;

    private int _errorCount = 0;

    public bool isShowRiver = true;
    public bool isShowItem = true;
    public bool isShowAI = true;
    public bool isShowJiaju = true;
    public bool isShowFangzi = true;
    public bool isShowWujian = true;
    public bool isShowZhiwu = true;
    public bool isShowCao = true;
    public bool isShowChe = true;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // The object survives scene loads, so this single callback stays in place for the life of
        // the app.
        Application.RegisterLogCallback(LogHandler);
    }

    public void SendLogToServer()
    {
        StartCoroutine(FileHandler.Instance.SendLogFileToServer());
    }

    protected void OnDestroy()
    {
        FileHandler.Instance.Dispose();
        Application.RegisterLogCallback(null);
    }

    private void LogHandler(string logString, string stackTrace, LogType logType)
    {
        // Only errors and exceptions are buffered. Warnings and plain logs go straight to the
        // threshold check.
        if (logType == LogType.Error || logType == LogType.Exception)
        {
            _errorCount++;

            var sb = new StringBuilder();
            sb.Append(string.Format("{0}\n" + "StackTrace({1}):\n", logString, logType.ToString()));
            // Each stack trace line is tab-indented. A trailing newline in the trace adds one
            // empty, tab-only line.
            string[] lines = stackTrace.Split(new char[] { '\n' });
            foreach (string line in lines)
            {
                sb.Append(string.Format("\t{0}\n", line));
            }
            FileHandler.Instance.WriteLog(sb.ToString());
        }

        // This check runs for every log type. After the fifth error _errorCount is 5, so an upload
        // starts and the count returns to 0. A buffer over 10240 bytes also triggers an upload,
        // even with fewer errors.
        if (_errorCount >= k_max_error_count || FileHandler.Instance.LogSize > k_max_log_size)
        {
            SendLogToServer();
            _errorCount = 0;
        }

    }

    /// <summary>
    /// Singleton class used to buffer logs in memory and send them to server.
    /// </summary>
    private class FileHandler
    {
        private static FileHandler _instance;

        private MemoryStream _memStream;
        private StreamWriter _streamWriter;

        private int _sendLogCount = 0;   // send log counter

        public FileHandler()
        {
            Init();
        }

        public static FileHandler Instance
        {
            get
            {
                // A handler disposed with an earlier DebugManager is made afresh.
                if (_instance == null || _instance._memStream == null)
                {
                    _instance = new FileHandler();
                }
                return _instance;
            }
        }

        public long LogSize
        {
            get
            {
                // The size reads 0 once the stream is disposed, so the threshold check cannot fire
                // on a disposed handler.
                if (_memStream != null)
                {
                    return _memStream.Length;
                }
                return 0;
            }
        }

        private void Init()
        {
            Dispose();
            _memStream = new MemoryStream();
            // UTF8Encoding(true) writes a byte order mark at the start of each new buffer.
            // AutoFlush makes Length include every WriteLog at once, and the size threshold
            // depends on that.
            _streamWriter = new StreamWriter(_memStream, new UTF8Encoding(true));
            _streamWriter.AutoFlush = true;
        }

        public void WriteLog(string s)
        {
            _streamWriter.WriteLine(s);
        }

        public IEnumerator SendLogFileToServer()
        {
            // With no URL nothing is sent, and the buffer is kept and keeps growing.
            if (String.IsNullOrEmpty(ServerManager.s_logServerUrl))
            {
                Debug.LogError("[DebugManager] log server url is empty!");
                yield break;
            }

            // The size note is written before the buffer is copied, so it is part of the upload.
            WriteLog(string.Format("[DebugManager] Sending {0} bytes...", _memStream.Length));
            _memStream.Seek(0, SeekOrigin.Begin);
            WWWForm form = new WWWForm();
            // The third send gives a name ending in _002.log. The counter advances on every
            // attempt, whether or not the upload succeeds, and Init does not reset it.
            string filename = string.Format("{0}_{1}_{2:D3}.log", U8SDKInterface.Instance.Username, Utils.GetTimeStamp(true), _sendLogCount++);
            form.AddField("filename", filename);
            string content = System.Text.Encoding.UTF8.GetString(_memStream.ToArray());
            form.AddField("content", content, System.Text.Encoding.UTF8);

            // Reset memory stream
            Init();

            // The buffer was already reset above. Errors logged while this request is pending go
            // into a new buffer, and the content of a failed upload is not sent again.
            WWW www = new WWW(ServerManager.s_logServerUrl, form);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("[DebugManager] upload log error: " + www.error);
            }
            else
            {
                Console.WriteLine("Log sent to server successfully");
            }
        }

        public void Dispose()
        {
            // Each field is set to null after closing, so a second call does nothing. Instance
            // treats the null stream as the signal to build a new handler.
            if (_memStream != null)
            {
                _memStream.Dispose();
                _memStream.Close();
                _memStream = null;
            }

            if (_streamWriter != null)
            {
                _streamWriter.Dispose();
                _streamWriter.Close();
                _streamWriter = null;
            }
        }
    }
}
