using UnityEngine;

/// <summary>
/// Has no fields or logic; Unity calls its empty Start and Update each frame.
/// </summary>
public class Cam1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
