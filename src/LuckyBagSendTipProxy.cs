/*
 * Declares the UIProxy for LuckyBagSendTipView with no members of its own.
 */
using protocol;

public class LuckyBagSendTipProxy : UIProxy<LuckyBagSendTipView>
{
}
