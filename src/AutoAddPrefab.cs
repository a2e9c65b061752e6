/*
 * Holds a list of Transform references on a Unity component.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoAddPrefab : MonoBehaviour
{
    public List<Transform> prefabs;
}
