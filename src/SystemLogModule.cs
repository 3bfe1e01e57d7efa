/*
 * Collects errors, asserts and exceptions into a fixed-size ring of formatted entries, and appends
 * that ring to a log file under the temporary cache path whenever an exception arrives. At
 * GameStart it tries to ship the previous session's file through a coroutine run by a spawned
 * instance of this same component. Every field is static and shared between the static API and
 * that uploader instance. The ring must be allocated, by GameStart or the LogEntityCount setter,
 * before HandleLog runs; GameStart also deletes the old file, so a session has no file until its
 * first exception.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class SystemLogModule : MonoBehaviour
{
    #region Private Fields
    /// <summary>
    /// Tracks whether the header has been written, so SaveLogFile creates the file with its header
    /// only once; DelLogFile clears it.
    /// </summary>
    private static bool ExceptionFileIsExisted = false;
    /// <summary>
    /// Session name written as the first line of each new log file; the next session's
    /// FetchUploadFileName reads it back as the upload name.
    /// </summary>
    private static string mNewLogSyncFileName = null;
    //Entity Data Space Management
    private static string[] mLogMessages = null;
    /// <summary>
    /// Index of the newest entry in mLogMessages, or -1 when empty; mValidLogCount counts entries
    /// up to the capacity.
    /// </summary>
    private static int mLogLastEntitySlotIndicator = -1;
    private static int mValidLogCount = 0;
    //System Log Tag
    private static float mGameStartTime = 0f;
    /// <summary>
    /// Incremented by every read of LogTimeTag, numbering entries from 1 since GameStart.
    /// </summary>
    private static uint mLogTotalCount = 0;
    //User Setting
    private static readonly int DefaultLogMaxCount = 5;
    private static readonly string LogMaxCountSettingKey =
        "__LogMaxCountSettingKey__";
    private static int mLogEntityCount = 5;
    private static readonly string EnableLogToFileSettingKey =
        "__EnableLogToFileSettingKey__";
    private static bool LogToFileIsStart = false;
    public static readonly string LogFileMainName =
        "/SystemException.log";
    private static string mLogFileFullPath = null;
    //Exception Log Display
    private static string mDebugLogText = string.Empty;
    //Upload
    private static string UploadFileName = string.Empty;
    private static byte[] UploadContents = null;
    private static GameObject UploadContentsCoroutine = null;
    #endregion

    #region Public Static Methods
    public static void GameStart()
    {
        ExceptionFileIsExisted = CheckExceptionLogFile();

        mNewLogSyncFileName = "SystemException_[" +
        SystemInfo.deviceUniqueIdentifier + "][" +
        System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm") +
        "].log";

        // The old file is read for upload before DelLogFile runs; its bytes are copied into memory
        // first, so deleting it does not cut the upload short.
        SyncErrorLogFile();

        DelLogFile();

        mGameStartTime = Time.time;
        mLogTotalCount = 0;

        mLogLastEntitySlotIndicator = -1;
        mValidLogCount = 0;

        // Clearing the cached path makes LogFileFullPath recompute it on next use.
        mLogFileFullPath = null;
        LogToFileIsStart = false;

        InitLogEntityDataSpace();
    }

    public static int LogEntityCount
    {
        get { return mLogEntityCount; }
        set
        {
            // Values are clamped to 3..10000, so a stored 1 becomes 3, and the clamped value is
            // what gets saved.
            int _new = Mathf.Clamp(value, 3, 10000);
            if (mLogEntityCount != _new)
            {
                mLogEntityCount = _new;
                PlayerPrefs.SetInt(LogMaxCountSettingKey,
                    mLogEntityCount);
            }

            // Resizing allocates a fresh array and drops buffered entries; the indicator is reset
            // either way, so even an unchanged size forgets its entries.
            if (mLogMessages == null)
            {
                mLogMessages = new string[mLogEntityCount];
            }
            else if (mLogMessages.Length != mLogEntityCount)
            {
                mLogMessages = new string[mLogEntityCount];
            }


            ResetLogMessageIndicator();



        }
    }
    public static bool EnableLogToFile
    {
        set
        {
            // Buffered entries are cleared on every set, true or false.
            CleanLogMessage();

            if (value)
            {
                HayUtil.Debug.GlobalEnableLog = true;
                HayUtil.Debug.EnableError = true;

                if (!LogToFileIsStart)
                {
                    //enable the log file write
                    LogToFileIsStart = true;
                }

                // LogToFileIsEnableInStart checks only that the key is present, so the stored 0
                // still counts as enabled.
                if (!PlayerPrefs.HasKey(
                        EnableLogToFileSettingKey))
                {
                    PlayerPrefs.SetInt(
                        EnableLogToFileSettingKey, 0);
                }
            }
            else
            {
                HayUtil.Debug.GlobalEnableLog = false;
                LogToFileIsStart = false;

                if (PlayerPrefs.HasKey(
                        EnableLogToFileSettingKey))
                {
                    PlayerPrefs.DeleteKey(
                        EnableLogToFileSettingKey);
                }

                mLogMessages = null;
                DelLogFile();
            }


            // always log exception for
            if (PublishVersion.DisplayVersionInfo && !LogToFileIsStart)
            {
                HayUtil.Debug.GlobalEnableLog = true;
                HayUtil.Debug.EnableError = true;


                if (mLogMessages == null)
                {
                    mLogMessages = new string[mLogEntityCount];
                }
                else if (mLogMessages.Length != mLogEntityCount)
                {
                    mLogMessages = new string[mLogEntityCount];
                }

            }
        }

        get { return LogToFileIsStart; }
    }

    public static void SyncErrorLogFile()
    {
        // Leftover upload state and any uploader object from an earlier call are cleared first;
        // deactivating the object runs its OnDisable, which stops its coroutine before Destroy
        // takes effect.
        mDebugLogText = null;
        UploadFileName = string.Empty;
        UploadContents = null;
        if (UploadContentsCoroutine != null)
        {
            if (UploadContentsCoroutine.activeSelf)
            {
                UploadContentsCoroutine.SetActive(false);
            }
            Object.Destroy(UploadContentsCoroutine);
            UploadContents = null;
        }


        // Each guard below returns with the file left on disk: no file, no first-line name, no
        // bytes, or an empty upload URL.
        if (File.Exists(LogFileFullPath) == false)
            return;
        FetchUploadFileName();

        if (string.IsNullOrEmpty(UploadFileName))
            return;
        FetchUploadDatas();

        if (UploadContents == null)
            return;
        if (UploadContents.Length <= 0)
            return;

        if (string.IsNullOrEmpty(UploadURL))
            return;

        StartUploadContents();

        if (File.Exists(LogFileFullPath))
            DelLogFile();

    }

    public static void HandleLog(string logString, string stackTrace, LogType type)
    {
        // Only Error, Assert and Exception are kept; Log, Warning and any other type are dropped.
        if (DiscardLog(type))
            return;

        // Empty parts become a single space, so each entry still has its three lines.
        logString = string.IsNullOrEmpty(logString) ? " " : logString;
        stackTrace = string.IsNullOrEmpty(stackTrace) ? " " : stackTrace;

        string logData = string.Format("{0}\n{1}\n{2}\n",
            LogHeader(type), logString, stackTrace);

        // FreeLogEntitySlot advances before the write: with capacity 5 the seventh entry lands in
        // slot 1, overwriting the second, while mValidLogCount stays at 5.
        mLogMessages[FreeLogEntitySlot] = logData;
        AddNewLogCount();

        // Only an exception flushes the ring to disk, so buffered errors and asserts are written
        // along with the next exception.
        if (NeedSaveLog(type))
        {
            SaveLogFile();
        }
    }

    public static bool HasDisplayExceptionText
    {
        get
        {
            return (string.IsNullOrEmpty(mDebugLogText) == false);
        }
    }
    public static string DisplayVersionInfoText
    {
        get
        {
            // mDebugLogText is filled only by FetchUploadDatas when version info is displayed;
            // otherwise this falls back to the placeholder with version and device blocks.
            if (string.IsNullOrEmpty(mDebugLogText))
            {
                return string.Format("{0}\n{1}\n{2}\n",
                             "= NO EXCEPTION LOG =",
                             VersionMessage,
                             DeviceMessage);
            }
            else
            {
                return string.Format("{0}\n\n{1}",
                                     " = EXCEPTION LOG = ",
                                     mDebugLogText);
            }
        }
    }

    #endregion
    #region Private Static Methods
    private static void SaveLogFile()
    {

        List<string> logs = GetLogs();
        if (logs.Count > 0)
        {
            // The flag, not File.Exists, decides whether to write the header; FileMode.Append
            // creates the file if it is missing.
            if (!ExceptionFileIsExisted)
            {
                CreateNewLogFile();
            }

            using (FileStream fh = File.Open(
                LogFileFullPath, FileMode.Append))
            {
                using (StreamWriter sw = new StreamWriter(fh, Encoding.UTF8))
                {
                    // GetLogs returns the newest entry first, so walking it backwards writes
                    // entries oldest first.
                    for (int i = logs.Count - 1; i >= 0; i--)
                    {
                        sw.WriteLine(logs[i]);
                    }

                    sw.WriteLine(" ");
                    sw.WriteLine("-----------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine("-----------------------------------------------------------------------------------------------------------------------");
                    sw.WriteLine(" ");
                }
            }
        }

        // Resetting the indicator after every flush makes the next save write only entries added
        // since; the old strings stay in the array but are no longer counted.
        ResetLogMessageIndicator();
    }

    private static string LogHeader(LogType type)
    {
        return string.Format("{0}\n", LogTimeTag + LogTypeText(type));
    }

    public static string LogTypeText(LogType type)
    {
        switch (type)
        {
            case LogType.Log: return "**[ <LOG>       ]**";
            case LogType.Assert: return "**[ <ASSERT>    ]**";
            case LogType.Warning: return "**[ <WARNING>   ]**";
            case LogType.Error: return "**[ <ERROR>     ]**";
            case LogType.Exception: return "**[ <EXCEPTION> ]**";
        }

        // Any LogType outside the five cases gets a fallback tag.
        return "**[ <UNKWON>    ]**";
    }

    private static bool DiscardLog(LogType type)
    {
        switch (type)
        {
            case LogType.Error:
            case LogType.Assert:
            case LogType.Exception:
                return false;
        }

        return true;
    }

    private static bool NeedSaveLog(LogType type)
    {
        switch (type)
        {
            case LogType.Exception: return true;
        }

        return false;
    }

    private static void CreateNewLogFile()
    {
        using (FileStream fs = File.Create(LogFileFullPath))
        {
            using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
            {
                // The session name must be the first line, since FetchUploadFileName reads only
                // that line to name the upload.
                sw.WriteLine(mNewLogSyncFileName);
                sw.WriteLine(" ");
                sw.WriteLine(LogTile);
                sw.WriteLine(" ");
                sw.WriteLine(DeviceMessage);
                sw.WriteLine(" ");
                sw.WriteLine(VersionMessage);
                sw.WriteLine(" ");
                sw.WriteLine(" ");

                ExceptionFileIsExisted = true;
            }
        }
    }

    private static List<string> GetLogs()
    {
        List<string> _logData = new List<string>();

        if (mLogLastEntitySlotIndicator >= 0
            && mValidLogCount > 0)
        {
            for (int i = 0; i < mValidLogCount; i++)
            {
                // Walks back from the newest slot with wrap-around: with capacity 5, newest slot 1
                // and five valid entries, it reads slots 1, 0, 4, 3, 2; adding mLogEntityCount
                // keeps the index non-negative.
                string _log = mLogMessages[
                    (mLogLastEntitySlotIndicator - i + mLogEntityCount)
                % mLogEntityCount];
                if (string.IsNullOrEmpty(_log) == false)
                {
                    _logData.Add(_log);
                }
            }
        }

        return _logData;
    }


    private static bool CheckExceptionLogFile()
    {
        return File.Exists(LogFileFullPath);
    }

    private static void DelLogFile()
    {
        //Clean The Older Life One
        if (File.Exists(LogFileFullPath))
        {
            File.Delete(LogFileFullPath);
        }

        // The flag is cleared even when no file existed, so the next SaveLogFile writes a fresh
        // header.
        ExceptionFileIsExisted = false;

    }

    private static string DeviceMessage
    {
        get
        {
            // Builds a labelled block of SystemInfo values for the file header and the placeholder
            // display text.
            string _dataString = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}\n{8}\n{9}\n{10}\n{11}\n{12}\n{13}\n{14}\n",
                     " = Device Info = ",
    "DeviceUniqueIdentifier : "
                     + SystemInfo.deviceUniqueIdentifier,
    "DeviceModel : "
                     + SystemInfo.deviceModel,
    "DeviceName : "
                     + SystemInfo.deviceName,
    "GraphicsDeviceName : "
                     + SystemInfo.graphicsDeviceName,
    "GraphicsDeviceVendor : "
                     + SystemInfo.graphicsDeviceVendor,
    "GraphicsDeviceVersion : "
                     + SystemInfo.graphicsDeviceVersion,
    "GraphicsMemorySize : "
                     + SystemInfo.graphicsMemorySize,
    "GraphicsShaderLevel : "
                     + SystemInfo.graphicsShaderLevel,
    "OperatingSystem : "
                     + SystemInfo.operatingSystem,
    "ProcessorCount : "
                     + SystemInfo.processorCount,
    "ProcessorType : "
                     + SystemInfo.processorType,
    "SystemMemorySize : "
                     + SystemInfo.systemMemorySize);

            return _dataString;
        }
    }

    private static string VersionMessage
    {
        get
        {
            string _dataString = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n\n{5}\n{6}\n{7}\n",
                "= Version Info =",
                 "ProjectAVersion ID : "
                 + ProjectAVersion.ID.ToString(),
                 "Client Version : "
                 + PublishVersion.VersionMessage,
                 "Build Date : "
                 + PublishVersion.PackagePublishDate,
                 "Base Contents Diff : "
                 + PublishVersion.Version_Diff.ToString(),
                 "SvnInfo_Client : "
                 + PublishVersion.SvnInfo_Client,
                 "SvnInfo_DataVIS : "
                 + PublishVersion.SvnInfo_DataVIS,
                 "SvnInfo_DataVIB : "
                 + PublishVersion.SvnInfo_DataVIB
                     );

            return _dataString;
        }
    }

    private static string LogTile
    {
        get
        {
            return "Log Date : " + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm");
        }
    }

    private static void CleanLogMessage()
    {
        if (mLogMessages != null)
        {
            // Clears the slot contents as well as the counts, unlike ResetLogMessageIndicator
            // alone.
            for (int i = 0; i < mLogMessages.Length; i++)
            {
                mLogMessages[i] = null;
            }
        }

        ResetLogMessageIndicator();
    }
    #endregion

    #region Private static Management Methods

    //static entity data space management
    private static void ResetLogMessageIndicator()
    {
        mLogLastEntitySlotIndicator = -1;
        mValidLogCount = 0;
    }

    private static int FreeLogEntitySlot
    {
        get
        {
            // A getter with a side effect: every read advances the newest-slot index, starting
            // from -1 so the first entry goes to slot 0.
            mLogLastEntitySlotIndicator++;
            mLogLastEntitySlotIndicator %= mLogEntityCount;
            return mLogLastEntitySlotIndicator;
        }
    }

    private static void AddNewLogCount()
    {
        mValidLogCount++;
        // Capped at capacity, since older entries are overwritten once the ring is full.
        mValidLogCount = Mathf.Clamp(mValidLogCount,
                                     0, mLogEntityCount);
    }

    private static string LogTimeTag
    {
        get
        {
            // Each read increments the total count, so every header carries a new number, then the
            // seconds since GameStart to four decimals, then the frame count.
            return "*[ [ " +
                  (++mLogTotalCount).ToString() +
                  " ]-[ " +
                  (Time.time - mGameStartTime).ToString("f4") +
                  " | " +
                  Time.frameCount.ToString() +
                  " ] ]* -- ";
        }
    }

    private static void InitLogEntityDataSpace()
    {
        if (PlayerPrefs.HasKey(LogMaxCountSettingKey))
        {
            // Going through the LogEntityCount setter clamps the stored value and allocates the
            // ring; when the key is missing, the default 5 is used and stored.
            LogEntityCount = PlayerPrefs.GetInt(
                LogMaxCountSettingKey);
        }
        else
        {
            LogEntityCount = DefaultLogMaxCount;
            PlayerPrefs.SetInt(
                LogMaxCountSettingKey, LogEntityCount);
        }
    }


    private static bool LogToFileIsEnableInStart
    {
        get
        {
            return PlayerPrefs.HasKey(
                    EnableLogToFileSettingKey);
        }
    }
    public static string LogFileFullPath
    {
        get
        {
            // Computed once and cached until GameStart clears it.
            if (mLogFileFullPath == null)
            {
                mLogFileFullPath =
                    Application.temporaryCachePath + LogFileMainName;
            }
            return mLogFileFullPath;
        }
    }
    #endregion

    #region System Exception Save File Contents Upload.
    //Upload

    private static void StartUploadContents()
    {
        // The spawned object hosts a second SystemLogModule whose OnEnable starts the upload
        // coroutine, which reads the static UploadFileName and UploadContents set just before.
        UploadContentsCoroutine = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(
            UploadContentsCoroutine, "LogUploadContent");
        UploadContentsCoroutine.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        SystemLogModule _compoent =
            UploadContentsCoroutine.AddComponent<SystemLogModule>();
        _compoent.enabled = true;
        // AddComponent on an active object runs OnEnable at once; this reactivates the object only
        // if it is inactive at this point.
        if (UploadContentsCoroutine.activeSelf == false)
        {
            UploadContentsCoroutine.SetActive(true);
        }
    }
    private static void UploadContentsIsEnd()
    {
        if (UploadContentsCoroutine != null)
        {
            if (UploadContentsCoroutine.activeSelf)
            {
                UploadContentsCoroutine.SetActive(false);
            }
            // Destroying the host object also ends the component whose coroutine called this; the
            // state is cleared so a later SyncErrorLogFile starts clean.
            Object.Destroy(UploadContentsCoroutine);
            UploadContents = null;
        }

        UploadFileName = string.Empty;
        UploadContents = null;
    }

    private static void FetchUploadFileName()
    {
        UploadFileName = string.Empty;
        if (File.Exists(LogFileFullPath) == false)
            return;

        using (FileStream fsOrg = File.Open(LogFileFullPath, FileMode.Open))
        {

            fsOrg.Seek(0, SeekOrigin.Begin);
            using (StreamReader srd = new StreamReader(fsOrg, Encoding.UTF8))
            {
                // An empty or missing first line leaves the name empty, which stops
                // SyncErrorLogFile.
                string _fileName = srd.ReadLine();
                if (string.IsNullOrEmpty(_fileName) == false)
                {
                    UploadFileName = _fileName;
                }
            }
        }
    }
    private static void FetchUploadDatas()
    {
        UploadContents = null;
        if (File.Exists(LogFileFullPath) == false)
            return;

        using (FileStream fsOrg = File.OpenRead(LogFileFullPath))
        {
            // The whole file is copied into memory, so the file can be deleted while the upload is
            // still running.
            UploadContents = new byte[fsOrg.Length];
            fsOrg.Read(UploadContents, 0, UploadContents.Length);

            if (PublishVersion.DisplayVersionInfo)
            {
                // The stream is rewound to read the same bytes again as UTF-8 text for
                // DisplayVersionInfoText.
                fsOrg.Seek(0, SeekOrigin.Begin);

                using (StreamReader srd = new StreamReader(fsOrg, Encoding.UTF8))
                {
                    mDebugLogText = srd.ReadToEnd();
                }
            }
            else
            {
                mDebugLogText = null;
            }
        }
    }

    private static string UploadURL
    {
        get { return string.Empty; }
    }
    #endregion

    #region Upload Client Side


    private void OnEnable()
    {
        StartCoroutine(UploadLogContens());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private IEnumerator UploadLogContens()
    {
        yield return new WaitForEndOfFrame();

        WWWForm _form = new WWWForm();
        _form.AddField("FileName", UploadFileName, Encoding.Unicode);
        _form.AddBinaryData("FileUpload", UploadContents, UploadFileName);
        // Sends the same form again until a request finishes with no error; only then does cleanup
        // run, and disabling the object stops the loop.
        while (true)
        {
            WWW _www = new WWW(UploadURL, _form);
            yield return _www;
            if (string.IsNullOrEmpty(_www.error))
            {
                break;
            }
        }

        UploadContentsIsEnd();
    }
    #endregion
}
