/*
 * Shows one hero's Spine model at a time on a Unity UI object, keeping one value object per spine
 * name so each model is instantiated once and then reused. show records the incoming value object,
 * or the cached one with the same spine name, and builds its model under this transform if it has
 * none. It then walks every cached entry so only the current model stays active. init runs on the
 * first show to attach the click handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroModelItem : MonoBehaviour
{
    private HeroModelItemVo currentHeroModelItemVo;
    private bool isInit = false;
    private Dictionary<string, HeroModelItemVo> spineName2HeroModelItemVo = new Dictionary<string, HeroModelItemVo>();
    private List<int> showSkinList = new List<int>() { 28, 57, 59, 62, 65, 68, 69, 73, 76, 77, 78, 81, 82, 83, 86, 87, 89, 90, 92, 93, 94, 97, 100, 101, 104, 109 };
    private List<string> attackList = new List<string>() { "attack", "attack2" };

    public HeroModelItem() { }

    private void init()
    {
        // Only the first call continues, so the click handler is set once per instance.
        if (isInit)
        {
            return;
        }
        isInit = true;
        UIEventListener.Get(gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        if (currentHeroModelItemVo != null)
        {
            int index = UnityEngine.Random.Range(0, attackList.Count);
        }
    }

    public void show(HeroModelItemVo heroItemVo)
    {
        init();
        currentHeroModelItemVo = heroItemVo;
        // Activating first lets the activeInHierarchy check below pass, provided the parents are
        // active.
        gameObject.SetActive(true);
        if (currentHeroModelItemVo != null && !string.IsNullOrEmpty(currentHeroModelItemVo.spineName))
        {
            if (!spineName2HeroModelItemVo.ContainsKey(currentHeroModelItemVo.spineName))
            {
                spineName2HeroModelItemVo.Add(currentHeroModelItemVo.spineName, currentHeroModelItemVo);
            }
            else
            {
                // For a spine name already seen, the cached object replaces the incoming one, so
                // its existing goModel is reused and the new object's other fields are ignored.
                currentHeroModelItemVo = spineName2HeroModelItemVo[currentHeroModelItemVo.spineName];
            }
            // A model is only built while the object is active in the hierarchy and its Spine
            // asset exists.
            GameObject spineAsset = View.ui.getSpineAsset(currentHeroModelItemVo.spineName, "role");
            if (currentHeroModelItemVo.goModel == null && gameObject.activeInHierarchy && spineAsset != null)
            {
                GameObject goModel = (GameObject)Instantiate(spineAsset);
                LoadUtils.setChildrenLayer(goModel.transform, LayerMask.NameToLayer("ui"));
                goModel.transform.SetParent(transform);
                goModel.transform.localPosition = Vector3.zero;
                goModel.transform.localEulerAngles = Vector3.zero;
                goModel.transform.localScale = new Vector3(200, 200, 0);
                Renderer renderer = goModel.GetComponent<Renderer>();
                renderer.sortingLayerID = SortingLayer.NameToID("Default");
                renderer.sortingOrder = 15;
                currentHeroModelItemVo.goModel = goModel;
            }
        }
        // A model is built only for the current entry, but this pass hides the models of all
        // earlier ones.
        foreach (HeroModelItemVo item in spineName2HeroModelItemVo.Values)
        {
            setHeroModelItem(item);
        }
    }

    public void hide()
    {
    }

    private void setHeroModelItem(HeroModelItemVo heroModelItemVo)
    {
        GameObject goModel = heroModelItemVo.goModel;
        if (goModel == null)
        {
            return;
        }
        // Matching is by spine name; after show(null) every cached model is hidden.
        if (currentHeroModelItemVo != null && currentHeroModelItemVo.spineName.Equals(heroModelItemVo.spineName))
        {
            goModel.SetActive(true);
        }
        else
        {
            goModel.SetActive(false);
        }
    }
}
