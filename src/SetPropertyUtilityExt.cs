/*
 * Assigns a new value through a ref only when it differs from the current one, and returns whether
 * the assignment happened.
 */
using System;

internal static class SetPropertyUtilityExt
{
    public static bool SetColor(ref UnityEngine.Color currentValue, UnityEngine.Color newValue)
    {
        // Compares the four channels with exact float equality, so any tiny difference counts as a
        // change.
        if (currentValue.r == newValue.r && currentValue.g == newValue.g && currentValue.b == newValue.b && currentValue.a == newValue.a)
            return false;
        currentValue = newValue;
        return true;
    }

    public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
    {
        if (currentValue.Equals(newValue)) return false;
        currentValue = newValue;
        return true;
    }

    public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
    {
        // Two nulls count as unchanged, and a null current value with a non-null new one is
        // assigned. Otherwise the current value's Equals decides.
        if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue))) return false;
        currentValue = newValue;
        return true;
    }
}
