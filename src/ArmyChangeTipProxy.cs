/*
 * Typed UI proxy for ArmyChangeTipView; it adds no members of its own.
 */
using UnityEngine;

public class ArmyChangeTipProxy : UIProxy<ArmyChangeTipView>
{
}
