using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads the base data tables from the packed file res/basedata.bytes. The file is a run of
/// tables, each one the BaseVo class name (a ByteArray string), the length of its rows in bytes
/// (an int), then the rows one after another, each written in the order its fromData reads them.
/// </summary>
public class DataLoad
{
    public const string DATA_FILE = "basedata.bytes";

    // BaseVo class name -> that table's rows
    private static Dictionary<string, byte[]> tables = new Dictionary<string, byte[]>();

    /// <summary>
    /// Downloads the packed file and splits it into its tables; the rows are read later, one
    /// table per readMap call.
    /// </summary>
    public static IEnumerator load()
    {
        string url = LoadUtils.getTempPath(DATA_FILE, true);
        // The editor path already carries its file:/// scheme.
        if (!Application.isEditor)
        {
            url = "file://" + url;
        }
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError(string.Format("DataLoad {0}: {1}", url, www.error));
            yield break;
        }

        tables.Clear();
        ByteArray bytes = new ByteArray(www.bytes);
        while (bytes.bytesAvailable > 0)
        {
            string name = bytes.readString();
            int length = bytes.readInt();
            tables[name] = bytes.readBytes(length);
        }
    }

    /// <summary>
    /// Fills holder's static field named after the Vo (Map01BaseVo -> Map01BaseMap) with the
    /// table's rows keyed by their Id. A later row with the same Id replaces the earlier one.
    /// </summary>
    public static IEnumerator readMap<K, V>(Type holder) where V : IByteVo, new()
    {
        Dictionary<K, V> map = new Dictionary<K, V>();
        FieldInfo idField = typeof(V).GetField("Id");
        foreach (V vo in readRows<V>())
        {
            map[(K)idField.GetValue(vo)] = vo;
        }
        holder.GetField(getMapName(typeof(V))).SetValue(null, map);
        yield return null;
    }

    /// <summary>
    /// Like readMap, for tables that hold several rows per Id: each key keeps its rows in file
    /// order.
    /// </summary>
    public static IEnumerator readMapList<K, V>(Type holder) where V : IByteVo, new()
    {
        Dictionary<K, IList<V>> map = new Dictionary<K, IList<V>>();
        FieldInfo idField = typeof(V).GetField("Id");
        foreach (V vo in readRows<V>())
        {
            K key = (K)idField.GetValue(vo);
            if (!map.ContainsKey(key))
            {
                map.Add(key, new List<V>());
            }
            map[key].Add(vo);
        }
        holder.GetField(getMapName(typeof(V))).SetValue(null, map);
        yield return null;
    }

    private static List<V> readRows<V>() where V : IByteVo, new()
    {
        List<V> rows = new List<V>();
        if (!tables.ContainsKey(typeof(V).Name))
        {
            Debug.LogError("DataLoad: no table " + typeof(V).Name);
            return rows;
        }
        ByteArray bytes = new ByteArray(tables[typeof(V).Name]);
        while (bytes.bytesAvailable > 0)
        {
            V vo = new V();
            vo.fromData(bytes);
            rows.Add(vo);
        }
        return rows;
    }

    private static string getMapName(Type voType)
    {
        // HeroBaseVo -> HeroBaseMap
        return voType.Name.Substring(0, voType.Name.Length - 2) + "Map";
    }
}
