using UnityEngine;

public class MainSceneController : MonoBehaviour
{

    /// <summary>
    /// Static handle set in Start, so it stays null until this object's first frame.
    /// </summary>
    public static Camera mainCamera;

    // Use this for initialization
    void Start()
    {
        mainCamera = gameObject.GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
