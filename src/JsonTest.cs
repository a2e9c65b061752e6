/*
 * Fills a sample object with an int, a string list, a dictionary and a nested child, serializes it
 * with Unity's `JsonUtility`, and logs the text as an error entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class JsonTestPerson
{
    public int a;
    
    public List<string> b;
    
    public Dictionary<string, string> c;
    
    public JsonTestChild jsonTestChild;
}

public class JsonTestChild
{
    public string a;
}

public class JsonTest : MonoBehaviour {

    public void test() {
        JsonTestPerson jsonTestPerson = new JsonTestPerson();
        jsonTestPerson.a = 2;
        jsonTestPerson.b = new List<string>() { "aa", "bb"};
        jsonTestPerson.c = new Dictionary<string, string>();
        jsonTestPerson.c.Add("cc", "dd");
        jsonTestPerson.jsonTestChild = new JsonTestChild();
        jsonTestPerson.jsonTestChild.a = "ee";

        string json = JsonUtility.ToJson(jsonTestPerson);
        Debug.LogError(json);
    }
}
