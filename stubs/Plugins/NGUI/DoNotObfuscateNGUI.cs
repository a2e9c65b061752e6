// Stand-in for NGUI's DoNotObfuscateNGUI: the marker attribute NGUI puts on types that an obfuscator
// must leave alone (the project's AnimationOrTween enums carry it).
using System;

[AttributeUsage(AttributeTargets.All)]
public class DoNotObfuscateNGUI : Attribute
{
}
