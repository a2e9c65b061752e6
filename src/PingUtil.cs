/*
 * Empty MonoBehaviour with no fields or methods.
 */
using System.Net.NetworkInformation;
using UnityEngine;

public class PingUtil : MonoBehaviour
{
}
