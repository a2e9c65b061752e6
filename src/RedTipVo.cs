using UnityEngine;
using protocol;
using System.Collections.Generic;

/// <summary>
/// Holds the latest state of each notice received from the server; update merges a batch by notice
/// key, and isNotice reports whether a key is flagged, treating unseen keys as not flagged.
/// </summary>
public class RedTipVo
{
    public List<CommonNotice> commonNoticeList = new List<CommonNotice>();

    public RedTipVo()
    {

    }

    public void update(List<CommonNotice> updateList)
    {
        foreach (var updateNotice in updateList)
        {
            // An existing key only takes the new state; an unseen key is added as the incoming
            // object itself.
            CommonNotice commonNotice = commonNoticeList.Find(a => a.noticeKey == updateNotice.noticeKey);
            if (commonNotice != null)
            {
                commonNotice.state = updateNotice.state;
            }
            else {
                commonNoticeList.Add(updateNotice);
            }
        }
    }

    public bool isNotice(NOTICE_KEY noticeKey)
    {
        CommonNotice commonNotice = commonNoticeList.Find(a => a.noticeKey == noticeKey);
        if (commonNotice != null)
        {
            return commonNotice.state;
        }
        return false;
    }
}
