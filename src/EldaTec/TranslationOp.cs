/*
 * Translates text through a remote HTTP translation service, either directly through translation
 * or on a background thread through GetSyncTraanslateStr, which keeps a cache keyed by id. Unless
 * the target is kor or jp, colour tags and a few symbols are swapped for fixed tokens before
 * sending and swapped back after. The JSON reply is parsed into TranslationResult, and its
 * segments are joined with newlines. Each thread writes its own mData, so StartTranslate reads the
 * reported source language and any error from it right after translationResult returns. In
 * mAllTranslate an id maps to null while its request runs and to the finished TranslateDate
 * afterwards.
 */
using System;
using UnityEngine;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Security.Cryptography;

namespace EldaTec {

/// <summary>
/// JsonUtility fills these fields by name, so they must match the keys in the reply; each object is
/// one segment of source and translated text.
/// </summary>
[Serializable]
public class Translation
{
    public string src;
    public string dst;
}

/// <summary>
/// Shape of the parsed reply; translation checks trans_result for null and for a length of zero
/// before reading it.
/// </summary>
public class TranslationResult
{
    public string from;
    public string to;
    //保持名字不变，后面的Internet service要用
    public Translation[] trans_result = new Translation[0];
}

public static class TranslationOp
{
    /// <summary>
    /// Tokens swapped in before the request and swapped back afterwards; any token that already
    /// occurs in the real text would also be turned back into its symbol.
    /// </summary>
    private static string Flag_And = "5fq2b";
    private static string Flag_LA = "7a8d9xc5";
    private static string Flag_RA = "45er1df3w";
    private static string Flag_RRA = "324eqw54";
    private static string Flag_JING = "52fs2e8f";
    private static string Flag_BAIFENBI = "e1r2te3";

    /// <summary>
    /// One background request. StartTranslate fills Result and overwrites mFrome with the language
    /// that the reply reported.
    /// </summary>
    public class TranslateDate
    {
        public string mSourse;
        public string mFrome;
        public string mTo;
        public string Result;
        public string ID;
        public CommonDelegate.DelegateVoid_String_String_String_String mGameCallBack;
        public TranslateDate(CommonDelegate.DelegateVoid_String_String_String_String callback, string Sourse, string From, string To, string ID)
        {
            mSourse = Sourse;
            mFrome = From;
            mTo = To;
            mGameCallBack = callback;
            Result = string.Empty;
            this.ID = ID;
        }
    }

    // Worker threads store their results while the main thread asks for others.
    public static System.Collections.Concurrent.ConcurrentDictionary<string,TranslateDate> mAllTranslate = new System.Collections.Concurrent.ConcurrentDictionary<string, TranslateDate>();

    /// <summary>
    /// There is one instance per thread, so concurrent StartTranslate threads don't overwrite each
    /// other; a caller must read it on the same thread, right after translation returns.
    /// </summary>
    [ThreadStatic]
    public static TranslationData mData;
    /// <summary>
    /// Runs translation and keeps only the joined, restored text, dropping from and error.
    /// </summary>
    public static string translationResult(string source, string from, string to)
    {
        return translation(source, from, to).dst;
    }

    /// <summary>
    /// Masks tags and symbols the translation service would alter, calls it, then joins the
    /// returned segments with newlines and restores the masks. Writes into mData, which each
    /// thread holds for itself.
    /// </summary>
    public static TranslationData translation(string source, string from, string to) {
        mData = new TranslationData();
        mData.src = source;
        mData.to = to;
        string res = string.Empty;
        // Korean and Japanese targets skip both the masking here and the restoring below.
        if (to != "kor" && to != "jp")
        {
            //替换百度翻译不能使用的字符
            source = source.Replace("&", Flag_And);
            source = source.Replace("%", Flag_BAIFENBI);
            // "<color=#" and "</color>" are masked before ">" and "#", which would otherwise break
            // them apart: "<color=#ff0000>Hi</color>" becomes Flag_LA, "ff0000", Flag_RA, "Hi",
            // Flag_RRA.
            source = source.Replace("<color=#", Flag_LA);
            source = source.Replace("</color>", Flag_RRA);
            source = source.Replace(">", Flag_RA);
            source = source.Replace("#", Flag_JING);
        }

        // On a network failure this returns an empty string and puts the exception message into
        // mData.error.
        string reJson = GetTranslationFromBaiduFanyi(source,from,to, out mData.error);
        TranslationResult resultObj = null;
        // An empty reply leaves res empty, so dst comes back as "".
        if (!string.IsNullOrEmpty(reJson))
        {
            resultObj = JsonUtility.FromJson<TranslationResult>(reJson);
            if (resultObj != null && resultObj.trans_result != null && resultObj.trans_result.Length > 0)
            {
                mData.from = resultObj.from;
                // Each pass appends one segment and then reruns the restore steps over all of res;
                // text restored earlier holds no tokens, so repeating the steps changes nothing
                // there.
                for (int i = 0; i < resultObj.trans_result.Length; i++)
                {
                    res += resultObj.trans_result[i].dst;
                    if (i < resultObj.trans_result.Length - 1)
                    {
                        res += "\n";
                    }

                    if (to != "kor" && to != "jp")
                    {
                        //替回百度翻译不能使用的字符
                        res = res.Replace(Flag_And, "&");
                        res = res.Replace(Flag_BAIFENBI, "%");
                        res = res.Replace(Flag_LA, "<color=#");
                        res = res.Replace(Flag_RRA, "</color>");
                        res = res.Replace(Flag_RA, ">");
                        res = res.Replace(Flag_JING, "#");
                    }

                    // Restores placeholders that came back with inner spaces, e.g. "{ 1 }" to
                    // "{1}", so string.Format still finds them; only indexes 0 to 4 are handled.
                    if (res.IndexOf("{") > -1 && res.IndexOf("}") > -1)
                    {
                        res = res.Replace("{ 0 }", "{0}");
                        res = res.Replace("{ 1 }", "{1}");
                        res = res.Replace("{ 2 }", "{2}");
                        res = res.Replace("{ 3 }", "{3}");
                        res = res.Replace("{ 4 }", "{4}");
                    }

                    // Turns a full-width "＆" in the result into an ASCII "&".
                    if (res.IndexOf("＆") > -1)
                    {
                        res = res.Replace("＆", "&");
                    }
                }
            }
            else
            {
                // A reply that parses but has no segments is appended to error, so the caller
                // receives the raw JSON.
                mData.error += reJson;
            }
        }
        mData.dst = res;
        return mData;
    }

