/*
 * Experiments with lists of `Node`, a class holding one int. They cover sorting, shallow versus
 * element-by-element copies, and parsing a number too large for `int`. Results are written as
 * error-level log lines. `Start` runs only `sortTest`.
 */
using UnityEngine;
using System.Collections.Generic;


public class Node
{
    public int a;

    public Node()
    {
        
    }
    
    public Node(int a)
    {
        this.a = a;
    }

    /// <summary>
    /// Copy constructor: the new node holds the same value but is a separate object.
    /// </summary>
    public Node(Node a) {
        this.a = a.a;
    }

}

public class ListTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
        sortTest();
	}

    private void testLong()
    {
        // 2603677046 exceeds `int.MaxValue`, so it is parsed as a `long`.
        string testStr = "2603677046";
        long id = long.Parse(testStr);
        Debug.LogError(id);
    }

    private void sortTest1()
    {
        List<Node> nodeList = new List<Node>() {new Node(3), new Node(0), new Node(4), new Node(5), new Node(0)};
        printList(nodeList);

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (i == j)
                {
                    continue;
                }
                
                Node aNode = nodeList[i];
                Node bNode = nodeList[j];
                
                // Swaps positions i and j when the value at j equals i+1 or the value at i equals
                // j+1; the node stored at j is a new copy of the value at i.
                if (bNode.a - 1 == i || aNode.a - 1 == j)
                {
                    Node node = new Node();
                    node.a = aNode.a;
                    nodeList[i] = bNode;
                    nodeList[j] = node;
                }    
            }
            printList(nodeList);
        }
    }

    private void printList(List<Node> list)
    {
        string str = string.Empty;
        foreach (Node node in list)
        {
            str = str + node.a + " , ";    
        }
        Debug.LogError(str);
    }

    private void sortTest()
    {
        List<int> list = new List<int>()
        {
            3, 2, 6, 7, 9
        };
        
        list.Sort((int a, int b) =>
        {
            // Ascending comparison, so the list logs as "2 , 3 , 6 , 7 , 9 , ".
            return (a != b) ? a.CompareTo(b) : 0;
        });

        string str = string.Empty;
        foreach (int i in list)
        {
            str = str + i + " , ";
        }
        Debug.LogError(str);
    }

    private void shallowCopy()
    {
        List<Node> testList = new List<Node>();
        testList.Add(new Node(2));
        testList.Add(new Node(3));
        // The new list holds the same `Node` references. The decrements show in both lists, but
        // the added node does not: logs 1, 2, 2 then 1, 2, 3.
        List<Node> listTest = new List<Node>(testList.ToArray());
        listTest[0].a--;
        listTest[1].a--;
        listTest.Add(new Node(4));
        Debug.LogError(string.Format("listTest : {0}, {1}, {2}", testList[0].a, testList[1].a, testList.Count));
        Debug.LogError(string.Format("listTest : {0}, {1}, {2}", listTest[0].a, listTest[1].a, listTest.Count));
    }

    private void deepCopy()
    {
        List<Node> testList = new List<Node>();
        testList.Add(new Node(2));
        testList.Add(new Node(3));
        List<Node> listTestDeep = new List<Node>();
        testList.ForEach(delegate(Node i)
        {
            // Each element is rebuilt through the copy constructor, so edits stay in the new list:
            // logs 2, 3, 2 then 1, 2, 3.
            listTestDeep.Add(new Node(i));
        });
        listTestDeep[0].a--;
        listTestDeep[1].a--;
        listTestDeep.Add(new Node(4));
        Debug.LogError(string.Format("listTestDeep : {0}, {1}, {2}", testList[0].a, testList[1].a, testList.Count));
        Debug.LogError(string.Format("listTestDeep : {0}, {1}, {2}", listTestDeep[0].a, listTestDeep[1].a, listTestDeep.Count));
    }
}
