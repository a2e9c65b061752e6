/*
 * Plain data holder of three ints and three strings, exposed to XLua through its attributes.
 */
using XLua;
using UnityEngine;

[CSharpCallLua]
[ReflectionUse]
public class tyListController
{
    public int _int1;
    public int _int2;
    public int _int3;
    public string _val1;
    public string _val2;
    public string _val3;
}
