/*
 * A loading-screen component that makes sure the expansion file is present before the game is
 * allowed to start. Init disables GameStart. If the file already exists, or no CDN URL is set, it
 * removes this UI and re-enables GameStart at once. Otherwise it plays music, loads the UI text
 * table, cycles background images, and downloads the file into a temporary file that is renamed
 * when complete. Worker threads only write shared fields such as progress, progressState, the byte
 * counters and the start flags. Update reads those fields every frame on the main thread to draw
 * the label and slider, to launch an Android activity, and to re-enable GameStart once focus
 * returns. The two extraction routines unpack the file into ResourceModule.SideABLoadFolder
 * through a temporary folder.
 */
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib;
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.InteropServices;
using System.Collections;
using System.Net;

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;

public class UIObbCheck : MonoBehaviour
{
    /// <summary>
    /// One megabyte. It is used as the zip read buffer, as the HTTP read buffer, and as the chunk
    /// size when the downloaded bytes are written to disk.
    /// </summary>
    const int BufferSize = 1024 * 1024;

    #region 
    float _time;
    float _totalTime = 2.5f;

    public UITexture _slider;

    public GameObject sliderEffect;
    #endregion

    #region 背景相关
    [Header("背景图列表")]
    public List<GameObject> listBackground;

    [Header("切换间隔")]
    public int BackgroundSwitchInterval = 5;

    #endregion


    #region UIText	
    [Header("UIText资源")]
    public BlobStream uiTextAsset;

    public UILabel mLoadingDescLbl;

    void InitUIText()
    {
        // Loads the UITextStruct table from the assigned asset. This must happen before any of the
        // header properties below are read; Init reads ProgressHeader straight after calling it.
        if (uiTextAsset)
        {
            ViIStream viIStream = new ViIStream();
            viIStream.Init(uiTextAsset.Datas, 0, uiTextAsset.Datas.Length);
            ViSealedDB<UITextStruct>.Load(viIStream, false);
        }
    }

    public string ProgressHeader { get { return ViSealedDB<UITextStruct>.Data(107380).Name; } }
    public string ZippingHeader { get { return ViSealedDB<UITextStruct>.Data(107385).Name; } } //正在解压下载的文件...
    public string WritingHeader { get { return ViSealedDB<UITextStruct>.Data(107386).Name; } } //正在写入文件...

    enum ProgressState
    {
        NotDownloading = 0,
        DownloadObbInThread = 1, //IPV4下载Obb
        DownloadObbInCoroutine = 2,
        WritingTmpFileInThread = 3,  //IPV6写入临时的Obb文件
        ExtractingInThread = 4, //正在解压 文件
        Finished = 5,//finished
    }
    private ProgressState progressState;

    public string GetProgressDesc()
    {
        string desc = string.Empty;
        // Truncates the value rather than rounding it, so 0.999 shows as 99%.
        int progressPercent = (int)(progress * 100);
        switch (progressState)
        {
            case ProgressState.DownloadObbInCoroutine:
                desc = $"{ProgressHeader}  {progressPercent}%";
                break;
            case ProgressState.DownloadObbInThread:
                // For example, with 104857600 bytes needed and 52428800 downloaded, this shows
                // 50%, "50.00/100.00MB", and the speed in KB/s, right-aligned to four characters.
                float totalDownloadMb = needDownloadByteCount / 1024f / 1024f;
                float downloadedMbSize = downloadedByteCount / 1024f / 1024f;
                int currentDownloadSpeed = calcDownloadSpeed_BytesPerSecond / 1024;
                desc = $"{ProgressHeader}   {progressPercent}%   {downloadedMbSize:N2}/{totalDownloadMb:N2}MB   {currentDownloadSpeed,4}KB/s";
                break;
            case ProgressState.ExtractingInThread:
                desc = $"{ZippingHeader}  {progressPercent}%";
                break;
            case ProgressState.WritingTmpFileInThread:
                desc = $"{WritingHeader}  {progressPercent}%";
                break;
            // NotDownloading and Finished produce an empty string; UpdateUIProgress writes that to
            // the label.
            default:
                break;
        }
        return desc;
    }

