/*
 * Logs on every trigger overlap step; overlapping the collider named CambioZona34 loads scene
 * Casa2, replacing the loaded scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioCas1 : MonoBehaviour
{
    private void Update()
    {
        
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        print("Hola");
        if (collision.name == "CambioZona34")
        {
            SceneManager.LoadScene("Casa2", LoadSceneMode.Single);
        }
    }
}
