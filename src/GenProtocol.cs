/*
 * Generates C# source text for request classes by reflecting over protocol types inside Unity.
 * GenCs's static helpers each return one snippet (statement, field, method, class or using line),
 * indented in four-space units and ending in a newline, and callers join them by concatenation.
 * GenParam describes the element behind any snippet: name, type name, access, modifier and parent
 * name. On Awake, GenProtocol walks every property of protocol.Request, reflects the matching
 * protocol.<Name>Request type into constructor parameters, and writes a <Name>Rqst class file
 * under Scripts/Protocol. GenUtils supplies type-name and casing helpers, and AnchorAdjust shifts
 * a UI anchor on wide screens.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;

/// <summary>
/// Static snippet builders with no shared state, so they can be called in any order and their
/// results concatenated.
/// </summary>
public class GenCs
{
    #region 写C#代码
    /// <summary>
    /// The if line gets an 8-space indent, and content follows the opening brace on the same line,
    /// so content should begin with its own newline and indentation; null content adds nothing.
    /// </summary>
    public static string getCallIf(string condition, string content = null)
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += "if ";
        code += getBracket(GenBracketEnum.leftSmall);
        code += condition;
        code += getBracket(GenBracketEnum.rightSmall);
        code += getNextLine();
        code += getSpace();
        code += getSpace();
        code += getBracket(GenBracketEnum.leftLarge);
        code += content;
        code += getSpace();
        code += getSpace();
        code += getBracket(GenBracketEnum.rightLarge);
        code += getNextLine();
        return code;
    }

    /// <summary>
    /// Unlike getCallIf, a newline follows the opening brace, so whole lines from getSwitchCase and
    /// getSwitchDefault can be appended as content.
    /// </summary>
    public static string getCallSwitch(string condition, string content = null)
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += "switch ";
        code += getBracket(GenBracketEnum.leftSmall);
        code += condition;
        code += getBracket(GenBracketEnum.rightSmall);
        code += getNextLine();
        code += getSpace();
        code += getSpace();
        code += getBracket(GenBracketEnum.leftLarge);
        code += getNextLine();
        code += content;
        code += getSpace();
        code += getSpace();
        code += getBracket(GenBracketEnum.rightLarge);
        code += getNextLine();
        return code;
    }

    /// <summary>
    /// Every case ends in break, and the content line is always written, so null content leaves a
    /// blank indented line.
    /// </summary>
    public static string getSwitchCase(string condition, string content = null)
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += string.Format("case {0}:", condition);
        code += getNextLine();
        code += getSpace();
        code += getSpace();
        code += getSpace();
        code += content;
        code += getNextLine();
        code += getSpace();
        code += getSpace();
        code += getSpace();
        code += "break;";
        code += getNextLine();
        return code;
    }

    /// <summary>
    /// The content line is skipped when content is null or empty, so a bare default yields only the
    /// label and break.
    /// </summary>
    public static string getSwitchDefault(string content = null)
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += "default:";
        code += getNextLine();
        if (!string.IsNullOrEmpty(content))
        {
            code += getSpace();
            code += getSpace();
            code += getSpace();
            code += content;
            code += getNextLine();
        }
        code += getSpace();
        code += getSpace();
        code += getSpace();
        code += "break;";
        code += getNextLine();
        return code;
    }

    /// <summary>
    /// Up to three GenParam names fill the initializer, condition and iterator, and any missing one
    /// becomes a space, so a null list yields for ( ; ; ).
    /// </summary>
    public static string getCallFor(List<GenParam> list = null, string content = null)
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += "for ";
        code += getBracket(GenBracketEnum.leftSmall);
        code += ((list != null && list.Count > 0) ? list[0].name : " ");
        code += ";";
        code += ((list != null && list.Count > 1) ? list[1].name : " ");
        code += ";";
        code += ((list != null && list.Count > 2) ? list[2].name : " ");
        code += getBracket(GenBracketEnum.rightSmall);
        code += getNextLine();
        code += getSpace();
        code += getSpace();
        code += getBracket(GenBracketEnum.leftLarge);
        code += getNextLine();
        code += getSpace();
        // Only one indent precedes content here; the rest of its indentation and its trailing
        // newline must come from content itself.
        code += content;
        code += getSpace();
        code += getSpace();
        code += getBracket(GenBracketEnum.rightLarge);
        code += getNextLine();
        return code;
    }

    /// <summary>
    /// typeName, when set, is written as the receiver, and parameters are GenParam names joined by
    /// commas. Example: typeName loginRequest, name items.AddRange and one param items give
    /// loginRequest.items.AddRange(items);.
    /// </summary>
    public static string getCallMethod(GenParam callMethod, List<GenParam> callMethodParams = null)
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += (string.IsNullOrEmpty(callMethod.typeName) ? string.Empty : string.Format("{0}.", callMethod.typeName));
        code += string.Format("{0}(", callMethod.name);
        if (callMethodParams != null)
        {
            for (int i = 0; i < callMethodParams.Count; ++i)
            {
                code += callMethodParams[i].name;
                if (i < callMethodParams.Count - 1)
                {
                    code += ", ";
                }
            }
        }
        code += ");\n";
        return code;
    }

    /// <summary>
    /// A set typeName turns the assignment into a declaration, and a set parentName becomes the
    /// owner prefix; only fieldValue.name is used. Example: typeName int, name x, value 0 gives int
    /// x = 0;.
    /// </summary>
    public static string getCallField(GenParam field, GenParam fieldValue)
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += (string.IsNullOrEmpty(field.typeName) ? string.Empty : string.Format("{0} ", field.typeName));
        code += (string.IsNullOrEmpty(field.parentName) ? string.Empty : string.Format("{0}.", field.parentName));
        code += string.Format("{0} = {1};\n", field.name, fieldValue.name);
        return code;
    }

    public static string getReturn()
    {
        string code = string.Empty;
        code += getSpace();
        code += getSpace();
        code += "return;\n";
        return code;
    }

    /// <summary>
    /// Sorts the caller's list in place by typeName, descending, then folds runs of equal typeName
    /// and access into one declaration. Example: int a, string c, int b give string c; then int a,
    /// b;, though the order of a and b is not guaranteed because List.Sort is unstable. An empty
    /// list returns an empty string.
    /// </summary>
    public static string getFields(List<GenParam> fields)
    {
        fields.Sort((a, b) =>
                    {
                        if (!a.typeName.Equals(b.typeName))
                        {
                            return b.typeName.CompareTo(a.typeName);
                        }
                        return 0;
                    });
        string code = string.Empty;
        // The holder starts with empty typeName and access, so the first field differs from it
        // unless both of that field's values are also empty; the name check keeps the empty holder
        // from being emitted.
        GenParam newAutoParam = new GenParam();
        for (int i = 0; i < fields.Count; ++i)
        {
            GenParam autoParam = fields[i];
            // A change of type or of access closes the current group, and because the sort ignores
            // access, one type with mixed access can split into several declarations.
            if (!newAutoParam.typeName.Equals(autoParam.typeName) || !string.Equals(newAutoParam.access, autoParam.access))
            {
                if (!string.IsNullOrEmpty(newAutoParam.name))
                {
                    code += getField(newAutoParam);
                }
                newAutoParam = new GenParam(autoParam);
            }
            else
            {
                newAutoParam.name += string.Format(", {0}", autoParam.name);
            }
            // The last field flushes whichever group is still open, so the loop emits the final
            // group inside itself rather than after it.
            if (i == fields.Count - 1)
            {
                code += getField(newAutoParam);
            }
        }
        return code;
    }

    /// <summary>
    /// Writes one declaration with a single indent, and any typeName containing List gets an
    /// initializer for each name. Example: List&lt;int&gt; with name "a, b" becomes List&lt;int&gt;
    /// a = new List&lt;int&gt;(), b = new List&lt;int&gt;();.
    /// </summary>
    public static string getField(GenParam field)
    {
        string code = string.Empty;
        code += getSpace();
        code += (string.IsNullOrEmpty(field.access) ? string.Empty : string.Format("{0} ", field.access));
        if (field.typeName.Contains("List"))
        {
            code += string.Format("{0} {1} = new {2}();", field.typeName, field.name.Replace(", ", string.Format(" = new {0}(), ", field.typeName)), field.typeName);
        }
        else
        {
            code += string.Format("{0} {1};", field.typeName, field.name);
        }
        code += getNextLine();
        return code;
    }

    /// <summary>
    /// access holds the access modifiers, modifier a keyword such as new, and typeName the return type;
    /// leave typeName empty for a constructor. parentName becomes a ": base(...)" style
    /// initializer.
    /// </summary>
    public static string getMethod(GenParam method, List<GenParam> methodParams = null, string methodContent = "")
    {
        string code = string.Empty;
        // A blank line precedes each method, and its braces get fixed four-space indents, so
        // methodContent must supply its own deeper indentation.
        code += getNextLine();
        code += getSpace();
        code += (string.IsNullOrEmpty(method.access) ? string.Empty : string.Format("{0} ", method.access));
        code += (string.IsNullOrEmpty(method.modifier) ? string.Empty : string.Format("{0} ", method.modifier));
        code += (string.IsNullOrEmpty(method.typeName) ? string.Empty : string.Format("{0} ", method.typeName));
        code += method.name;
        code += "(";
        if (methodParams != null)
        {
            for (int i = 0; i < methodParams.Count; ++i)
            {
                code += string.Format("{0} {1}", methodParams[i].typeName, methodParams[i].name);
                if (i < methodParams.Count - 1)
                {
                    code += ", ";
                }
            }
        }
        code += ")";
        code += (string.IsNullOrEmpty(method.parentName) ? string.Empty : string.Format(" : {0}", method.parentName));
        code += "\n";
        code += "    {\n";
        code += methodContent;
        code += "    }\n";
        return code;
    }

    public static string getUsing(string usingName)
    {
        string code = string.Empty;
        code += string.Format("using {0};", usingName);
        code += getNextLine();
        return code;
    }

    /// <summary>
    /// Builds a top-level class with no indentation; stateEnum, field and method are inserted
    /// verbatim, in that order, between the braces.
    /// </summary>
    public static string getClass(string className, string parentClassName = "", string stateEnum = "", string field = "", string method = "")
    {
        string code = string.Empty;
        code += string.Format("public class {0}", className);
        code += (string.IsNullOrEmpty(parentClassName) ? string.Empty : string.Format(" : {0}", parentClassName));
        code += getNextLine();
        code += getBracket(GenBracketEnum.leftLarge);
        code += getNextLine();
        code += stateEnum;
        code += field;
        code += method;
        code += getBracket(GenBracketEnum.rightLarge);
        code += getNextLine();
        return code;
    }

    public static string getSpace()
    {
        return "    ";
    }

    public static string getNextLine()
    {
        return "\n";
    }

    /// <summary>
    /// Any value outside the six named cases gives an empty string.
    /// </summary>
    public static string getBracket(GenBracketEnum bracketEnum)
    {
        string bracket = string.Empty;
        switch (bracketEnum)
        {
            case GenBracketEnum.leftLarge:
                bracket = "{";
                break;
            case GenBracketEnum.rightLarge:
                bracket = "}";
                break;
            case GenBracketEnum.leftMiddle:
                bracket = "[";
                break;
            case GenBracketEnum.rightMiddle:
                bracket = "]";
                break;
            case GenBracketEnum.leftSmall:
                bracket = "(";
                break;
            case GenBracketEnum.rightSmall:
                bracket = ")";
                break;
            default:
                break;
        }
        return bracket;
    }

    /// <summary>
    /// Example: ("Header", "Speed") yields an indented [Header("Speed")] line; the value is always
    /// written as a quoted string literal.
    /// </summary>
    public static string getAttribute(string attrName, string attrValue)
    {
        string code = getSpace();
        code += string.Format("[{0}(\"{1}\")]", attrName, attrValue);
        code += getNextLine();
        return code;
    }

    #endregion

    public static string defaultPath = "/Users/belnelia/Projects/auto/";
    /// <summary>
    /// Application.dataPath is read once, during static initialization, so scriptPath points into
    /// the project's Assets folder.
    /// </summary>
    public static string scriptPath = Application.dataPath + "/Scripts/";
    public static string autoPath = "Assets/auto/";
    public static string autoEditorPath = autoPath + "Editor/";
    public static string autoColorPath = autoPath + "autoColor.prefab";
}

/// <summary>
/// Describes one code element. Each constructor sets every string field it doesn't take to empty,
/// and the GenCs helpers rely on that when they call Equals or IsNullOrEmpty on these fields.
/// </summary>
public class GenParam
{
    public string parentName;
    public string access;// static public const static volatile private
    public string modifier;// new
    public string name;
    public string typeName;
    /// <summary>
    /// Set only by the constructors that take a Type; the others leave it null.
    /// </summary>
    public Type type;

    public GenParam()
    {
        typeName = string.Empty;
        name = string.Empty;
        access = string.Empty;
        modifier = string.Empty;
        parentName = string.Empty;
    }

    /// <summary>
    /// Copies the five string fields; type is not copied, so it stays null on the copy.
    /// </summary>
    public GenParam(GenParam autoParam)
    {
        access = autoParam.access;
        modifier = autoParam.modifier;
        name = autoParam.name;
        typeName = autoParam.typeName;
        parentName = autoParam.parentName;
    }

    public GenParam(string name)
    {
        this.name = name;
        typeName = string.Empty;
        access = string.Empty;
        modifier = string.Empty;
        parentName = string.Empty;
    }

    public GenParam(string typeName, string name)
    {
        this.typeName = typeName;
        this.name = name;
        access = string.Empty;
        modifier = string.Empty;
        parentName = string.Empty;
    }

    public GenParam(string typeName, string name, string access)
    {
        this.typeName = typeName;
        this.name = name;
        this.access = access;
        modifier = string.Empty;
        parentName = string.Empty;
    }

    public GenParam(string typeName, string name, string access, string modifier, string parentName)
    {
        this.typeName = typeName;
        this.name = name;
        this.access = access;
        this.modifier = modifier;
        this.parentName = parentName;
    }

    /// <summary>
    /// typeName comes from GenUtils.getTypeName, so built-in types get their C# keyword.
    /// </summary>
    public GenParam(Type type, string name)
    {
        this.type = type;
        this.typeName = GenUtils.getTypeName(type);
        this.name = name;
        access = string.Empty;
        modifier = string.Empty;
        parentName = string.Empty;
    }

    public GenParam(Type type, string name, string access)
    {
        this.type = type;
        this.typeName = GenUtils.getTypeName(type);
        this.name = name;
        this.access = access;
        modifier = string.Empty;
        parentName = string.Empty;
    }

    public GenParam(Type type, string name, string access, string modifier)
    {
        this.type = type;
        typeName = GenUtils.getTypeName(type);
        this.name = name;
        this.access = access;
        this.modifier = modifier;
        parentName = string.Empty;
    }

    public GenParam(Type type, string name, string access, string modifier, string parentName)
    {
        this.type = type;
        typeName = GenUtils.getTypeName(type);
        this.name = name;
        this.access = access;
        this.modifier = modifier;
        this.parentName = parentName;
    }
}

/// <summary>
/// Keeps per-request state in its fields: autoAllRqstClass sets rqstName, init derives className,
/// requestName, autoParams and containList from it, and getClass and its helpers read them. Each
/// class must therefore be generated in that order before the next rqstName overwrites them.
/// </summary>
public class GenProtocol : MonoBehaviour
{
    private string rqstName;
    private string className;
    private string requestName;
    private bool containList;
    List<GenParam> autoParams;

    private void Awake()
    {
        autoAllRqstClass();
    }

    public void autoAllRqstClass()
    {
        Type type = typeof(protocol.Request);
        foreach (var item in type.GetProperties())
        {
            Type t = item.PropertyType;
            this.rqstName = t.Name.Replace("protocol.", string.Empty);
            // Drops the last seven characters, the length of the Request suffix that init appends
            // again. Example: a property type LoginRequest gives rqstName Login.
            this.rqstName = this.rqstName.Substring(0, this.rqstName.Length - 7);
            this.autoClass();
        }
        Debug.LogError("auto protocol success!");
    }

    public void autoClass()
    {
        if (string.IsNullOrEmpty(this.rqstName))
        {
            return;
        }
        this.init();
        this.writeFile(GenCs.scriptPath + "Protocol/", this.className, getClass());
        Debug.Log(string.Format("auto protocol {0} success!", this.rqstName));
    }

    /// <summary>
    /// FileMode.Create replaces any existing file of the same name, and the text is encoded with
    /// Encoding.Default.
    /// </summary>
    private void writeFile(string path, string fileName, string datas)
    {
        // The Protocol folder under the project's Scripts folder is made when missing.
        Directory.CreateDirectory(path);
        FileStream FS = new FileStream(string.Format("{0}{1}.cs", path, fileName), FileMode.Create);
        byte[] by = System.Text.Encoding.Default.GetBytes(datas);
        FS.Write(by, 0, by.Length);
        FS.Flush();
        FS.Close();
    }

    private string getClass()
    {
        string code = string.Empty;
        code += GenCs.getUsing("System");
        code += GenCs.getUsing("protocol");
        // The generic-collections using is added only when init found a list property.
        code += (this.containList ? GenCs.getUsing("System.Collections.Generic") : string.Empty);
        code += GenCs.getNextLine();
        code += GenCs.getClass(this.className, "BaseRqst", string.Empty, string.Empty, this.getMethod());
        return code;
    }

    private string getMethod()
    {
        string code = string.Empty;
        // Emits a public constructor: empty typeName and modifier leave only access and name, and
        // parentName chains to the base class with the message id. Example: rqstName Login gives
        // public LoginRqst(...) : base(MSG.Login).
        code += GenCs.getMethod(new GenParam(string.Empty, this.className, "public", string.Empty, string.Format("base(MSG.{0})", this.rqstName)), this.autoParams, this.getMethodContent());
        code += GenCs.getNextLine();
        return code;
    }

    private string getMethodContent()
    {
        string code = string.Empty;
        if (this.autoParams.Count > 0)
        {
            string requestNameSmall = GenUtils.getLowerName(this.requestName);
            // The body assigns request, declares a local of the request type in lower camel case
            // (LoginRequest becomes loginRequest), copies each constructor parameter into it, and
            // then stores it on request; with no parameters the body is empty.
            code += GenCs.getCallField(new GenParam("request"), new GenParam("new Request()"));
            code += GenCs.getCallField(new GenParam(string.Format("{0} {1}", this.requestName, requestNameSmall)), new GenParam(string.Format("new {0}()", this.requestName)));
            foreach (var item in this.autoParams)
            {
                // List properties are filled by calling AddRange on the property instead of
                // assigning it.
                if (item.typeName.Contains("List"))
                {
                    code += GenCs.getCallMethod(new GenParam(requestNameSmall, string.Format("{0}.AddRange", item.name)), new List<GenParam>{new GenParam(item.name)});
                }
                else
                {
                    code += GenCs.getCallField(new GenParam(string.Format("{0}.{1}", requestNameSmall, item.name)), new GenParam(item.name));
                }
            }
            code += GenCs.getCallField(new GenParam(string.Format("request.{0}", requestNameSmall)), new GenParam(requestNameSmall));
        }
        return code;
    }

    private void init()
    {
        this.containList = false;
        this.className = string.Format("{0}Rqst", this.rqstName);
        this.requestName = string.Format("{0}Request", this.rqstName);
        // Type.GetType with a namespace-qualified name searches the calling assembly and mscorlib.
        // When the type is not found, the error is logged and autoParams stays empty, so autoClass
        // still writes a class with a parameterless constructor.
        Type type = Type.GetType(string.Format("protocol.{0}", this.requestName));
        this.autoParams = new List<GenParam>();
        if (type == null)
        {
            Debug.LogError(string.Format("error {0} ", this.requestName));
            return;
        }
        foreach (var item in type.GetProperties())
        {
            string paramName = item.Name;
            Type t = item.PropertyType;
            string typeName = t.Name;
            // Non-array IList types are treated as generic lists, and the first generic argument
            // names the element type, e.g. List<int> for a list of int.
            if (typeof(System.Collections.IList).IsAssignableFrom(t) && !t.IsArray)
            {
                Type[] paramType = t.GetGenericArguments();
                typeName = string.Format("List<{0}>", GenUtils.getTypeName(paramType[0]));
                this.containList = true;
                this.autoParams.Add(new GenParam(typeName, paramName));
            }
            else
            {
                // Other properties go through the Type constructor, so built-in type names become
                // keywords.
                this.autoParams.Add(new GenParam(t, paramName));
            }
        }
    }
}

public class GenUtils
{
    /// <summary>
    /// Types missing here fall back to Type.Name, which has no namespace and, for generics, an
    /// arity suffix such as List`1.
    /// </summary>
    public static Dictionary<Type, string> type2TypeName = new Dictionary<Type, string> {
        { typeof(string), "string" },
        { typeof(void), "void" },
        { typeof(bool), "bool" },
        { typeof(int), "int" },
        { typeof(System.Object), "object" },
        { typeof(float), "float" },
        { typeof(long), "long" }
    };

    /// <summary>
    /// Unlike GenProtocol.writeFile, this does not create the folder, so path must already exist
    /// and end with a separator, since the file name is appended directly.
    /// </summary>
    public static void writeFile(string path, string fileName, string datas)
    {
        FileStream FS = new FileStream(string.Format("{0}{1}.cs", path, fileName), FileMode.Create);
        byte[] by = System.Text.Encoding.Default.GetBytes(datas);
        FS.Write(by, 0, by.Length);
        FS.Flush();
        FS.Close();
    }

    public static string getDefaultName(string className, string defaultName)
    {
        // Null, empty or the literal "default" selects the capitalized defaultName. Example:
        // (null, "player") gives Player.
        if (string.IsNullOrEmpty(className) || className.Equals("default"))
        {
            return getUpperName(defaultName);
        }
        return className;
    }

    public static string getUpperName(string name)
    {
        // Only the first character changes; name must be non-empty, because chars[0] is read.
        char[] chars = name.ToCharArray();
        chars[0] = char.ToUpper(chars[0]);
        return new string(chars);
    }

    public static string getLowerName(string name)
    {
        char[] chars = name.ToCharArray();
        chars[0] = char.ToLower(chars[0]);
        return new string(chars);
    }

    public static string getTypeName(Type type)
    {
        string typeName = type.Name;
        if (type2TypeName.ContainsKey(type))
        {
            typeName = type2TypeName[type];
        }
        return typeName;
    }
}

/// <summary>
/// On Awake, shifts the UIAnchor on the same object by direction times offset when the screen is at
/// least twice as wide as it is tall, e.g. 2340/1080 ≈ 2.17. The check runs once, so later
/// resolution changes are not applied.
/// </summary>
public class AnchorAdjust:MonoBehaviour{
    public int direction = 1;
    public Vector2 offset = Vector2.zero;

    public AnchorAdjust(){}

    private void Awake(){
        UIAnchor anchor = GetComponent<UIAnchor>();
        // The float cast keeps the division from truncating: integer division would make 2340/1080
        // give 2 and 2000/1080 give 1.
        float realRatio = (float)Screen.width / Screen.height;
        if(realRatio >= 2f){
            anchor.pixelOffset += direction * offset;
        }
    }
}
