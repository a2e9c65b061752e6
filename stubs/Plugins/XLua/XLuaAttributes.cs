// Stand-in for XLua's CSharpCallLua and ReflectionUse attributes: markers telling XLua's code
// generator which types Lua reaches. No Lua runs here; they only mark.
using System;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Delegate)]
    public class CSharpCallLuaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Delegate)]
    public class ReflectionUseAttribute : Attribute
    {
    }
}
