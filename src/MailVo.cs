/*
 * Keeps the player's mail list; updateMailVos stores the given list reference itself instead of
 * copying it.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class MailVo
{
    public List<CommonMail> commonMailList = new List<CommonMail>  ();

    public void updateMailVos(List<CommonMail> commonMails )
    {
        commonMailList = commonMails;
    }

    public void clear()
    {
        commonMailList.Clear ();
    }


}
