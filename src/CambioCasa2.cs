/*
 * Logs on every trigger overlap step; overlapping the collider named CambioZona35 loads scene
 * Zona1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioCasa2 : MonoBehaviour
{
    private void Update()
    {

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        print("Hola");
        if (collision.name == "CambioZona35")
        {
            SceneManager.LoadScene("Zona1");
        }
    }
}
