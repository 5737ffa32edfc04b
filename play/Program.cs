// The start: does the engine's part for the game in src/. It lays out scene 0 in code, wires the
// serialized fields as the inspector would, runs frames from typed lines and prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps references to what Build creates so that Run and Screen can reach them; every load
/// replaces them with the new scene's objects.
/// </summary>
public static class Program
{
    /// <summary>
    /// Printed instead of the screen whenever Run rejects a line.
    /// </summary>
    const string Usage = "type keys held and frames: w a s d e esc [N], or wait N; click: 1-4 (answers), restart, exit";
    /// <summary>
    /// The index of each name equals its KeyCode value (A, D, E, S, W, Escape), which lets Run cast
    /// the index straight to a key.
    /// </summary>
    static readonly string[] keyNames = { "a", "d", "e", "s", "w", "esc" };
    /// <summary>
    /// Index i clicks buttons[i]: the first four are the dialogue answers, the last two the pause
    /// menu's buttons.
    /// </summary>
    static readonly string[] clickNames = { "1", "2", "3", "4", "restart", "exit" };
    /// <summary>
    /// Stops both the input loop in Main and the frame loop in Run; Start clears it again.
    /// </summary>
    public static bool exit;
    static GameObject player, pet, camera, hint, dialog, dialogue, pauseMenu, enemy, sign;
    static GameObject[] pets;
    static Text dialogText, primer, rool;
    static Image inventory;
    static Button[] buttons;
    static AudioSource audio;
    static SoundManager sound;
    /// <summary>
    /// How many clips had been played at the last Screen call, so that a sound is reported only
    /// once.
    /// </summary>
    static int heard;

