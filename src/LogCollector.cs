/*
 * Reports each distinct error-level log once. HandleLog is attached to
 * Application.logMessageReceived only while the component is enabled. It skips Log and Warning
 * entries and ignores any whose stack trace has already been seen. Each remaining entry is sent
 * through Constant.sendErrorLog.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogCollector : MonoBehaviour
{
    List<string> debugErrorMsg = new List<string>();

    private string project = "your project name";
    private string logstore = "your logstore name";
    private string serviceAddr = "http address of your log service project";

    void Awake()
    {

    }

    public void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    public void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    
    public void HandleLog(string logString, string stackTrace, LogType type)
    {
        if (type == LogType.Log || type == LogType.Warning)
        {
            return;
        }

        //加入报告过得漏洞不报告
        if (debugErrorMsg.Find((x) => x.Equals(stackTrace)) == null)
        {
            //加入最近的报错
            if (debugErrorMsg.Count > 500)
            {
                // The oldest trace is removed once more than 500 are held, so up to 501 are
                // remembered. A trace removed this way can be reported again.
                debugErrorMsg.RemoveAt(0);
            }
            debugErrorMsg.Add(stackTrace);
        }
        else
        {
            return;
        }

        var stackTraceArr = stackTrace.Split('\n');

        var content = string.Empty;
        // Fields are joined as key=value pairs separated by "&". The status text is appended to
        // the Device_Model value without a separator of its own.
        content += "Level=" + type.ToString();
        content += "&";
        content += "Message=" + logString;
        content += "&";
        content += "Stack_Trace=" + stackTrace;
        content += "&";
        content += "Device_Model=" + SystemInfo.deviceModel;
        content += " ,status:"+Constant.getStatus();
        
        
        Constant.sendErrorLog(content); //漏洞上报

    }
    
}
