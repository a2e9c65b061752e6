// Stand-in for Unity's AssetBundle: no bundles are built here; a bundle is a file of res/ in the
// prefab format (PrefabReader), each root object of it one asset named as the object.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly List<GameObject> m_Assets;

        private AssetBundle(string name, List<GameObject> assets)
        {
            m_Name = name;
            m_Assets = assets;
        }

        /// <summary>The bundle at path (relative to res/ or absolute, extension optional); null if there is none.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            string file = Resources.FindFile(Resources.ResFolder(), path, "", ".prefab");
            if (file == null)
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return new AssetBundle(Path.GetFileNameWithoutExtension(file), PrefabReader.Read(file));
        }

        public string[] GetAllAssetNames()
        {
            string[] names = new string[m_Assets.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = m_Assets[i].m_Name;
            }
            return names;
        }

        /// <summary>The asset of that name (case ignored), or null.</summary>
        public Object LoadAsset(string name)
        {
            foreach (GameObject asset in m_Assets)
            {
                if (string.Equals(asset.m_Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return asset;
                }
            }
            return null;
        }

        // Done at once.
        public AssetBundleRequest LoadAssetAsync(string name)
        {
            return new AssetBundleRequest(LoadAsset(name));
        }

        /// <summary>Frees the bundle; with unloadAllLoadedObjects its assets are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (GameObject asset in m_Assets)
                {
                    asset.m_Destroyed = true;
                }
            }
            m_Destroyed = true;
        }
    }

    // Stand-in for Unity's AssetBundleRequest: an asset load from a bundle.
    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset)
        {
            this.asset = asset;
            isDone = true;
        }

        public Object asset { get; private set; }
    }
}
