/*
 * Moves the player from keyboard input while Caida is true, dragging the camera and a following
 * dog (Chucho) along. D moves right at Run, or Walk with LeftShift; A moves left at a fixed 2;
 * Space jumps up to twice before any collision resets the count. Triggers load Dead1 on Hueco and
 * Zona2 on CambioDeZona, and step the dog encounter on ChuchoBody. Caida and HitChucho are shared
 * with Tuto, which stops input and clears HitChucho at each tutorial trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Walkmain : MonoBehaviour
{
    public float Run;
    public float Walk;
    public GameObject Camera;
    public GameObject Chucho;
    public GameObject ChuchoBody;
    public GameObject Prota;
    private float Speed;
    /// <summary>
    /// 1 means moved this frame, 2 means Space held, 0 means idle; read by the switch at the end of
    /// Update.
    /// </summary>
    private int Anima;
    /// <summary>
    /// Jumps since the last collision; once it reaches 2, Space does nothing.
    /// </summary>
    private int Double;
    /// <summary>
    /// True when the run animation should restart on the next D press; set again on D release, A
    /// press or any collision.
    /// </summary>
    public bool Anim = true;
    public bool Salto = true;
    public bool HitChucho = true;
    public bool Atras = true;
    public bool ActionCam = true;
    public SpriteRenderer ChuchoSprite;
    public bool Caida;
    public bool EscFin;
    public Animator Animator;
    public Animator ChuchoAnim;
    public Animator MainCamera;
    public Rigidbody2D rgbd;
    public Vector2 Jump;
    private void Start()
    {
        // Forces true whatever the Inspector holds, so the dog follows from the start until Tuto
        // clears it.
        HitChucho = true;
    }
    private void Update()
    {
        // All input is ignored while Caida is false; Tuto and the dog goodbye clear it.
        if (Caida)
        {
            if (Input.GetKey(KeyCode.D))
            { 
                Anima = 1;
                // Playing PC only when Anim is set starts it once per press instead of restarting
                // it every frame.
                if (Anim)
                {
                    Animator.Play("PC", 0, 0f);
                    if (HitChucho)
                    {
                        ChuchoAnim.Play("Chucho", 0, 0f);
                        ChuchoSprite.enabled = true;
                    }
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
                if (HitChucho)
                {
                    // The dog catches up only while more than 3 units behind: with the player at
                    // x=10, a dog at 6.5 moves, one at 7.5 waits.
                    if (Chucho.transform.position.x < Prota.transform.position.x - 3)
                    {
                        Chucho.transform.position = Chucho.transform.position + new Vector3(Speed * Time.deltaTime, 0);
                        ChuchoBody.transform.localEulerAngles = new Vector2(0, 0);
                    }
                }
                // The camera moves only once this object is at least 2 units right of it, so small
                // steps leave it still.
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
                Speed = 2;
                if (Atras)
                {
                    Animator.Play("PCDown", 0, 0f);
                    Atras = false;
                }
                // Turns the dog's body to face left when it is more than 1 unit ahead of the
                // player.
                if (Chucho.transform.position.x > Prota.transform.position.x + 1)
                {
                    ChuchoBody.transform.localEulerAngles = new Vector2(0, 180);
                }
                Anim = true;
                // Rearranged, this is x >= camera.x - 6: with the camera at 10, leftward movement
                // stops at x=4.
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
                    // Salto makes each jump need a fresh press: it clears on the jump and returns
                    // only when Space is released.
                    if (Salto)
                    {
                        Animator.Play("PCJump", 0, 0f);
                        // Zeroing velocity first makes each jump start from rest, so a mid-air
                        // jump is not weakened by falling speed.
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

            // A moving frame sets Anima to 1 and this switch drops it to 0, so Stop plays on the
            // next frame without input; after a jump Anima stays 2 and Stop waits for a collision.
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
        // Hueco loads Dead1, whose any-key check loads Zona1.
        if (collision.name == "Hueco")
        {
            SceneManager.LoadScene("Dead1");
        }
        if(collision.name =="ChuchoBody")
        {
            // The dog is reached in three stages: first contact moves it beside the player, the
            // second stops the camera and arms the goodbye, the third plays that goodbye.
            if(!HitChucho)
            {
                if(ActionCam)
                {
                    ActionCam = false;
                    ChuchoSprite.enabled = false;
                    ChuchoBody.transform.position =new Vector3(0, 0);
                    Chucho.transform.position = new Vector3(transform.position.x, Chucho.transform.position.y, 0.3f);
                }
                else if (EscFin)
                {
                    Animator.Play("DespedidaChucho", 0, 0f);
                    ChuchoAnim.Play("ChuchoDespedida", 0, 0f);
                    // Clearing Caida stops all input; Tuto re-enables it only while HitChucho is
                    // false, and it is set true just below.
                    Caida = false;
                }
                else
                {
                    MainCamera.Play("StopCamera", 0, 0f);
                    ChuchoSprite.enabled = false;
                    ChuchoBody.transform.position = new Vector3(0, 0);
                    Chucho.transform.position = new Vector3(transform.position.x, Chucho.transform.position.y, 0.3f);
                    EscFin = true;
                }
                // Setting HitChucho makes further touches do nothing until Tuto clears it again,
                // and lets the dog follow once more.
                HitChucho = true;
            }
            
        }
        if (collision.name == "CambioDeZona")
        {
            print("Si");
            // ZoneWalk uses this same trigger name to load Zona3 instead.
            SceneManager.LoadScene("Zona2");
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision counts as landing: it re-arms the run animation, both jumps and the idle
        // check.
        Anim = true;
        Double = 0;
        Anima = 0;
    }
}
