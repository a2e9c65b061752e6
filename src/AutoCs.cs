/*
 * Builds C# source text by string concatenation, from single indents, newlines and brackets up to
 * statements, members and whole classes. Larger pieces are made by passing one method's result as
 * another's content: case strings into a switch, statement strings into a method body, and field
 * and method strings into a class. Indentation is fixed per method rather than tracked, so output
 * only lines up when each piece is used at the depth it assumes: 4 spaces for members and 8 for
 * statements. AutoParam values supply the names, type names, access text and qualifiers.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoCs
{
    public static string defaultPath = "/Users/devuser/Projects/auto/";
    /// <summary>
    /// scriptPath is absolute, under the Assets folder that Application.dataPath returns.
    /// </summary>
    public static string scriptPath = Application.dataPath + "/Scripts/";
    public static string autoPath = "Assets/auto/";
    /// <summary>
    /// Static initializers run in textual order, so autoPath is already set when autoEditorPath and
    /// autoColorPath are built from it.
    /// </summary>
    public static string autoEditorPath = autoPath + "Editor/";
    public static string autoColorPath = autoPath + "autoColor.prefab";
    /// <summary>
    /// 创建 if 结构
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    public static string getCallIf(string condition, string content = null)
    {
        // With content "x();\n" this produces 8 spaces, "if (cond)\n", 8 spaces, "{x();\n", 8
        // spaces, "}\n". No newline follows the opening brace, so content begins on the brace's
        // line. Null content adds nothing, because concatenating null yields the left string.
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        call += "if ";
        call += getBracket(BracketEnum.leftSmall);
        call += condition;
        call += getBracket(BracketEnum.rightSmall);
        call += getNextLine();
        call += getSpace();
        call += getSpace();
        call += getBracket(BracketEnum.leftLarge);
        call += content;
        call += getSpace();
        call += getSpace();
        call += getBracket(BracketEnum.rightLarge);
        call += getNextLine();
        return call;
    }

    /// <summary>
    /// 创建 switch 结构
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    public static string getCallSwitch(string condition, string content = null)
    {
        // Unlike getCallIf, a newline follows the opening brace. Content is expected as whole,
        // already indented lines, such as concatenated getSwitchCase and getSwitchDefault results,
        // which end in newlines so the closing brace starts its own line.
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        call += "switch ";
        call += getBracket(BracketEnum.leftSmall);
        call += condition;
        call += getBracket(BracketEnum.rightSmall);
        call += getNextLine();
        call += getSpace();
        call += getSpace();
        call += getBracket(BracketEnum.leftLarge);
        call += getNextLine();
        call += content;
        call += getSpace();
        call += getSpace();
        call += getBracket(BracketEnum.rightLarge);
        call += getNextLine();
        return call;
    }

    /// <summary>
    /// 创建 switch-case 结构
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="content"></param>
    /// <returns></returns>

    public static string getSwitchCase(string condition, string content = null)
    {
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        // Case labels get the same 8-space indent as the switch line; the body and break get 12.
        call += string.Format("case {0}:", condition);
        call += getNextLine();
        call += getSpace();
        call += getSpace();
        call += getSpace();
        // content is written as one line, and any further lines inside it keep whatever
        // indentation they carry. Null content still leaves a line of 12 spaces.
        call += content;
        call += getNextLine();
        call += getSpace();
        call += getSpace();
        call += getSpace();
        call += "break;";
        call += getNextLine();
        return call;
    }

    /// <summary>
    /// 创建 switch-default 结构
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    public static string getSwitchDefault(string content = null)
    {
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        call += "default:";
        call += getNextLine();
        // Unlike getSwitchCase, a null or empty body writes no line, giving just "default:" then
        // "break;".
        if (!string.IsNullOrEmpty(content))
        {
            call += getSpace();
            call += getSpace();
            call += getSpace();
            call += content;
            call += getNextLine();
        }
        call += getSpace();
        call += getSpace();
        call += getSpace();
        call += "break;";
        call += getNextLine();
        return call;
    }

    /// <summary>
    /// 创建 for 结构
    /// </summary>
    /// <param name="list"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    public static string getCallFor(List<AutoParam> list = null, string content = null)
    {
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        call += "for ";
        call += getBracket(BracketEnum.leftSmall);
        // The first three names fill the initializer, condition and iterator slots. A missing slot
        // becomes a single space, and entries past the third are ignored. For example, "int i =
        // 0", "i < n", "i++" give "for (int i = 0;i < n;i++)" with no space after the semicolons,
        // and a null list gives "for ( ; ; )".
        call += list != null && list.Count > 0 ? list[0].name : " ";
        call += ";";
        call += list != null && list.Count > 1 ? list[1].name : " ";
        call += ";";
        call += list != null && list.Count > 2 ? list[2].name : " ";
        call += getBracket(BracketEnum.rightSmall);
        call += getNextLine();
        call += getSpace();
        call += getSpace();
        call += getBracket(BracketEnum.leftLarge);
        call += getNextLine();
        // Only one indent is added before content, so its first line sits at 4 spaces unless
        // content brings its own leading indent.
        call += getSpace();
        call += content;
        call += getSpace();
        call += getSpace();
        call += getBracket(BracketEnum.rightLarge);
        call += getNextLine();
        return call;
    }

    /// <summary>
    /// 创建 method 方法调用
    /// </summary>
    /// <param name="callMethod"></param>
    /// <param name="callMethodParams"></param>
    /// <returns></returns>
    public static string getCallMethod(AutoParam callMethod, List<AutoParam> callMethodParams = null)
    {
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        // A non-empty typeName becomes a qualifier, and only the argument names are written. For
        // example, typeName "Debug", name "Log" and arguments named "msg" and "x" give
        // "Debug.Log(msg, x);". callMethod must not be null.
        call += string.IsNullOrEmpty(callMethod.typeName) ? string.Empty : string.Format("{0}.", callMethod.typeName);
        call += string.Format("{0}(", callMethod.name);
        if (callMethodParams != null)
        {
            for (int i = 0; i < callMethodParams.Count; i++)
            {
                call += callMethodParams[i].name;
                if (i < callMethodParams.Count - 1)
                {
                    call += ", ";
                }
            }
        }
        call += ");\n";
        return call;
    }

    /// <summary>
    /// 创建 filed 字段调用
    /// </summary>
    /// <param name="field"></param>
    /// <param name="fieldValue"></param>
    /// <returns></returns>
    public static string getCallField(AutoParam field, AutoParam fieldValue)
    {
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        // typeName turns the assignment into a declaration, and parentName turns it into a member
        // access; both can apply at once. For example, typeName "int", name "hp" and value name
        // "10" give "int hp = 10;", while parentName "player" alone gives "player.hp = 10;".
        call += string.IsNullOrEmpty(field.typeName) ? string.Empty : string.Format("{0} ", field.typeName);
        call += string.IsNullOrEmpty(field.parentName) ? string.Empty : string.Format("{0}.", field.parentName);
        call += string.Format("{0} = {1};\n", field.name, fieldValue.name);
        return call;
    }

    /// <summary>
    /// 创建 return 结构
    /// </summary>
    /// <returns></returns>
    public static string getReturn()
    {
        string call = string.Empty;
        call += getSpace();
        call += getSpace();
        call += "return;\n";
        return call;
    }

    /// <summary>
    /// 创建 List<AutoParam> 字段
    /// </summary>
    /// <param name="fields"></param>
    /// <returns></returns>
    public static string getFields(List<AutoParam> fields)
    {
        //合并同类型field为一个，减少纯文本量
        fields.Sort((a, b) =>
        {
            // The caller's list is sorted in place. Type names compare in descending order, so
            // "string" comes before "int". Access is not compared, and List.Sort is not stable, so
            // same-type entries can come out in any order and entries with differing access may
            // end up in separate declarations. Every entry needs a non-null typeName.
            if (!a.typeName.Equals(b.typeName))
            {
                return b.typeName.CompareTo(a.typeName);
            }
            return 0;
        });

        string first = string.Empty;
        // Starts as an empty placeholder whose empty name lets the flush below skip it on the
        // first pass, so no blank declaration is written.
        AutoParam lastAutoParam = new AutoParam();
        // For example, public int a, public int b and public string c sort to c, a, b and yield "
        // public string c;\n    public int a, b;\n". An empty list returns an empty string.
        for (int i = 0; i < fields.Count; i++)
        {
            AutoParam autoParam = fields[i];
            // A new declaration starts whenever the type or access differs from the run being
            // built. string.Equals compares access values without throwing on null.
            if (!lastAutoParam.typeName.Equals(autoParam.typeName) || !string.Equals(lastAutoParam.access, autoParam.access))
            {
                if (!string.IsNullOrEmpty(lastAutoParam.name))
                {
                    first += getField(lastAutoParam);
                }
                // Copies the entry so that appending merged names below leaves the caller's
                // AutoParam unchanged.
                lastAutoParam = new AutoParam(autoParam);
            }
            else
            {
                // Merged fields share the first field's access and modifiers.
                lastAutoParam.name += string.Format(", {0}", autoParam.name);
            }

            //last one
            if (i == fields.Count - 1)
            {
                // The run being built is only flushed when a different one starts, so the final
                // run is written here after the current entry has started or extended it.
                first += getField(lastAutoParam);
            }
        }
        return first;
    }

    /// <summary>
    /// 创建 AutoParam 字段
    /// </summary>
    /// <param name="field"></param>
    /// <returns></returns>
    public static string getField(AutoParam field)
    {
        string first = string.Empty;
        first += getSpace();
        // access holds the access modifier text, such as public, placed before the type.
        first += string.IsNullOrEmpty(field.access) ? string.Empty : string.Format("{0} ", field.access);
        // Any type name containing "List" gets an initializer, e.g. "List<int> a = new
        // List<int>();". With merged names each name is initialized.
        if (field.typeName.Contains("List"))
        {
            first += string.Format("{0} {1} = new {2}();", field.typeName, field.name.Replace(", ", string.Format(" = new {0}(), ", field.typeName)), field.typeName);
        }
        else
        {
            first += string.Format("{0} {1};", field.typeName, field.name);
        }
        first += getNextLine();
        return first;
    }


    /// <summary>
    /// 创建 method 方法
    /// </summary>
    /// <param name="method"></param>
    /// <param name="methodParams"></param>
    /// <param name="methodContent"></param>
    /// <returns></returns>
    public static string getMethod(AutoParam method, List<AutoParam> methodParams = null, string methodContent = "")
    {
        string first = string.Empty;
        // Each method begins with a blank line, which separates it from the previous member when
        // methods are concatenated for getClass.
        first += getNextLine();
        first += getSpace();
        first += string.IsNullOrEmpty(method.access) ? string.Empty : string.Format("{0} ", method.access);
        // modifier holds modifiers such as static or override, written after access and before the
        // return type.
        first += string.IsNullOrEmpty(method.modifier) ? string.Empty : string.Format("{0} ", method.modifier);
        first += string.IsNullOrEmpty(method.typeName) ? string.Empty : string.Format("{0} ", method.typeName);
        first += method.name;
        first += "(";
        if (methodParams != null)
        {
            for (int i = 0; i < methodParams.Count; i++)
            {
                // Parameters are written as "type name" pairs, for example "(int a, string b)".
                first += string.Format("{0} {1}", methodParams[i].typeName, methodParams[i].name);
                if (i < methodParams.Count - 1)
                {
                    first += ", ";
                }
            }
        }
        first += ")";
        // A non-empty parentName is appended after the parameter list as " : parentName", for
        // example "base(x)".
        first += string.IsNullOrEmpty(method.parentName) ? string.Empty : string.Format(" : {0}", method.parentName);
        first += "\n";
        first += "    {\n";
        // The braces sit at 4 spaces and methodContent is inserted unchanged, so its statements
        // need the 8-space indent that the getCall* helpers and getReturn already add.
        first += methodContent;
        first += "    }\n";
        return first;
    }

    /// <summary>
    /// 创建 using 引入程序集
    /// </summary>
    /// <param name="usingName"></param>
    /// <returns></returns>
    public static string getUsing(string usingName)
    {
        string first = string.Empty;
        // For example, "UnityEngine" gives "using UnityEngine;\n" with no indent, for the top of a
        // file.
        first += string.Format("using {0};", usingName);
        first += getNextLine();
        return first;
    }

    /// <summary>
    /// 创建 class 类
    /// </summary>
    /// <param name="className"></param>
    /// <param name="parentClassName"></param>
    /// <param name="stateEnum"></param>
    /// <param name="field"></param>
    /// <param name="method"></param>
    /// <returns></returns>
    public static string getClass(string className, string parentClassName = "", string stateEnum = "", string field = "", string method = "")
    {
        string first = string.Empty;
        first += string.Format("public class {0}", className);
        // parentClassName is written as a base-class clause, for example " : MonoBehaviour".
        first += string.IsNullOrEmpty(parentClassName) ? string.Empty : string.Format(" : {0}", parentClassName);
        first += getNextLine();
        first += getBracket(BracketEnum.leftLarge);
        first += getNextLine();
        // The three parts are appended in this order with nothing between them, so each must
        // supply its own indentation and trailing newlines; the class braces stay at column 0.
        first += stateEnum;
        first += field;
        first += method;
        first += getBracket(BracketEnum.rightLarge);
        first += getNextLine();
        return first;
    }

    /// <summary>
    /// 创建 空格，四个空格算一个tab
    /// </summary>
    /// <returns></returns>
    public static string getSpace()
    {
        // Deeper levels come from calling this repeatedly, for example twice for the 8-space
        // statement depth.
        return "    ";
    }

    /// <summary>
    /// 创建 换行
    /// </summary>
    /// <returns></returns>
    public static string getNextLine()
    {
        return "\n";
    }

    /// <summary>
    /// 创建 括号,  大{ 小( 中[
    /// </summary>
    /// <param name="bracketEnum"></param>
    /// <returns></returns>
    public static string getBracket(BracketEnum bracketEnum)
    {
        string first = string.Empty;
        switch (bracketEnum)
        {
            case BracketEnum.leftLarge:
                first = "{";
                break;
            case BracketEnum.rightLarge:
                first = "}";
                break;
            case BracketEnum.leftMiddle:
                first = "[";
                break;
            case BracketEnum.rightMiddle:
                first = "]";
                break;
            case BracketEnum.leftSmall:
                first = "(";
                break;
            case BracketEnum.rightSmall:
                first = ")";
                break;
            // Any value not listed returns an empty string.
            default:
                break;
        }
        return first;
    }

    /// <summary>
    /// 创建 特性attribute tooltip/range/name/hideInInspector
    /// </summary>
    /// <param name="attrName"></param>
    /// <param name="attrValue"></param>
    /// <returns></returns>
    public static string getAttribute(string attrName, string attrValue)
    {
        string call = getSpace();
        // attrValue is placed between quotes as given, so this suits attributes that take one
        // string argument. For example, ("Tooltip", "Speed") gives "    [Tooltip("Speed")]\n".
        call += string.Format("[{0}(\"{1}\")]", attrName, attrValue);
        call += getNextLine();
        return call;
    }




}
