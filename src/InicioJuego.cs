/*
 * The public Button method loads scene Casa1, replacing the loaded scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InicioJuego : MonoBehaviour
{
    public void Button()
    {
        SceneManager.LoadScene("Casa1");
    }
}
