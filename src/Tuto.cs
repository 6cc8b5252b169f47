/*
 * Drives tutorial pauses through a shared Walkmain. Entering trigger Tuto1, Tuto2 or Tuto3 stops
 * player input (Caida), plays the matching dog and camera animations, clears HitChucho, disables
 * chucho1 and that stage's collider so it fires once, and restarts a frame counter. Update
 * re-enables input and chucho1 after 200 frames, but only while HitChucho is false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tuto : MonoBehaviour
{
    public Animator ChuchoAnimator;
    public Animator CameraAnim;
    public Animator ChuchoAnim;
    public BoxCollider2D Tuto1;
    public BoxCollider2D chucho1;
    public BoxCollider2D Tuto2;
    public BoxCollider2D Tuto3;
    public Walkmain Walkmain;
    public Camera Camera;
    public GameObject Chucho;
    public GameObject ChuchoBody;
    /// <summary>
    /// Frames counted since the last tutorial trigger or resume.
    /// </summary>
    public int Fall;
    private void Update()
    {
        // Trace: a trigger zeroes Fall, 200 Updates raise it to 200, and the 201st resumes control
        // and zeroes it again; frames, not seconds, set this delay.
        if (Fall >= 200 && !Walkmain.HitChucho)
        {
            Walkmain.Caida = true;
            chucho1.enabled = true;
            Fall = 0;
            print("Hola");
        }
        else
        {
            Fall = Fall + 1;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Tuto1")
        {
            ChuchoAnimator.Play("ChuchoTuto1", 0, 0f);
            Walkmain.Caida = false;
            Walkmain.Animator.Play("Stop", 0, 0f);
            CameraAnim.Play("CameraAnim", 0, 0f);
            Fall = 0;
            Walkmain.HitChucho = false;
            chucho1.enabled = false;
            Tuto1.enabled = false;
        }
        if (collision.name == "Tuto2")
        {
            ChuchoAnimator.Play("ChuchoTuto2", 0, 0f);
            Walkmain.Caida = false;
            Walkmain.Animator.Play("Stop", 0, 0f);
            CameraAnim.Play("CameraAnim1", 0, 0f);
            Fall = 0;
            Walkmain.HitChucho = false;
            chucho1.enabled = false;
            Tuto2.enabled = false;
        }
        if (collision.name == "Tuto3")
        {
            ChuchoAnimator.Play("ChuchoTuto3", 0, 0f);
            Walkmain.Caida = false;
            Walkmain.Animator.Play("Stop", 0, 0f);
            CameraAnim.Play("CameraAnim2", 0, 0f);
            Fall = 0;
            Walkmain.HitChucho = false;
            chucho1.enabled = false;
            Tuto3.enabled = false;
        }
    }
}
