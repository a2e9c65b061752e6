/*
 * Runs the gold horn panel, which broadcasts one message to world chat. Typing updates a
 * remaining-characters label. Sending requires non-empty text and a check that the player holds 10
 * diamonds. It then sends a world ChatSendRqst flagged as GOLD_HORN, clears the input and hides
 * the panel. The placeholder text is read from the input label in init and restored whenever the
 * input is cleared.
 */
using UnityEngine;
using protocol;

/// <summary>
/// IndexSceneHornView的Panel。
/// </summary>
public class IndexSceneHornPanel : MonoBehaviour
{
    public UILabel labLeft;
    public UIInput inputInfo;
    public GameObject btnClose;
    public GameObject btnSend;
    public GameObject baseCostItem;

    private bool isInit;

    private string defaultInput;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] {
            "inputInfo", "labLeft"
        }, "inputInfo");

        Utils.setUiItemWithSameName(this, new string[] {
            "baseCostItem", "btnSend", "btnClose"
        });

        // Saved once so redrawInput can restore this placeholder after the label has shown typed
        // text.
        defaultInput = inputInfo.label.text;

        EventDelegate.Add(inputInfo.onChange, onChange);

        UIEventListener.Get(btnSend).onClick = onClickSend;
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onChange()
    {
        redrawLeft();
    }

    private void onClickSend(GameObject go)
    {
        string inputText = inputInfo.value;

        if (string.IsNullOrEmpty(inputText))
        {
            return;
        }

        // Checks for 10 diamonds before sending. When there are too few, nothing is sent and the
        // panel stays open with its text.
        if (!Proxy.userProxy.costItemEnough(ITEM_TYPE.DIAM, 10, true))
        {
            return;
        }

        new ChatSendRqst(CHAT_Type.WORLD, inputText, string.Empty, HORN_Type.GOLD_HORN, false).send();

        // The input is cleared before hiding, so the next show starts empty; show also clears it
        // through redraw.
        redrawInput();
        hide();
    }

    private void onClickClose(GameObject go)
    {
        hide();
    }

    private void Awake()
    {
        init();
    }

    public void show()
    {
        init();

        gameObject.SetActive(true);
        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
        redrawInput();
        redrawLeft();
    }

    private void redrawInput()
    {
        inputInfo.value = string.Empty;

        // Written after the value is cleared, so the label ends up showing the saved placeholder.
        inputInfo.label.text = defaultInput;
    }

    private void redrawLeft()
    {
        // Remaining count is 25 minus the current length. For example, 7 typed characters show 18.
        labLeft.text = string.Format("您还可以输入{0}个字", 25 - inputInfo.value.Length);
    }
}
