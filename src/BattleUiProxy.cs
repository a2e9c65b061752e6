/*
 * Binds BattleUIController to the UIProxy lifecycle, adding nothing beyond base init.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleUiProxy : UIProxy<BattleUIController>
{
    #region 生命周期
    protected override void init()
    {
        base.init();
    }
    #endregion

}
