/*
 * Pressing any key, checked every frame, loads scene Zona2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dead2 : MonoBehaviour
{
    private void Update()
    {
        if (Input.anyKey)
        {
            SceneManager.LoadScene("Zona2");
        }
    }

}
