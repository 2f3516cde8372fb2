using UnityEngine;

/// <summary>
/// Holds no logic of its own; both methods are empty.
/// </summary>
public class Box_Gameover : MonoBehaviour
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
