/*
 * Plays a staged reveal each time the object is enabled: the background and reward grid start
 * hidden, the background appears after 1.4 seconds, and the grid appears 1.9 seconds later, 3.3
 * seconds after enabling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DrawTest : MonoBehaviour {

    public GameObject effect;
    public GameObject effectBg;
    public GameObject rewardGrid;

	// Use this for initialization
    private void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] {"effect", "effectBg", "rewardGrid"}, string.Empty);
    }

    private void OnEnable()
    {
        this.effectBg.SetActive(false);
        this.rewardGrid.SetActive(false);
        StartCoroutine(delayShowBg());
    }
    private IEnumerator delayShowBg()
    {
        yield return new WaitForSeconds(1.4f);
        this.effectBg.SetActive(true);
        yield return new WaitForSeconds(1.9f);
        this.rewardGrid.SetActive(true);
    }
}