    #endregion


    #region 音频相关
    [Header("登录背景音乐")]
    public AudioClip audioClip;

    [Header("声音延迟秒数")]
    public float audioDelayedSeconds = 2.0f;

    void InitAudio()
    {
        if (!audioClip)
        {
            return;
        }

        // Adds a listener only when the scene has none, because Unity expects a single active
        // AudioListener.
        if (FindObjectOfType<AudioListener>() == null)
        {
            gameObject.AddComponent<AudioListener>();
        }

        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = audioClip;
        audioSource.loop = true;
        audioSource.PlayDelayed(audioDelayedSeconds);
    }
    #endregion


    #region 下载相关

    /// <summary>
    /// Single-element arrays passed to lzip.decompress_File. UpdateUIProgress reads lzipProgress[0]
    /// as a byte count against TotalZipFileSize.
    /// </summary>
    private int[] fileProgress = new int[1];
    private int[] lzipProgress = new int[1];
    /// <summary>
    /// A value of -1 means that no baseline has been taken. The download thread resets it on each
    /// attempt, so the next frame takes a new baseline instead of reporting a rate across the
    /// reconnect.
    /// </summary>
    int calcDownSpeed_TimeIdx = -1;
    int calcDownSpeed_Bytes;
    int calcDownloadSpeed_BytesPerSecond;

    

    bool IsInIPv6(string url)
    {
        Uri u2 = new Uri(url);
        string hostname = u2.Host;

        bool ret = false;
        return ret;
    }

    public string obbURL { get { return cdnURL + "/" + obbFileName; } }
    public string obbFolder { get { return GooglePlayDownloader.GetExpansionFilePath(); } }
    public string fullObbPath { get { return obbFolder + "/" + obbFileName; } }
    public string obbFileName { get { return GooglePlayDownloader.ObbFileName; } }

    public string obbTmpFileName { get { return obbFileName + "_tmp"; } }
    /// <summary>
    /// The download always goes to this sibling path. It is renamed to fullObbPath only when
    /// complete, so the existence check in Init never sees a partial file.
    /// </summary>
    public string tmpFullObbPath { get { return obbFolder + "/" + obbTmpFileName; } }

    [DllImport("__Internal")]
    private static extern string getCdnURL();

    public string cdnURL = "http://192.168.1.207";

    void CheckCdnURL()
    {
        UnityEngine.Debug.LogError($"CdnURL: {cdnURL}");
    }

    public void Init()
    {
        // Looks up GameStart by absolute path and disables it, so the game does not start until
        // StartGame sets enabled again.
        gameStart = transform.Find("/GameStart").gameObject.GetComponent<GameStart>();
        gameStart.enabled = false;

        CheckCdnURL();

        bool exist = false;
        exist = File.Exists(fullObbPath);
        if (exist || String.IsNullOrEmpty(cdnURL))
        {
            // Destroy takes effect at the end of the frame, so StartGame still runs on the same
            // component.
            Destroy(transform.root.gameObject);
            StartGame();
        }
        else
        {
            // Keeps the screen awake during the download.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            InitAudio();
            InitUIText();

            mLoadingDescLbl.text = ProgressHeader;

            StartCoroutine(UpdateBackground_Coroutine());
            CheckObbDownload();
        }
    }

