using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Checkpoint marker object; the spawn positions live in GameEvent.
/// </summary>
public class punto_control : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
