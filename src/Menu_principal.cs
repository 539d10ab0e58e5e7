using UnityEngine.SceneManagement;
using UnityEngine;

public class Menu_principal : MonoBehaviour
{

    public GameObject texto;
    public GameObject menu_inicio;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Holding E hides the prompt text and shows the start menu; repeated frames set the same
        // state.
        if (Input.GetKey(KeyCode.E) )
        {
            texto.SetActive(false);
            menu_inicio.SetActive(true);

        }
    }
}
