using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on UIRoot (added in Main.Awake): the loading view, the parent of the battle UI, and the
/// asset loading of the UI and the battle. Assets come from Resources and are kept once loaded,
/// so preloading one (as resLoad does) makes later calls cheap.
/// </summary>
public class UI : MonoBehaviour
{
    public LoadingView loadingView;
    public GameObject uiParent;

    // foreground effects of the user cards, foreground1..foregroundN
    private const int FOREGROUND_COUNT = 4;

    private Dictionary<string, Object> assets = new Dictionary<string, Object>();

    private void Awake()
    {
        Utils.addUIItemComponent(this, new string[] { "loadingView" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "uiParent" }, string.Empty);
    }

    private T load<T>(string assetPath) where T : Object
    {
        if (!assets.ContainsKey(assetPath))
        {
            assets.Add(assetPath, Resources.Load<T>(assetPath));
        }
        return assets[assetPath] as T;
    }

    private string getPath(string path, string name)
    {
        return string.IsNullOrEmpty(path) ? name : path + "/" + name;
    }

    /// <summary>
    /// The UI step of the start: the views are prefabs loaded when first shown, so this step only
    /// shows the loading view for one frame. Main hides it after the login view is up.
    /// </summary>
    public IEnumerator loadAbd()
    {
        loadingView.show("UI", 0, 1);
        yield return null;
        loadingView.showTotal(1, 1);
    }

    /// <summary>
    /// Loads in the background, one per frame, the assets the lobby shows first.
    /// </summary>
    public IEnumerator loadUI2()
    {
        for (int i = 1; i <= FOREGROUND_COUNT; i++)
        {
            getEffectAsset("foreground" + i);
            yield return null;
        }
    }

    /// <summary>
    /// A prefab, by name; path is the folder it was packed in and does not take part in the
    /// lookup.
    /// </summary>
    public GameObject getMapAsset(string name, string path)
    {
        return load<GameObject>(name);
    }

    public RuntimeAnimatorController getEffectAsset(string name)
    {
        return load<RuntimeAnimatorController>(getPath("effect", name));
    }

    public Sprite getMapSpriteAsset(string name, string path = "")
    {
        return load<Sprite>(getPath(path, name));
    }

    /// <summary>
    /// The Spine skeleton prefab, or null when there is none (callers then use an Animator).
    /// </summary>
    public GameObject getSpineAsset(string name, string path)
    {
        return load<GameObject>(name);
    }

    public RuntimeAnimatorController getRoleEffectAsset(string name, string path)
    {
        return load<RuntimeAnimatorController>(getPath(path, name));
    }

    public AudioClip getAudioClip(string name)
    {
        return load<AudioClip>(getPath("audio", name));
    }

    /// <summary>
    /// A new copy of the foreground effect prefab of that number; the caller parents it.
    /// </summary>
    public GameObject getForeground(int index)
    {
        return Instantiate(load<GameObject>("foreground" + index));
    }

    /// <summary>
    /// Shows a player's own head image (ids from 10000 up) on a texture widget.
    /// </summary>
    public void setTexture(UITexture texture, long headImage)
    {
        texture.mainTexture = load<Texture2D>(getPath("head", headImage.ToString()));
    }

    /// <summary>
    /// Drops the kept head image, so the next setTexture loads it again.
    /// </summary>
    public void clearTexture(long headImage)
    {
        assets.Remove(getPath("head", headImage.ToString()));
    }

    /// <summary>
    /// Switches the window to the design size of the screen being entered (battle or lobby).
    /// </summary>
    public void changeRatio(int width, int height)
    {
        Screen.SetResolution(width, height, Screen.fullScreen);
    }
}
