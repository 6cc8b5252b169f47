/*
 * Pressing any key, checked every frame, loads scene Zona1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dead1 : MonoBehaviour
{
    private void Update()
    {
        if (Input.anyKey)
        {
            SceneManager.LoadScene("Zona1");
        }
    }

}
