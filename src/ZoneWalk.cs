/*
 * Gives the same movement and jump control as Walkmain without the dog: while Caida is true, D
 * moves right at Run or Walk, A moves left at 2, Space jumps up to twice per collision, and the
 * camera follows. Hueco loads Dead2 and CambioDeZona loads Zona3. ZonaAnim2 plays an animation,
 * disables the Zona collider and clears Caida, stopping input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZoneWalk : MonoBehaviour
{
    public float Run;
    public float Walk;
    public GameObject Camera;
    public GameObject Prota;
    private float Speed;
    /// <summary>
    /// 1 means moved this frame, 2 means Space held, 0 means idle; read by the switch at the end of
    /// Update.
    /// </summary>
    private int Anima;
    /// <summary>
    /// Jumps since the last collision; Space stops working once it reaches 2.
    /// </summary>
    private int Double;
    public bool Anim = true;
    public bool Salto = true;
    public bool Atras = true;
    public bool Caida;
    public Animator Animator;
    public Rigidbody2D rgbd;
    public Vector2 Jump;
    public BoxCollider2D Zona;
    private void Start()
    {
    }
    private void Update()
    {
        // Caida starts false unless set in the Inspector; here only the ZonaAnim2 trigger changes
        // it, to false.
        if (Caida)
        {
            if (Input.GetKey(KeyCode.D))
            { 
                Anima = 1;
                // Anim starts PC once per D press; release, A or a collision re-arms it.
                if(Anim)
                {
                    Animator.Play("PC", 0, 0f);
                    Anim = false;
                }
                Atras = true;
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    Speed = Walk;
                }
                else
                {
                    Speed = Run;
                }
                Prota.transform.position = Prota.transform.position + new Vector3(Speed * Time.deltaTime, 0);

                // Example: with the camera at x=0, it starts moving once this object reaches x=2,
                // then moves at the same speed while that gap holds.
                if (Camera.transform.position.x <= transform.position.x - 2)
                {
                    Camera.transform.position = Camera.transform.position + new Vector3(Speed * Time.deltaTime, 0);
                }
            }
            else
            {
                Anim = true;
            }

            if (Input.GetKey(KeyCode.A))
            {
                Anima = 1;
                // Backward speed is fixed at 2, ignoring Run and Walk.
                Speed = 2;
                if (Atras)
                {
                    Animator.Play("PCDown", 0, 0f);
                    Atras = false;
                }
                Anim = true;
                // Rearranged, this is x >= camera.x - 6, so the player can walk back at most 6
                // units left of the camera.
                if (Camera.transform.position.x - 3 <= transform.position.x + 3)
                {
                    Prota.transform.position = Prota.transform.position + new Vector3(-Speed * Time.deltaTime, 0);
                }
            }
            else
            {
                Atras = true;
            }

            if (Input.GetKey(KeyCode.Space))
            {
                Anima = 2;
                if (Double != 2)
                {
                    Speed = Walk;
                    // Salto forces a fresh Space press per jump; it returns only on release.
                    if (Salto)
                    {
                        Animator.Play("PCJump", 0, 0f);
                        // Zeroing velocity first gives a mid-air second jump the same push as the
                        // first.
                        rgbd.velocity = new Vector2(0, 0);
                        rgbd.AddForce(Jump);
                        Salto = false;
                        Double = Double + 1;
                    }
                    if (Camera.transform.position.x <= transform.position.x - 3)
                    {
                        Camera.transform.position = Camera.transform.position + new Vector3(Speed * Time.deltaTime, 0);
                    }
                }
            }
            else
            {
                Salto = true;
            }

            // Stop plays only on a frame with no movement input after Anima fell to 0; a
            // held-Space value of 2 keeps it off until a collision.
            switch (Anima)
            {
                case 0:
                    Animator.Play("Stop", 0, 0f);
                    break;
                case 1:
                    Anima = 0;
                    break;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Hueco")
        {
            SceneManager.LoadScene("Dead2");
        }
        if(collision.name == "ZonaAnim2")
        {
            Animator.Play("ZonaAnim2", 0, 0f);
            // Disabling Zona makes this trigger fire once; clearing Caida stops all input in
            // Update.
            Zona.enabled = false;
            Caida = false;
        }
        if (collision.name == "CambioDeZona")
        {
            print("Si");
            SceneManager.LoadScene("Zona3");
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision counts as landing and restores both jumps, the run animation and the idle
        // check.
        Anim = true;
        Anima = 0;
        Double = 0;
    }
}
