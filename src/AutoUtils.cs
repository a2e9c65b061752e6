/*
 * Static helpers shared by the generators: file output, output path and class-name defaults,
 * first-letter casing, and mapping of CLR types to C# keyword names for generated code.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

public class AutoUtils
{
    public static Dictionary<Type, string> type2TypeName;

    public static void writeFile(string path, string fileName, string datas)
    {
        // FileMode.Create overwrites an existing file. A folder under the project's Scripts folder
        // is made when missing; any other directory must already exist, and a write failure leaves
        // the stream unclosed.
        if (path.StartsWith(AutoCs.scriptPath))
            Directory.CreateDirectory(path);
        FileStream fs = new FileStream(string.Format("{0}{1}.cs", path, fileName), FileMode.Create);
        byte[] bs = Encoding.Default.GetBytes(datas);
        fs.Write(bs, 0, bs.Length);
        fs.Flush();
        fs.Close();

    }
    public static string getPath(string classPath)
    {
        if (string.IsNullOrEmpty(classPath))
            return AutoCs.defaultPath;
        // Example: "bag" gives AutoCs.scriptPath followed by "Bag/"; the trailing slash lets
        // writeFile append the file name directly.
        return string.Format("{0}{1}/", AutoCs.scriptPath, AutoUtils.getUpperName(classPath));
    }
    public static string getDefaultName(string className, string defaultName)
    {
        // An empty value or the literal "default" falls back to the given name upper-cased.
        if (string.IsNullOrEmpty(className) || className.Equals("default"))
            return AutoUtils.getUpperName(defaultName);
        return className;
    }
    public static string getUpperName(string name)
    {
        // Only the first character changes; an empty string has no index 0 and throws.
        char[] cs = name.ToCharArray();
        cs[0] = char.ToUpper(cs[0]);
        return new string(cs);
    }
    public static string getLowerName(string name)
    {
        char[] cs = name.ToCharArray();
        cs[0] = char.ToLower(cs[0]);
        return new string(cs);
    }
    public static string getTypeName(Type type)
    {
        string typeName = type.Name;
        // Types outside the table keep their CLR Name, so Int32 becomes "int" while Double stays
        // "Double".
        if (type2TypeName.ContainsKey(type))
            typeName = type2TypeName[type];
        return typeName;
    }
    static AutoUtils()
    {
        type2TypeName = new Dictionary<Type, string> { 
        { typeof(string), "string" },
        { typeof(void), "void" },
        { typeof(bool), "bool" },
        { typeof(int), "int" },
        { typeof(object), "object" },
        { typeof(float), "float" },
        { typeof(long), "long" },
        };
    }
}
