// Does the engine's part on the stand-in: builds each scene's objects in code, plays typed commands,
// calls the scripts' messages every frame and prints one line of state after each command.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game
{
    public const string Usage = "usage: N [D A Space LeftShift] | enter NAME | stay NAME | land | click";
    public string Scene;
    /// <summary>
    /// Every object of the current scene made through Add; only these get the sent messages and are
    /// searched for animators in State. Load replaces the list rather than clearing it.
    /// </summary>
    private List<GameObject> Objects;
    /// <summary>
    /// Trigger colliders by object name, filled by Trigger and read by Touch; a later collider of
    /// the same name overwrites the entry.
    /// </summary>
    public Dictionary<string, BoxCollider2D> Colliders;
    public GameObject Prota;
    public GameObject MainCamera;
    public GameObject Chucho;
    /// <summary>
    /// Set only in the Menu scene, so click does nothing in any other.
    /// </summary>
    private InicioJuego Menu;

    public static void Main()
    {
        Game game = new Game();
        Console.WriteLine(game.State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(game.Command(line));
        }
    }

    public Game()
    {
        // A fixed frame length: 60 frames add up to one second of deltaTime.
        Time.deltaTime = 1f / 60;
        Load("Menu");
    }

    public string Command(string line)
    {
        // Runs of spaces are dropped, so an empty line yields an empty command, which no branch
        // accepts and which ends in Usage.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if ((command == "enter" || command == "stay") && words.Length == 2)
        {
            Touch(command == "enter" ? "OnTriggerEnter2D" : "OnTriggerStay2D", words[1]);
        }
        else if (command == "land" && words.Length == 1)
        {
            Send("OnCollisionEnter2D", new Collision2D());
            // The ground stops the fall.
            Rigidbody2D body = Prota?.GetComponent<Rigidbody2D>();
            if (body != null)
            {
                // Only the vertical part is zeroed; the horizontal velocity is kept.
                body.velocity = new Vector2(body.velocity.x, 0);
            }
        }
        else if (command == "click" && words.Length == 1)
        {
            Menu?.Button();
        }
        else if (int.TryParse(command, out int frames))
        {
            // Keys hold only for this command. They are all checked before any frame runs, so one
            // unknown or wrongly cased key, such as d, returns Usage without advancing the game.
            Input.held.Clear();
            for (int i = 1; i < words.Length; i++)
            {
                if (!Enum.IsDefined(typeof(KeyCode), words[i]))
                {
                    return Usage;
                }
                Input.held.Add(Enum.Parse<KeyCode>(words[i]));
            }
            for (int i = 0; i < frames; i++)
            {
                Send("Update", null);
                // A scene asked for in one frame loads before the next, so the remaining frames
                // run in the new scene.
                LoadRequested();
            }
            Input.held.Clear();
        }
        else
        {
            return Usage;
        }
        // Picks up a scene asked for by a trigger, a landing or the menu button; click in Menu
        // thus reports Casa1.
        LoadRequested();
        return State();
    }

    public string State()
    {
        string state = Scene;
        foreach (GameObject shown in new[] { Prota, MainCamera, Chucho })
        {
            if (shown != null)
            {
                state += " | " + shown.name + " x " + shown.transform.position.x.ToString("0.00");
            }
        }
        Rigidbody2D body = Prota?.GetComponent<Rigidbody2D>();
        if (body != null)
        {
            state += $" | velocity ({body.velocity.x:0.##}, {body.velocity.y:0.##})";
        }
        foreach (GameObject obj in Objects)
        {
            Animator animator = obj.GetComponent<Animator>();
            if (animator != null)
            {
                state += " | " + obj.name + " plays " + (animator.state ?? "-");
            }
        }
        // Caida comes from Walkmain in Zona1 or ZoneWalk in Zona2; in any other scene both are
        // missing and no control part is printed.
        bool? control = Prota?.GetComponent<Walkmain>()?.Caida ?? Prota?.GetComponent<ZoneWalk>()?.Caida;
        if (control != null)
        {
            state += " | control " + (control.Value ? "on" : "off");
        }
        return state;
    }

    // The scene's own collider where it has one, else a plain collider of that name; a disabled
    // collider sends nothing.
    private void Touch(string message, string name)
    {
        // A name not in Colliders gets a new enabled collider each time; its object is not in
        // Objects, so it receives no messages itself, as with enter Hueco.
        if (!Colliders.TryGetValue(name, out BoxCollider2D collider))
        {
            collider = new GameObject(name).AddComponent<BoxCollider2D>();
        }
        if (collider.enabled)
        {
            Send(message, collider);
        }
    }

    private void Send(string message, object value)
    {
        // Iterates a copy, so the list may change during the sends without breaking the loop.
        foreach (GameObject obj in Objects.ToArray())
        {
            obj.SendMessage(message, value);
        }
    }

    private void LoadRequested()
    {
        if (SceneManager.requested != null)
        {
            string name = SceneManager.requested;
            // Cleared before Load, so a scene that a new script's Start asks for is kept for the
            // next check instead of being wiped.
            SceneManager.requested = null;
            Load(name);
        }
    }

    private void Load(string name)
    {
        // A name with no case, such as Zona3, leaves an empty scene whose state is its name alone.
        Scene = name;
        Objects = new List<GameObject>();
        Colliders = new Dictionary<string, BoxCollider2D>();
        Prota = MainCamera = Chucho = null;
        Menu = null;
        switch (name)
        {
            case "Menu":
                Menu = Add("Menu").AddComponent<InicioJuego>();
                break;
            case "Casa1":
                Player().AddComponent<CambioCas1>();
                break;
            case "Casa2":
                Player().AddComponent<CambioCasa2>();
                break;
            case "Zona1":
                Zona1();
                break;
            case "Zona2":
                Zona2();
                break;
            case "Dead1":
                Add("Dead1").AddComponent<Dead1>();
                break;
            case "Dead2":
                Add("Dead2").AddComponent<Dead2>();
                break;
        }
        // Sent after all objects are built and wired, so each Start sees its fields set.
        Send("Start", null);
    }

    private void Zona1()
    {
        Walkmain walk = Player().AddComponent<Walkmain>();
        Tuto tuto = Prota.AddComponent<Tuto>();
        walk.Run = 6;
        walk.Walk = 3;
        // Through the stub's AddForce, (0, 300) at mass 1 adds 300 × 0.02 = 6 to the vertical
        // velocity.
        walk.Jump = new Vector2(0, 300);
        walk.Caida = true;
        walk.Prota = Prota;
        walk.Animator = Prota.AddComponent<Animator>();
        walk.rgbd = Prota.AddComponent<Rigidbody2D>();
        walk.Camera = AddCamera();
        walk.MainCamera = MainCamera.GetComponent<Animator>();
        Chucho = Add("Chucho");
        Chucho.transform.position = new Vector3(-1, 0);
        walk.Chucho = Chucho;
        walk.ChuchoAnim = Chucho.AddComponent<Animator>();
        walk.ChuchoBody = Add("ChuchoBody");
        walk.ChuchoSprite = walk.ChuchoBody.AddComponent<SpriteRenderer>();
        tuto.Walkmain = walk;
        tuto.ChuchoAnimator = walk.ChuchoAnim;
        // ChuchoAnimator and ChuchoAnim both get the same Animator.
        tuto.ChuchoAnim = walk.ChuchoAnim;
        tuto.CameraAnim = walk.MainCamera;
        tuto.Camera = MainCamera.GetComponent<Camera>();
        tuto.Chucho = Chucho;
        tuto.ChuchoBody = walk.ChuchoBody;
        // Each of these colliders is registered under its object's name, so enter ChuchoBody or
        // enter Tuto1 reaches the scripts as that collider.
        tuto.chucho1 = Trigger(walk.ChuchoBody);
        tuto.Tuto1 = Trigger(Add("Tuto1"));
        tuto.Tuto2 = Trigger(Add("Tuto2"));
        tuto.Tuto3 = Trigger(Add("Tuto3"));
    }

    private void Zona2()
    {
        ZoneWalk zone = Player().AddComponent<ZoneWalk>();
        zone.Run = 6;
        zone.Walk = 3;
        zone.Jump = new Vector2(0, 300);
        zone.Caida = true;
        zone.Prota = Prota;
        zone.Animator = Prota.AddComponent<Animator>();
        zone.rgbd = Prota.AddComponent<Rigidbody2D>();
        zone.Camera = AddCamera();
        zone.Zona = Trigger(Add("ZonaAnim2"));
    }

    private GameObject Player()
    {
        Prota = Add("Prota");
        return Prota;
    }

    private GameObject AddCamera()
    {
        MainCamera = Add("Main Camera");
        MainCamera.AddComponent<Animator>();
        MainCamera.AddComponent<Camera>();
        return MainCamera;
    }

    private BoxCollider2D Trigger(GameObject obj)
    {
        BoxCollider2D collider = obj.AddComponent<BoxCollider2D>();
        Colliders[obj.name] = collider;
        return collider;
    }

    private GameObject Add(string name)
    {
        GameObject obj = new GameObject(name);
        Objects.Add(obj);
        return obj;
    }
}