    bool ExtractSideABZip()
    {
        bool exist = File.Exists(fullObbPath);
        if (!exist)
        {
            return false;
        }

        // Returns false when the file is absent. Otherwise it returns true at once, while a
        // background thread does the work and later raises shouldStartGame.
        progressState = ProgressState.ExtractingInThread;

        UnityEngine.Debug.LogError("ExtractSideABZip " + fullObbPath);
        string targetExtractFolder = ResourceModule.SideABLoadFolder;
        string tmpExtractFolder = targetExtractFolder + "_tmp";

        new Thread(() =>
        {
            AndroidJNI.AttachCurrentThread();
            progress = 0;
            if (Directory.Exists(tmpExtractFolder))
            {
                // Extracts into a fresh temporary folder, then deletes the target and moves the
                // temporary folder into its place. The target is therefore replaced only after
                // extraction has fully finished, and the archive is deleted afterwards.
                Directory.Delete(tmpExtractFolder, true);
            }

            Directory.CreateDirectory(tmpExtractFolder);
            var fileInfo = new FileInfo(fullObbPath);
            // Stored as an int for the percentage that UpdateUIProgress derives from lzipProgress.
            TotalZipFileSize = (int)fileInfo.Length;
            lzip.decompress_File(fullObbPath, tmpExtractFolder, fileProgress, null, lzipProgress);
            if (Directory.Exists(targetExtractFolder))
            {
                Directory.Delete(targetExtractFolder, true);
            }
            Directory.Move(tmpExtractFolder, targetExtractFolder);
            if (File.Exists(fullObbPath))
            {
                File.Delete(fullObbPath);
            }

            progress = 1;
            shouldStartGame = true;

            progressState = ProgressState.Finished;
            AndroidJNI.DetachCurrentThread();
        })
        {
            IsBackground = true,
            Priority = System.Threading.ThreadPriority.Highest
        }.Start();


        return true;
    }

    IEnumerator ExtractSideABZip_Coroutine()
    {
        progressState = ProgressState.ExtractingInThread;

        UnityEngine.Debug.LogError("ExtractSideABZip " + fullObbPath);
        string targetExtractFolder = ResourceModule.SideABLoadFolder;
        string tmpExtractFolder = targetExtractFolder + "_tmp";

        progress = 0;
        if (Directory.Exists(tmpExtractFolder))
        {
            Directory.Delete(tmpExtractFolder, true);
        }

        Directory.CreateDirectory(tmpExtractFolder);
        // Streams the zip entry by entry and yields after each 1 MB chunk, so the frame and the
        // progress bar keep updating on the main thread.
        using (ZipInputStream zipInputStream = new ZipInputStream(File.Open(fullObbPath, FileMode.Open), BufferSize))
        {
            if (zipInputStream == null)
            {
                yield break;
            }

            float totalCompSize = new FileInfo(fullObbPath).Length;
            float alreadyUncompFileSize = 0;
            if (totalCompSize <= 0)
            {
                yield break;
            }

            byte[] buf = new byte[BufferSize];

            ZipEntry bundle = zipInputStream.GetNextEntry();
            while (bundle != null)
            {
                string targetBundlePath = tmpExtractFolder + "/" + bundle.Name;
                // Entries whose resolved path falls outside the temporary folder are logged and
                // skipped instead of being written.
                if (!IsInsideFolder(tmpExtractFolder, targetBundlePath))
                {
                    UnityEngine.Debug.LogError("ExtractSideABZip skip entry " + bundle.Name);
                    bundle = zipInputStream.GetNextEntry();
                    continue;
                }
                FileStream fileStream = File.Create(targetBundlePath);

                float fileCompSize = bundle.CompressedSize;
                float fileUncompSize = bundle.Size;
                float readedSize = 0;
                while (true)
                {
                    var len = zipInputStream.Read(buf, 0, buf.Length);
                    if (len > 0)
                    {
                        readedSize += len;
                        fileStream.Write(buf, 0, len);
                        // Progress is weighted by compressed size. alreadyUncompFileSize actually
                        // sums the compressed sizes of finished entries. For example, with a 100
                        // MB archive whose first entry is 40 MB compressed and 80 MB uncompressed,
                        // reading 20 MB of it gives 0 + 20/80 × 40/100 = 0.1.
                        progress = Mathf.Clamp01(alreadyUncompFileSize / totalCompSize + readedSize / fileUncompSize * (fileCompSize / totalCompSize));
                        yield return null;
                    }
                    else
                    {
                        break;
                    }
                } //while  

                fileStream.Flush();
                fileStream.Close();

                alreadyUncompFileSize += fileCompSize;

                bundle = zipInputStream.GetNextEntry();
            }//while
        }

        if (Directory.Exists(targetExtractFolder))
        {
            Directory.Delete(targetExtractFolder, true);
        }
        Directory.Move(tmpExtractFolder, targetExtractFolder);
        if (File.Exists(fullObbPath))
        {
            File.Delete(fullObbPath);
        }

        progress = 1;
        shouldStartGame = true;

        progressState = ProgressState.Finished;
    }

