/*
 * The settings tab panel; all of its behavior comes from BaseSetPanel.
 */
using UnityEngine;

public class UserSetPanel : BaseSetPanel {
}
