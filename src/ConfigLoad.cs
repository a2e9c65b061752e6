/*
 * Downloads config_h5.json, turns each object entry into a ConfigJson holding the asset's path and
 * version, and sends ConfigLoaded once the table is built. When a key is absent, the path lookup
 * returns the key itself and the version lookup returns 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
public class ConfigJson
{
	public string name;
	public string path;
	public string version;
}
public class ConfigLoad
{
	public static Dictionary<string, ConfigJson> configMap = new Dictionary<string, ConfigJson>();
	private static JsonData configJson;

	public static IEnumerator load()
	{
		WWW www = null;
		www = new WWW(LoadUtils.configUrl + "config_h5.json");
		// An error replaces the request with a fresh one, at most three times.
		int retries = 3;
		while(!www.isDone)
		{
			yield return null;
			if(www.error != null && retries-- > 0)
			{
				www = new WWW(LoadUtils.configUrl + "config_h5.json");
			}
		}
		
		// With a failed download or empty text, ConfigLoaded is never sent.
		if(www.error != null || string.IsNullOrEmpty(www.text))
		{
			UnityEngine.Debug.LogError ("config.json text is null");
			yield break;
		}
		
		configJson = JsonMapper.ToObject(www.text);
		// Only object values are kept, and a key already in configMap is skipped, so the first
		// entry wins, also across repeated load calls because the map is static. For key "hero"
		// whose entries are "ui/" and "3", path is "ui/hero" and version is "3".
		foreach(string key in configJson.Keys)
		{
			if(configJson[key].IsObject && configMap.ContainsKey(key) == false)
			{
				ConfigJson cj = new ConfigJson();
				cj.name = key;
				cj.path = (string)configJson[key][0] + key;
				cj.version = (string)configJson[key][1];
				configMap.Add(key, cj);
			}
		}
		
		
		Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.ConfigLoaded, null));
		yield return null;
	}
	
	public static string getAssetFullPath(string key)
	{
		if(configMap.ContainsKey(key))
		{
			return configMap[key].path;
		}

		return key;
	}
	
	public static int getAssetVersion(string key)
	{		
		if(configMap.ContainsKey(key))
		{
			// Convert.ToInt32 gives 0 for a null version and throws FormatException for text that
			// is not an integer.
			return System.Convert.ToInt32(configMap[key].version);
		}
		return 0;
	}
}
