using UnityEngine;

/// <summary>
/// Describes one piece of generated code. Empty strings mean a part is left out when the builder
/// writes it.
/// </summary>
public class AutoParam
{
    public string parentName;
    public string author;
    public string relation;
    public string name;
    public string typeName;
    /// <summary>
    /// Set only by the System.Type constructors; other constructors leave it null and rely on
    /// typeName alone.
    /// </summary>
    public System.Type type;

    /// <summary>
    /// Every string is set to empty so the builder's IsNullOrEmpty checks and typeName.Equals calls
    /// work.
    /// </summary>
    public AutoParam()
    {
        this.typeName = string.Empty;
        this.name = string.Empty;
        this.author = string.Empty;
        this.relation = string.Empty;
        this.parentName = string.Empty;
    }

    /// <summary>
    /// Copies the strings only; type is not copied and stays null.
    /// </summary>
    public AutoParam(AutoParam autoParam)
    {
        this.author = autoParam.author;
        this.relation = autoParam.relation;
        this.name = autoParam.name;
        this.typeName = autoParam.typeName;
        this.parentName = autoParam.parentName;
    }

    public AutoParam(string name)
    {
        this.name = name;
        this.typeName = string.Empty;
        this.author = string.Empty;
        this.relation = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(string typeName, string name)
    {
        this.typeName = typeName;
        this.name = name;
        this.author = string.Empty;
        this.relation = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(string typeName, string name, string author)
    {
        this.typeName = typeName;
        this.name = name;
        this.author = author;
        this.relation = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(string typeName, string name, string author, string relation, string parentName)
    {
        this.typeName = typeName;
        this.name = name;
        this.author = author;
        this.relation = relation;
        this.parentName = parentName;
    }

    public AutoParam(System.Type type, string name)
    {
        this.type = type;
        // The text comes from AutoUtils.getTypeName instead of Type.Name.
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.author = string.Empty;
        this.relation = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(System.Type type, string name, string author)
    {
        this.type = type;
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.author = author;
        this.relation = string.Empty;
        this.parentName = string.Empty;
    }

    public AutoParam(System.Type type, string name, string author, string relation)
    {
        this.type = type;
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.author = author;
        this.relation = relation;
        this.parentName = string.Empty;
    }

    public AutoParam(System.Type type, string name, string author, string relation, string parentName)
    {
        this.type = type;
        this.typeName = AutoUtils.getTypeName(type);
        this.name = name;
        this.author = author;
        this.relation = relation;
        this.parentName = parentName;
    }
}
