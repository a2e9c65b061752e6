/*
 * Carries the pieces of text that AutoCs needs to emit a declaration, call or assignment: a name,
 * type name, access, modifier and parent name. Each constructor fills the parts it is given and
 * sets the remaining strings to empty, so AutoCs can test them with IsNullOrEmpty and Equals.
 * Overloads that take a System.Type also keep that Type and derive typeName through
 * AutoUtils.getTypeName.
 */
using UnityEngine;

public class AutoParam
{
    /// <summary>
    /// parentName is read as a member-access qualifier by getCallField and as the text after " : "
    /// by getMethod.
    /// </summary>
    public string parentName;
    public string access;
    public string modifier;
    /// <summary>
    /// name can hold any expression text, not just an identifier, because getCallFor and
    /// getCallField write it verbatim.
    /// </summary>
    public string name;
    public string typeName;
    public System.Type type;

    public AutoParam()
    {
        this.typeName = string.Empty;
        this.name = string.Empty;
        this.access = string.Empty;
        this.modifier = string.Empty;
        this.parentName = string.Empty;
    }

    /// <summary>
    /// Copies the five strings but not type, which stays null. getFields uses this copy so that
    /// merging names leaves the original untouched.
    /// </summary>
    public AutoParam(AutoParam autoParam)
    {
        this.access = autoParam.access;
        this.modifier = autoParam.modifier;
        this.name = autoParam.name;
        this.typeName = autoParam.typeName;
        this.parentName = autoParam.parentName;
    }

    public AutoParam(string name)
    {
        this.name = name;
        this.typeName = string.Empty;
        this.access = string.Empty;
        this.modifier = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(string typeName, string name)
    {
        this.typeName = typeName;
        this.name = name;
        this.access = string.Empty;
        this.modifier = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(string typeName, string name, string access)
    {
        this.typeName = typeName;
        this.name = name;
        this.access = access;
        this.modifier = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(string typeName, string name, string access, string modifier, string parentName)
    {
        this.typeName = typeName;
        this.name = name;
        this.access = access;
        this.modifier = modifier;
        this.parentName = parentName;
    }

    public AutoParam(System.Type type, string name)
    {
        this.type = type;
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.access = string.Empty;
        this.modifier = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(System.Type type, string name, string access)
    {
        this.type = type;
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.access = access;
        this.modifier = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(System.Type type, string name, string access, string modifier)
    {
        this.type = type;
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.access = access;
        this.modifier = modifier;
        this.parentName = string.Empty;
    }

    public AutoParam(System.Type type, string name, string access, string modifier, string parentName)
    {
        this.type = type;
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.access = access;
        this.modifier = modifier;
        this.parentName = parentName;
    }
}
