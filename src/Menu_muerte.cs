using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Death menu object; behaviour comes from Menu buttons.
/// </summary>
public class Menu_muerte : MonoBehaviour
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
