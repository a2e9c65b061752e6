/*
 * Generates a public method named switch that takes a value of the enum named by switchEnum and
 * switches over every member. caseContent is pasted into each case, and a default branch closes
 * the switch. The result is written to Switch.cs under AutoCs.defaultPath.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AutoSwitch : MonoBehaviour
{
    public string switchEnum;
    public string caseContent;
    private Type switchType;
    private string[] switchNames;
    // Use this for initialization
    private void Awake()
    {
        autoClass();
    }
    public void autoClass()
    {
        if (string.IsNullOrEmpty(switchEnum))
            return;
        // switchEnum must be a name that Type.GetType can resolve; the parameter is named after
        // the enum with a lower-case first letter, so ColorType gives colorType.
        switchType = Type.GetType(switchEnum);
        switchNames = Enum.GetNames(switchType);
        string content = string.Empty;
        content += AutoCs.getNextLine();
        content += AutoCs.getMethod(new AutoParam(typeof(void), "switch", "public"), new List<AutoParam> { new AutoParam(switchType, AutoUtils.getLowerName(switchType.Name)) }
            , getMethodContent());
        AutoUtils.writeFile(AutoCs.defaultPath, "Switch", content);
        Debug.LogError("auto switch success!");
    }

    private string getMethodContent()
    {
        string content = string.Empty;
        string methodContent = string.Empty;
        foreach (var name in this.switchNames)
        {
             methodContent += AutoCs.getSwitchCase(string.Format("{0}.{1}", switchType.Name, name), caseContent);
             methodContent += AutoCs.getNextLine();
        }
        methodContent += AutoCs.getSwitchDefault(null);
        content += AutoCs.getCallSwitch(AutoUtils.getLowerName(switchType.Name), methodContent);
        return content;
    }
}
