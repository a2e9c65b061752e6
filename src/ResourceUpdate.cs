/*
 * Brings a local resource folder up to date with a listing held on the server. Start reads the
 * local version file, creating it empty if absent, then downloads the server's version file; both
 * are parsed into name-to-BundleInfo dictionaries, and CompareVersion queues the entries that are
 * new or carry a different version. DownloadResources fetches the queued files one at a time, each
 * completion writing its file and starting the next, and only after the last one are the server
 * version bytes saved locally. Every exit, whether success, nothing to update, or a failed
 * download, ends in updateEnd, which dispatches the ResouceUpdated event.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.IO;
using LitJson;

public class ResourceUpdate : MonoBehaviour
{

    string LOCAL_URL;
    private string VERSION_FILE = "config_wd.json";
    private Dictionary<string, BundleInfo> localFileDic;
    private Dictionary<string, BundleInfo> serverFileDic;
    private List<BundleInfo> needUpdateList;
    private int totalCount;
    /// <summary>
    /// Index into needUpdateList of the next file, and also the count of files already handled.
    /// </summary>
    private int curCount;
    private string SERVER_CONFIG_URL = string.Empty;
    private string SERVER_RES_URL = string.Empty;
    private string LOCAL_VERSION_PATH = string.Empty;
    private string SERVER_VERSION_PATH = string.Empty;
    /// <summary>
    /// Overwritten by every AnalysisVersion call and read only inside it.
    /// </summary>
    private static JsonData configJson;
    /// <summary>
    /// Raw server version file, kept until all downloads finish so the local copy is replaced only
    /// after a complete update.
    /// </summary>
    private byte[] configByte;
    public delegate void FinishDel(WWW www);

    #region function

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        
        
    }

    /// <summary>
    /// 获取版本文件
    /// </summary>
    private void Start()
    {
        localFileDic = new Dictionary<string, BundleInfo>();
        serverFileDic = new Dictionary<string, BundleInfo>();
        needUpdateList = new List<BundleInfo>();

        SERVER_CONFIG_URL = LoadUtils.configUrl;
        // Resources sit two levels above the config folder: for a config URL ending in "x/y/" the
        // path climbs out of "y" and "x" into "reswd/".
        SERVER_RES_URL = SERVER_CONFIG_URL + "../../reswd/" ;
        LOCAL_URL = Application.dataPath + "/../res";
        LOCAL_VERSION_PATH = Application.dataPath + "/../" + VERSION_FILE;

        if (!File.Exists(LOCAL_VERSION_PATH))
        {
            FileStream file = File.Create(LOCAL_VERSION_PATH);
            file.Close();
        }

        StartCoroutine(Download("file:///"+ LOCAL_VERSION_PATH, delegate (WWW localVersion)
        {

            AnalysisVersion(localVersion.text, localFileDic);

            SERVER_VERSION_PATH = SERVER_CONFIG_URL + VERSION_FILE;

            StartCoroutine(Download(SERVER_VERSION_PATH, delegate (WWW serverVersion)
            {
                // If the server listing can't be fetched, the update is skipped and the local
                // version file is left as it was.
                if (serverVersion.error != null)
                {
                    updateEnd();
                    return;
                }
                configByte = serverVersion.bytes;

                AnalysisVersion(serverVersion.text, serverFileDic);
                CompareVersion();
                if (totalCount > 0)
                {
                    DownloadResources();

                }
                else
                {
                    updateEnd();
                }
            }));
        }));

    }

    /// <summary>
    /// Downloads the resources.
    /// </summary>
    private void DownloadResources()
    {
        SetProgress();
        // Reached only after WriteFiles has counted the last entry, so the version file is written
        // once every listed file has been handled.
        if (curCount == totalCount)
        {
            WriteVersionFile();
            return;
        }
        string fileName = needUpdateList[curCount].Name;
        // Example: Name "a.ab" with ServerPath "ui/icons/" fetches SERVER_RES_URL +
        // "ui/icons/a.ab" and writes LOCAL_URL + "/icons/a.ab", because LocalPath drops the first
        // path segment.
        string serverFileUrl = SERVER_RES_URL  + needUpdateList[curCount].ServerPath + fileName;
        string localFileUrl = LOCAL_URL + needUpdateList[curCount].LocalPath + fileName;


   
        StartCoroutine(Download(serverFileUrl, delegate (WWW www)
        {
            // A failed file ends the update without writing the version file, so the next run
            // compares against the old listing and queues the same entries again.
            if (www.error != null)
            {
                updateEnd();
                return;
            }
            WriteFiles(localFileUrl, www.bytes);
            // Chaining the next download from this callback means files are fetched strictly one
            // after another.
            DownloadResources();            
        }));
    }


    /// <summary>
    /// Writes the files.
    /// </summary>
    /// <param name="filePath">File path.</param>
    /// <param name="bytes">Bytes.</param>
    private void WriteFiles(string filePath, byte[] bytes)
    {
        // Paths whose full form leaves LOCAL_URL, for example through ".." segments in a listing
        // entry, are not written.
        if (IsUnderLocalRoot(filePath))
        {
            // The directory is everything before the last '/', which relies on the forward slashes
            // used when DownloadResources builds the path.
            int splitIndex = filePath.LastIndexOf('/');
            string dirPath = filePath.Substring(0, splitIndex);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            FileStream fs = new FileStream(filePath, FileMode.Create);
            fs.Write(bytes, 0, bytes.Length);
            fs.Flush();
            fs.Close();
        }
        else
        {
            Debug.Log("skip resource outside res folder: " + filePath);
        }
        // Counted even when the file is skipped, so the download chain still advances and ends.
        curCount += 1;
        View.ui.loadingView.showTotal(curCount, totalCount);

    }

    private bool IsUnderLocalRoot(string filePath)
    {
        // Trailing separators are trimmed and exactly one is appended, so a sibling folder such as
        // "res2" does not pass the prefix test for "res".
        string root = Path.GetFullPath(LOCAL_URL).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(filePath);
        return full.StartsWith(root, System.StringComparison.Ordinal);
    }

    /// <summary>
    /// Writes the file. 写入版本文件
    /// </summary>
    private void WriteVersionFile()
    {
        FileStream fs = new FileStream(LOCAL_VERSION_PATH , FileMode.Create);
        fs.Write(configByte, 0, configByte.Length);
        fs.Flush();
        fs.Close();

        updateEnd();
    }

    private void updateEnd()
    {
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.ResouceUpdated, null));
    }

    /// <summary>
    /// 资源更新进度
    /// </summary>
    private void SetProgress()
    {
        float progress = curCount / totalCount;
    }


    /// <summary>
    /// Compares the version. 版本控制
    /// </summary>
    private void CompareVersion()
    {
        Dictionary<string, BundleInfo>.Enumerator enumerator = serverFileDic.GetEnumerator();

        while (enumerator.MoveNext())
        {
            // Entries missing locally or with a different version string are queued; entries that
            // exist only locally are ignored and nothing is deleted.
            if (!localFileDic.ContainsKey(enumerator.Current.Key))
            {
                needUpdateList.Add(enumerator.Current.Value);
            }
            else
            {
                BundleInfo localInfo = null;
                if (localFileDic.TryGetValue(enumerator.Current.Key, out localInfo))
                {
                    if (localInfo.Version != enumerator.Current.Value.Version)
                    {
                        needUpdateList.Add(enumerator.Current.Value);
                    }
                }
            }
        }

        totalCount = needUpdateList.Count;
		Debug.Log ("totalCount  " + totalCount);
		for (int i = 0; i < totalCount; ++i) {
			Debug.Log ("needUpdateList  " + needUpdateList [i].Name);
		}
		View.ui.loadingView.showTotal (0, totalCount);
    }

    /// <summary>
    /// Analysises the version.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="dict">Dict.</param>
    private void AnalysisVersion(string text, Dictionary<string, BundleInfo> dict)
    {
        if (text == string.Empty)
        {
            return;
        }
        configJson = JsonMapper.ToObject(text);

        foreach (string key in configJson.Keys)
        {
            // Only object values become entries, and a repeated key keeps its first entry.
            if (configJson[key].IsObject && !dict.ContainsKey(key))
            {
                BundleInfo info = new BundleInfo();
                info.Name = key;
                // The first value is the server folder and the second the version string.
                info.ServerPath = (string)configJson[key][0];
                info.Version = (string)configJson[key][1];
                int splitIndex = info.ServerPath.IndexOf('/');
                // LocalPath keeps the text from the first '/' onward: "ui/icons/" becomes
                // "/icons/".
                info.LocalPath = info.ServerPath.Substring(splitIndex);
                dict.Add(key, info);
            }
        }
    }

    /// <summary>
    /// Download the specified url result.
    /// </summary>
    /// <param name="url">Url.</param>
    /// <param name="result">Result.</param>
    private IEnumerator Download(string url,FinishDel finishFunc)
    {
        WWW www = new WWW(url);
        // After an error the request is restarted, up to three times; beyond that the failed
        // request is passed to finishFunc once done, and the callers check its error.
        int retries = 3;

        while (!www.isDone)
        {
            yield return null;
            if (www.error != null)
            {
                Debug.Log("download failed: " + url + " " + www.error);
                if (retries-- > 0)
                {
                    www = new WWW(url);
                }
            }
        }
        // The callback runs before Dispose, so it must copy any text or bytes it needs rather than
        // keep the WWW object.
        finishFunc(www);
        www.Dispose();

    }

    /// <summary>
    /// Maps the runtime platform to a lowercase name; the Windows and macOS editor and player share
    /// a name, and any other platform gives "others".
    /// </summary>
    private string GetPlatformName(RuntimePlatform platform)
    {
        switch (platform)
        {
            case RuntimePlatform.Android:

                return "android";

            case RuntimePlatform.IPhonePlayer:

                return "ios";

            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:

                return "windows";

            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
                return "osx";

            default:
                return "others";
		}
    }
    #endregion
}
