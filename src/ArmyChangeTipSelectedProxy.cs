/*
 * Typed UI proxy for ArmyChangeTipSelectedView; it adds no members of its own.
 */
using UnityEngine;

public class ArmyChangeTipSelectedProxy : UIProxy<ArmyChangeTipSelectedView>
{
}