    /// <summary>
    /// Builds a GET URL carrying the text, the languages, the app id, a salt and an MD5 sign of
    /// appid+q+salt+key, then downloads the reply synchronously, blocking the calling thread.
    /// </summary>
    private static string GetTranslationFromBaiduFanyi(string q, string from, string to, out string error)
    {
        string appid = "YOUR_APP_ID";
        string key = "YOUR_SECRET_KEY";
        string strRes = string.Empty;

        string sFrome = from.ToString().ToLower();
        string sRes = to.ToString().ToLower();

        // The salt is the current millisecond, 0 to 999, and is both sent and mixed into the sign.
        string salt = DateTime.Now.Millisecond.ToString();
        // Line breaks are replaced before the sign is computed, so the sign covers exactly the q
        // that is sent.
        q = q.Replace("\n", "  ").Replace("\r", "  ");

        string md5str = GetMD5WithString(appid + q + salt + key);

        StringBuilder urlsb = new StringBuilder();

        // GAME_TRANSLATE_URL points the service at another address (a stand-in on this machine).
        urlsb.Append(Environment.GetEnvironmentVariable("GAME_TRANSLATE_URL") ?? "http://api.fanyi.baidu.com/api/trans/vip/translate");
        urlsb.Append("?q=");
        // Only the URL gets the escaped text; the sign was computed on the unescaped q.
        urlsb.Append(WWW.EscapeURL(q));
        urlsb.Append("&from=");
        urlsb.Append(sFrome);
        urlsb.Append("&to=");
        urlsb.Append(sRes);
        urlsb.Append("&appid=");
        urlsb.Append(appid);
        urlsb.Append("&salt=");
        urlsb.Append(salt);
        urlsb.Append("&sign=");
        urlsb.Append(md5str);

        // error stays empty on success; any exception is caught, and its message comes back here
        // along with an empty reply.
        error = string.Empty;
        WebClient wc = new WebClient();
        try {
            strRes = wc.DownloadString(urlsb.ToString());
        } catch (Exception e) {
            strRes = string.Empty;
            error = e.Message;
        }
        wc.Dispose();
        return strRes;
    }

    /// <summary>
    /// For a finished id, the cached result goes to the callback at once; a pending id (null entry)
    /// gets nothing; a new id is marked pending and handed to a new thread, whose callback then
    /// runs on that worker thread.
    /// </summary>
    public static void GetSyncTraanslateStr(CommonDelegate.DelegateVoid_String_String_String_String Callbacks,
                                            string Suorse,string Frome,string To,string id)
    {
        if (mAllTranslate.ContainsKey(id))
        {
            TranslateDate date = mAllTranslate[id];
            if (Callbacks != null)
            {
                if (date != null)
                {
                    Callbacks(date.mSourse, date.Result, date.mFrome, date.ID);
                }
            }
        }
        else
        {
            // The null entry marks the id as in progress, so later calls for it neither start a
            // second thread nor receive a result until it finishes.
            mAllTranslate[id] = null;
            Thread setSyncThread;
            setSyncThread = new Thread(new ParameterizedThreadStart(StartTranslate));
            setSyncThread.Start(new TranslateDate(Callbacks, Suorse, Frome, To, id));
        }
    }

    /// <summary>
    /// Thread entry point; the argument is the TranslateDate built in GetSyncTraanslateStr.
    /// </summary>
    static private void StartTranslate(System.Object Gameobjeect)
    {
        TranslateDate TranDate = (TranslateDate)Gameobjeect;
        TranDate.Result = translationResult(TranDate.mSourse, TranDate.mFrome, TranDate.mTo);
        // Reads this thread's mData, which translationResult has just filled.
        TranDate.mFrome = mData.from;
        if (TranDate.mGameCallBack != null)
        {
            TranDate.mGameCallBack(TranDate.mSourse, TranDate.Result, TranDate.mFrome,TranDate.ID);
        }
        // The entry is stored after the callback, so a lookup made from inside the callback still
        // finds it pending. A failed request is not kept, so the id can be asked for again.
        if (string.IsNullOrEmpty(mData.error))
        {
            mAllTranslate[TranDate.ID] = TranDate;
        }
        else
        {
            mAllTranslate.TryRemove(TranDate.ID, out _);
        }
    }

    /// <summary>
    /// Returns the UTF-8 MD5 digest as 32 lowercase hex characters, two per byte; null input gives
    /// null.
    /// </summary>
    private static string GetMD5WithString(string input)
    {
        if (input == null)
        {
            return null;
        }

        MD5 md5Hash = MD5.Create();

        byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

        StringBuilder buffer = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            buffer.Append(data[i].ToString("x2"));
        }

        return buffer.ToString();
    }
}

}
