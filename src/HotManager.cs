/*
 * Runs the startup update. It reads the bundled version file, loads the named data bundle at that
 * version from cache or by download, and hands it to DataManager. It then runs
 * ServerManager.LoadServerPost and opens the Login scene. The steps run one after another as
 * nested coroutines, and Login opens even when the download fails. The class also has helpers that
 * create, append to, delete and read text files line by line.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class HotManager : MonoBehaviour
{
    IEnumerator Start()
    {
        // The version file names the data bundle and its version; Login follows the update.
        Hashtable resVer = EvroLio.Utils.FCJson.jsonDecode((Resources.Load(Const.file_hot_res_path) as TextAsset).text) as Hashtable;
        yield return StartCoroutine(DownloadAssetsBundle(resVer["name"] as string, (int)resVer["version"]));
        yield return StartCoroutine(ServerManager.LoadServerPost());
        SceneManager.LoadScene("Login");
    }

    void Update()
    {

    }
    public IEnumerator DownloadAssetsBundle(string name, int version)
    {
        // The URL is built from the web root, the platform, "live", the bundle name and a query
        // from Utils.GetTimeVar.
        string url = string.Format("{0}/{1}/{2}/{3}?{4}", ServerManager.s_web_root, ServerManager.ServerPlatform, "live", name, Utils.GetTimeVar());
        WWW www = WWW.LoadFromCacheOrDownload(url, version);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("[HotManager] DownloadAssetsBundle www error: " + www.error + ",url:" + url);
        }
        else
        {
            var bundle = www.assetBundle;
            Singleton<DataManager>.Instance.InitAssetsBundleData(bundle);
        }
        // The request is disposed on both paths. The bundle handed to DataManager is not unloaded
        // here.
        www.Dispose();
    }

    void DeleteFile(string path, string name)
    {
        File.Delete(path + "//" + name);
    }

    void CreateFile(string path, string name, string info)
    {
        StreamWriter sw;
        // Path and name are joined with a double slash. The line is appended when the file exists,
        // and the file is created when it does not.
        FileInfo t = new FileInfo(path + "//" + name);
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.AppendText();
        }
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }

    public ArrayList LoadFile(string path, string name)
    {
        StreamReader sr = null;
        try
        {
            // Any failure to open returns null rather than an empty list, so callers can tell a
            // missing file from an empty one.
            sr = File.OpenText(path + "//" + name);
        }
        catch (Exception)
        {
            return null;
        }
        string line;
        ArrayList arrlist = new ArrayList();
        while ((line = sr.ReadLine()) != null)
        {
            arrlist.Add(line);
        }
        sr.Close();
        sr.Dispose();
        return arrlist;
    }
}