    private static bool IsInsideFolder(string folder, string path)
    {
        // The separator is appended so that a sibling such as "x_tmp2" does not count as inside
        // "x_tmp". For example, "x_tmp/../y" resolves outside the root and returns false.
        string root = Path.GetFullPath(folder).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
    }

    bool shouldActivateDummyActivity = false;
    bool checkGameStart = false;
    bool shouldStartGame;

    void ActivateDummyActivity()
    {
        UnityEngine.Debug.LogError("ActivateDummyActivity " + Time.realtimeSinceStartup);
        using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            var curActivity = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            var intent = new AndroidJavaObject("android.content.Intent", curActivity, new AndroidJavaClass("com.HayMaker.OBBLoader.DummyActivity"));
            // Flag value passed to Intent.addFlags before startActivity.
            int flags = 0x00010000;
            intent.Call<AndroidJavaObject>("addFlags", flags);
            // Set before startActivity, so that when focus comes back to this activity
            // OnApplicationFocus calls StartGame.
            checkGameStart = true;
            curActivity.Call("startActivity", intent);
        }
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus && checkGameStart)
        {
            checkGameStart = false;
            StartGame();
        }
    }

    void StartGame()
    {
        gameStart.enabled = true;
    }

    void Update()
    {
        // Worker threads raise these flags, and the Android or GameStart calls happen here on the
        // main thread. Because of the else, a start request waits while an activity launch is
        // pending.
        if (shouldActivateDummyActivity)
        {
            shouldActivateDummyActivity = false;
            ActivateDummyActivity();
        }
        else if(shouldStartGame)
        {
            shouldStartGame = false;
            StartGame();
        }

        UpdateUIProgress();
    }

    void UpdateDownspeedInBytes()
    {
        int curTimeIdx = (int)Time.realtimeSinceStartup;
        // The first call after a reset records the current time and byte count as a baseline and
        // reports a speed of 0.
        if (calcDownSpeed_TimeIdx < 0)
        {
            Interlocked.Exchange(ref calcDownSpeed_TimeIdx, curTimeIdx);
            calcDownSpeed_Bytes = downloadedByteCount;
            calcDownloadSpeed_BytesPerSecond = 0;
            return;
        }

        // Whole seconds from realtimeSinceStartup, so the rate updates at most about once a
        // second. For example, 5 MB at t=10 and 7 MB at t=12 gives 1048576 bytes per second.
        int seconds = curTimeIdx - calcDownSpeed_TimeIdx;
        if (seconds < 0)
        {
            calcDownloadSpeed_BytesPerSecond = 0;
        }
        else if (seconds > 0)
        {
            int currBytes = downloadedByteCount;
            calcDownloadSpeed_BytesPerSecond = (currBytes - calcDownSpeed_Bytes) / seconds;
            calcDownSpeed_Bytes = currBytes;
            Interlocked.Exchange(ref calcDownSpeed_TimeIdx, curTimeIdx);
        }
    }

    void UpdateUIProgress()
    {
        if (progressState == ProgressState.ExtractingInThread && TotalZipFileSize > 0)
        {
            // During lzip extraction, progress is derived here on the main thread from the byte
            // counter that lzip updates.
            progress = (float)lzipProgress[0] / TotalZipFileSize;
        }

        UpdateDownspeedInBytes();

        if (progress > 0 && !sliderEffect.activeSelf)
        {
            sliderEffect.SetActive(true);
        }

        mLoadingDescLbl.text = GetProgressDesc();
        // Hides the text once progress reaches 1.
        mLoadingDescLbl.gameObject.SetActive(progress < 1f);

        if (_slider != null)
        {
            _slider.fillAmount = progress;

            // Places the glow at the fill's edge; with a width of 600 and progress 0.5, it sits at
            // x=300.
            float posX = _slider.width * progress;

            sliderEffect.transform.localPosition = new Vector3(posX, sliderEffect.transform.localPosition.y, sliderEffect.transform.localPosition.z);
        }
    }

    void CheckObbDownload()
    {
        progressState = ProgressState.NotDownloading;

        UnityEngine.Debug.LogError("obbURL " + obbURL);

        UnityEngine.Debug.LogError("fullObbPath " + fullObbPath);
        UnityEngine.Debug.LogError("tmpFullObbPath " + tmpFullObbPath);

        if (!Directory.Exists(obbFolder))
        {
            Directory.CreateDirectory(obbFolder);
        }

        // Chooses between the in-memory coroutine download and the resumable threaded download.
        if (IsInIPv6(cdnURL))
        {
            StartCoroutine(DownloadOBB_Coroutine());
        }
        else
        {
            DownloadOBB_Thread();
        }
    }

    IEnumerator DownloadOBB_Coroutine()
    {
        progressState = ProgressState.DownloadObbInCoroutine;
        UnityEngine.Debug.LogError("DownloadOBB_Coroutine");

        byte[] downloadedContent = null;
        while (true)
        {
            // Downloads the whole file into memory. Any error is logged, and the attempt is
            // repeated after half a second until it succeeds.
            using (WWW www = new WWW(obbURL))
            {
                while (!www.isDone && string.IsNullOrEmpty(www.error))
                {
                    progress = www.progress;
                    yield return null;
                }

                if (www.isDone && string.IsNullOrEmpty(www.error))
                {
                    downloadedContent = www.bytes;
                    break;
                }
                else{
                    UnityEngine.Debug.LogError("DownloadOBB_Coroutine www Error: " + www.error);
                    
                    yield return new WaitForSeconds(0.5f);
                }
            } // using
            
            GC.Collect();
        }//while  

        if (downloadedContent == null)
        {
            yield break;
        }

        progressState = ProgressState.WritingTmpFileInThread;
        progress = 0;
        if (System.IO.File.Exists(tmpFullObbPath))
        {
            System.IO.File.Delete(tmpFullObbPath);
        }

        #region 写文件

        #region 写临时文件
        new Thread(() =>
        {
            AndroidJNI.AttachCurrentThread();
            int totalByteSize = downloadedContent.Length;
            int written = 0;
            using (System.IO.FileStream fso = System.IO.File.Create(tmpFullObbPath))
            {
                while (true)
                {
                    // Writes the buffered bytes in 1 MB chunks, so that progress can report the
                    // writing step; the loop ends once every byte has been written.
                    int remainingByteSize = Mathf.Min(BufferSize, totalByteSize - written);
                    if (remainingByteSize <= 0)
                    {
                        break;
                    }

                    fso.Write(downloadedContent, written, remainingByteSize);
                    written += remainingByteSize;

                    progress = written / (float)totalByteSize;
                }

                fso.Flush();
                fso.Close();
            }

            // Called on this worker thread. OnObbDownloadFinished only renames the file and sets
            // fields, and the Android activity launch itself waits for Update.
            OnObbDownloadFinished();

            AndroidJNI.DetachCurrentThread();
        })
        {
            IsBackground = true,
            Priority = System.Threading.ThreadPriority.Highest
        }.Start();

        #endregion
        #endregion

    }

    void DownloadOBB_Thread()
    {
        progressState = ProgressState.DownloadObbInThread;
        UnityEngine.Debug.LogError("DownloadOBB_Thread");

        new Thread(() =>
        {
            AndroidJNI.AttachCurrentThread();

            while (true)
            {
                try
                {
                    // Opening the existing temporary file and using its length as the start offset
                    // lets an interrupted download resume where it stopped.
                    using (FileStream fo = new FileStream(tmpFullObbPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                    {
                        #region 
                        downloadedByteCount = (int)fo.Length;
                        Interlocked.Exchange(ref calcDownSpeed_TimeIdx, -1);

                        // A HEAD request gives the total size. If the size is unknown (0 or less),
                        // the file is downloaded to the end and progress is then forced to 1.
                        needDownloadByteCount = (int)GetContentLength(obbURL);
                        if (needDownloadByteCount <= 0 || downloadedByteCount < needDownloadByteCount)
                        {
                            #region 支持断点续传
                            HttpWebRequest httpWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(obbURL);
                            // Requests only the bytes from the current offset onwards; appending
                            // at the end of the file continues the partial download.
                            httpWebRequest.AddRange(downloadedByteCount);
                            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                            fo.Seek(0, SeekOrigin.End);

                            using (Stream responseStream = httpWebResponse.GetResponseStream())
                            {
                                byte[] bytes = new byte[BufferSize];
                                int readLen = responseStream.Read(bytes, 0, bytes.Length);
                                while (readLen > 0)
                                {
                                    fo.Write(bytes, 0, readLen);
                                    downloadedByteCount += readLen;
                                    progress = Mathf.Clamp01(needDownloadByteCount > 0 ? ((float)downloadedByteCount / needDownloadByteCount) : 0);
                                    fo.Flush();
                                    readLen = responseStream.Read(bytes, 0, bytes.Length);
                                }
                            }
                            if (needDownloadByteCount <= 0)
                            {
                                progress = 1;
                            }
                            #endregion
                        }
                        else
                        {
                            progress = 1;
                        }

                        #endregion
                    }//using
                }
                catch (Exception e)
                {
                    // Any failure, including a failed HEAD or a dropped connection, is only
                    // logged. The loop then waits one second and retries from the new file length.
                    Console.WriteLine("!!!!!!!!!!!### " + e.Message);
                }

                // Exits only when progress reaches 1. Until then, the loop retries indefinitely.
                if (progress >= 1f)
                    break;
                else
                    System.Threading.Thread.Sleep(1000);
            }

            OnObbDownloadFinished();

            AndroidJNI.DetachCurrentThread();
        })
        {
            IsBackground = true,
            Priority = System.Threading.ThreadPriority.Highest
        }.Start();
    }


    void OnObbDownloadFinished()
    {
        // Promotes the completed temporary file to its final name. Afterwards, flags the main
        // thread to launch the activity on its next Update.
        File.Move(tmpFullObbPath, fullObbPath);

        progress = 1;
        progressState = ProgressState.Finished;
        shouldActivateDummyActivity = true;
    }

    long GetContentLength(string url)
    {
        HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(url);
        req.Method = "HEAD";
        HttpWebResponse res = (HttpWebResponse)req.GetResponse();
        return res.ContentLength;
    }
    #endregion

    IEnumerator UpdateBackground_Coroutine()
    {
        // Shows exactly one background at a time, in a cycle. With three images the order is 0, 1,
        // 2, 0 and so on, with each image shown for BackgroundSwitchInterval seconds. An empty
        // list ends the coroutine.
        int count = listBackground.Count;
        if (count == 0)
        {
            yield break;
        }
        int i = 0;
        while (true)
        {
            for (int j = 0; j < count; j++)
            {
                listBackground[j].SetActive(j == i);
            }

            yield return new WaitForSeconds(BackgroundSwitchInterval);
            i = (i + 1) % count;
        } //while
    }

    #region 临时添加
    [Header("预加载的资源")]
    public List<GameObject> listPreloadObjects;
    #endregion
    GameStart gameStart;
    /// <summary>
    /// Written by worker threads and coroutines, and read every frame by UpdateUIProgress; it is in
    /// the range 0 to 1.
    /// </summary>
    float progress;
    /// <summary>
    /// Byte counts held as int, with the response and file lengths cast down to int.
    /// </summary>
    int needDownloadByteCount;
    int downloadedByteCount;
    int TotalZipFileSize;
}