    /// <summary>
    /// Hooked once per process, so every later scene load still ends the run on quit.
    /// </summary>
    static Program()
    {
        Application.quitting += () => exit = true;
    }

    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        // Ends on quit or at the end of input, when ReadLine gives null.
        for (string line; !exit && (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line) ? Screen() : Usage);
        }
    }

    /// <summary>
    /// Load destroys every existing object and clears coroutines and trigger contacts before Build
    /// runs, so calling Start again gives a fresh scene.
    /// </summary>
    public static void Start()
    {
        exit = false;
        Engine.scenes[0] = Build;
        SceneManager.LoadScene(0);
        // One frame with no keys held, so that every component's Start has run before the first
        // screen.
        Engine.Frame();
    }

    /// <summary>Runs one typed line; false when it is not understood.</summary>
    public static bool Run(string line)
    {
        // For example "  D 3 " becomes ["d", "3"].
        var words = line.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int click = Array.IndexOf(clickNames, words.FirstOrDefault());
        // A click name counts only as a line by itself.
        if (click >= 0 && words.Length == 1)
        {
            var button = buttons[click].gameObject;
            // A hidden button, or one whose menu is hidden, cannot be clicked, so "3" fails while
            // only two answers show.
            if (!button.activeSelf || !button.transform.parent.gameObject.activeSelf)
            {
                return false;
            }
            // One empty frame after the click lets Update and coroutines react before the screen
            // is drawn.
            buttons[click].onClick.Invoke();
            Engine.Frame();
            return true;
        }
        int frames = 1;
        // A trailing number is the frame count: "d 3" holds D for three frames, while "e" alone is
        // one frame.
        bool counted = words.Length > 1 && int.TryParse(words[^1], out frames);
        var keys = counted ? words[..^1] : words;
        // Rejects unknown words and counts below one; "wait" is accepted but holds no key.
        if (keys.Length == 0 || frames < 1 || keys.Any(k => k != "wait" && !keyNames.Contains(k)))
        {
            return false;
        }
        // "wait 2" gives no codes, so two frames pass with nothing held.
        var codes = keys.Where(k => k != "wait").Select(k => (KeyCode)Array.IndexOf(keyNames, k)).ToArray();
        // Stops early if a frame quits the game.
        for (int i = 0; i < frames && !exit; i++)
        {
            Engine.Frame(codes);
        }
        // Releasing the keys makes a key typed on the next line count as a new press for
        // GetKeyDown, since Frame marks as pressed only keys not held the frame before.
        Input.ResetInputAxes();
        return true;
    }

    /// <summary>
    /// Reads the scene's state without changing it, except for the heard count.
    /// </summary>
    public static string Screen()
    {
        var lines = new List<string>
        {
            $"player x={X(player)} facing {Facing(player)}" + (player.GetComponent<Animator>().GetBool("isRunning") ? ", running" : ""),
        };
        if (hint.activeSelf) lines.Add("hint: E to use");
        if (dialog.activeSelf) lines.Add("dialog: " + dialogText.text);
        // An empty slot gives "", printed as "empty".
        string item = InventoryController.singltonInventory.CurrentObject();
        // An Image with no sprite yet prints "none".
        lines.Add($"inventory: {(item == "" ? "empty" : item)}, sprite {inventory.sprite?.name ?? "none"}");
        var outPets = pets.Where(p => p.activeSelf).Select(p => p.name).ToList();
        if (outPets.Any()) lines.Add("pets out: " + string.Join(", ", outPets));
        if (dialogue.activeSelf)
        {
            lines.Add($"dialogue: {primer.text} ({rool.text})");
            // Lists only the visible answers, numbered by the click names that press them.
            lines.Add("answers: " + string.Join("  ", Enumerable.Range(0, 4).Where(i => buttons[i].gameObject.activeSelf)
                .Select(i => $"{i + 1}) {buttons[i].GetComponentInChildren<Text>().text}")));
        }
        if (pauseMenu.activeSelf) lines.Add("PAUSED: restart, exit");
        lines.Add($"enemy faces {Facing(enemy)}");
        if (sign.activeSelf) lines.Add("shown: " + sign.name);
        lines.Add($"pet x={X(pet)}, camera x={X(camera)} z={camera.transform.position.z}");
        // Shows only the latest clip, and only when something played since the last call.
        if (audio.played.Count > heard) lines.Add("sound: " + audio.played.Last().name);
        heard = audio.played.Count;
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    /// <summary>
    /// The "0.#" format gives at most one decimal: -1.5 prints "-1.5" and 2.0 prints "2".
    /// </summary>
    static string X(GameObject o) => o.transform.position.x.ToString("0.#");

    /// <summary>
    /// flipX set means the sprite faces left.
    /// </summary>
    static string Facing(GameObject o) => o.GetComponent<SpriteRenderer>().flipX ? "left" : "right";

    /// <summary>Scene 0, laid out along x: the README lists where each object stands.</summary>
    static void Build()
    {
        camera = Place("Main Camera", 0);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // A new AudioSource starts with nothing played, so heard goes back to 0 with it.
        audio = camera.AddComponent<AudioSource>();
        heard = 0;
        // The array order gives each clip the index the game's scripts pass to PlaySongByIndex.
        var clips = new[] { "teleport", "other", "item", "answer", "close" }.Select(n => new AudioClip { name = n }).ToArray();
        // The name and value pairs set private serialized fields by reflection; a misspelt field
        // name throws while the scene loads.
        sound = Engine.Add<SoundManager>(camera, "clips", clips, "audioSource", audio);

        // The player's collider (radius 0.5, not a trigger) touches the trigger zones, because a
        // contact needs only one of the two to be a trigger.
        player = Place("Player", 0, "Player", 0.5f);
        player.tag = "Player";
        player.AddComponent<SpriteRenderer>();
        var animator = player.AddComponent<Animator>();
        // Field names such as "movemetController" must match the script's own spelling exactly.
        Engine.Add<PlayerController>(player,
            "movemetController", Engine.Add<MovementController>(player, "speed", 5f),
            "animator", Engine.Add<AnimatorController>(player, "animator", animator),
            "shootController", player.AddComponent<ShootController>(),
            "health", player.AddComponent<Health>());
        // NameToLayer("Use") is 2, so the mask is 1 << 2 = 4 and only objects on the Use layer can
        // be used.
        Engine.Add<UseController>(player, "sizeUseCircle", 1f, "layer", (LayerMask)(1 << LayerMask.NameToLayer("Use")), "player", player);
        // The pet has no collider, so it never touches any trigger.
        pet = Place("Pet", -1);
        pet.tag = "Pet";

        var canvas = Place("Canvas", 0);
        hint = Ui("Hint", canvas, true);
        dialog = Ui("Dialog", canvas, false);
        dialogText = dialog.AddComponent<Text>();
        Engine.Add<TalkController>(canvas, "musicController", sound, "hint", hint, "dialog", dialog, "textDialog", dialogText);
        inventory = Ui("Inventory", canvas, true).AddComponent<Image>();
        Engine.Add<InventoryController>(canvas, "imageInvent", inventory);
        pauseMenu = Ui("Pause", canvas, false);
        var pause = Engine.Add<UIPause>(canvas, "canvasPause", pauseMenu);
        dialogue = Ui("Dialogue", canvas, false);
        primer = Ui("Primer", dialogue, true).AddComponent<Text>();
        rool = Ui("Rool", dialogue, true).AddComponent<Text>();
        // The four answer buttons go under the dialogue panel and the last two under the pause
        // menu; each gets a child Text, which Screen finds with GetComponentInChildren.
        buttons = clickNames.Select((n, i) => Ui("Button " + n, i < 4 ? dialogue : pauseMenu, true)).Select(b =>
        {
            Ui("Text", b, true).AddComponent<Text>();
            return b.AddComponent<Button>();
        }).ToArray();
        // Only the pause buttons get listeners here; the answer buttons are handed to
        // JasonToFilesService below.
        buttons[4].onClick.AddListener(pause.Restart);
        buttons[5].onClick.AddListener(pause.ExitGame);
        Engine.Add<JasonToFilesService>(canvas, "primerText", primer, "dialogImage", dialogue, "roolText", rool,
            "button1", buttons[0], "button2", buttons[1], "button3", buttons[2], "button4", buttons[3], "soundManager", sound);
        // The pets have no parent and start hidden until GivePetController1 shows and renames one.
        pets = new[] { Ui("Pet1", null, false), Ui("Pet2", null, false), Ui("Pet3", null, false) };
        var petController = Engine.Add<GivePetController1>(canvas, "pets", pets);
        // Both the bin and the cook receive this sprite as nonObject.
        var empty = new Sprite { name = "empty" };

        Engine.Add<TriggerTalk>(Usable("Talker", -4), "talk", "Привет! Нажми E рядом с предметом, чтобы взять его");
        // The zone shares the Talker's x, but its 0.9 trigger radius plus the player's 0.5 reaches
        // any x within 1.4 of -4.
        Engine.Add<ActiveTriggerDialog>(Place("Talker zone", -4, "Default", 0.9f, true), "textDialog", "Ты пришёл в деревню");
        enemy = Place("Enemy", -2);
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<EnemyFlip>();
        Item(Usable("Apple", 4), "apple");
        var talkData = Engine.Set(ScriptableObject.CreateInstance<TalkData>(),
            "preformObject", "Спасибо за яблоко! Держи ключ. Новый питомец разблокирован", "noObject", "Принеси мне яблоко");
        Engine.Add<OtdatObject>(Usable("Trader", 8), "petController", petController, "soundManager", sound,
            "key", new Sprite { name = "key1" }, "nameKey", "key1", "needObject", "apple", "talkData", talkData);
        Engine.Add<ThrowAwayItim>(Usable("Bin", 12), "nonObject", empty);
        var scroll = Usable("Scroll", 20);
        Item(scroll, "scroll");
        // The scroll starts hidden, so its collider takes no part until the quest giver, which
        // gets it as objectItem, shows it.
        scroll.SetActive(false);
        // idPet 2 selects pets[2], which is renamed "Pet3".
        Engine.Add<TakeObjectPeople>(Usable("Quest giver", 16), "idPet", 2, "namePet", "Pet3", "petController", petController,
            "talk", "Возьми свиток, он лежит дальше по дороге", "objectItem", scroll);
        // Six mushrooms stand 4 apart from x = 28 to 48; the last one's item name is "noeat".
        var mushrooms = new[] { 28, 32, 36, 40, 44, 48 }.Select(x => Usable("Mushroom", x)).ToArray();
        foreach (var mushroom in mushrooms)
        {
            Item(mushroom, mushroom == mushrooms[^1] ? "noeat" : "mushroom");
        }
        Engine.Add<GiveSeveralObject>(Usable("Cook", 24), "petController", petController, "soundManager", sound,
            "key", new Sprite { name = "key2" }, "nonObject", empty, "nameKey", "key2", "needObject", "mushroom", "mushrooms", mushrooms);
        // Read from the program's output folder; if the file is missing, loading the scene throws.
        var json = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Dialogue.json")));
        // The teleport point is at x = 0, where the player starts.
        Engine.Add<TriggerDialoge>(Usable("Speaker", 52), "dialogeFile", json, "tpPoint", Place("Start point", 0).transform);
        // The sign stays hidden until its zone at x = 56 (radius 1) activates it.
        sign = Place("Sign", 57);
        sign.SetActive(false);
        Engine.Add<TriggerActive>(Place("Sign zone", 56, "Default", 1, true), "activeObject", sign);
        Engine.Add<CheackpointTrigger>(Usable("Closed checkpoint", 60), "soundManager", sound, "isOpen", false);
        // An open checkpoint sends the player to the portal at x = 2.
        Engine.Add<CheackpointTrigger>(Usable("Checkpoint", 64), "soundManager", sound, "teleportTo", Place("Portal", 2));
    }

    /// <summary>
    /// A radius of 0 means no collider; otherwise the object gets a circle collider of that radius,
    /// as a trigger only when asked.
    /// </summary>
    static GameObject Place(string name, float x, string layer = "Default", float radius = 0, bool trigger = false)
    {
        var o = new GameObject(name) { layer = LayerMask.NameToLayer(layer) };
        o.transform.position = new Vector3(x, 0, 0);
        if (radius > 0)
        {
            var collider = o.AddComponent<CircleCollider2D>();
            collider.radius = radius;
            collider.isTrigger = trigger;
        }
        return o;
    }

    /// <summary>
    /// Usable objects sit on the Use layer with a solid 0.5 collider, which is what UseController's
    /// mask finds.
    /// </summary>
    static GameObject Usable(string name, float x) => Place(name, x, "Use", 0.5f);

    /// <summary>
    /// UI objects stay at the origin and have no collider; activating one during Build wakes
    /// nothing, because Awake waits until the load ends.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, bool active)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each item gets its own sprite named after it, which Screen prints as the inventory sprite.
    /// </summary>
    static void Item(GameObject o, string name) =>
        Engine.Add<GiveObject>(o, "soundManager", sound, "sprite", new Sprite { name = name }, "nameItem", name);
}
