// The example host: does the engine's host part for the game's scripts. It builds the scenes in
// code, runs frames of 0.02 s and feeds the keys typed on standard input, a line a frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// The first frame runs on an empty line before any input is read, so the first scene's Start
    /// methods run and its screen prints first; the loop ends when a script quits or standard input
    /// closes.
    /// </summary>
    public static void Main()
    {
        Register();
        SceneManager.LoadScene(0);
        string line = "";
        do
        {
            Frame(line);
            Console.WriteLine(Screen());
        }
        while (!Application.hasQuit && (line = Console.ReadLine()) != null);
    }

    /// <summary>
    /// w a s d set the axes, e and a space are pressed, and in a menu a digit or q clicks its
    /// button; then one frame runs.
    /// </summary>
    public static void Frame(string line)
    {
        // Opposite keys cancel: a line holding both a and d gives 1 - 1 = 0, and a repeated letter
        // counts once.
        Input.axes["Horizontal"] = (line.Contains('d') ? 1 : 0) - (line.Contains('a') ? 1 : 0);
        Input.axes["Vertical"] = (line.Contains('w') ? 1 : 0) - (line.Contains('s') ? 1 : 0);
        // Cleared every frame, so a press lasts only the frame of its line, and a held key needs
        // its letter on each line.
        Input.keysDown.Clear();
        if (line.Contains('e'))
        {
            Input.keysDown.Add(KeyCode.E);
        }
        if (line.Contains(' '))
        {
            Input.keysDown.Add(KeyCode.Space);
        }
        foreach (char key in line)
        {
            // Looked up again for each character, so a key after a click acts on whatever menu
            // exists by then; in the level, which builds no Menu, digits and q do nothing.
            Menu menu = Object.FindObjectOfType<Menu>();
            // With the four registered scenes only 0 to 3 count; any other character is ignored
            // here.
            if (menu && key >= '0' && key < '0' + SceneManager.scenes.Count)
            {
                menu.ChangeScene(key - '0');
            }
            else if (menu && key == 'q')
            {
                menu.Quit();
            }
        }
        // Input is set before Engine.Frame, so the scripts' Update reads this line's keys in this
        // frame.
        Engine.Frame(0.02f);
    }

    public static string Screen()
    {
        // One line per frame: the scene index, every UI label, then, in the level, the player, its
        // items, the door's angle and the monster, joined by " | ".
        List<string> shown = new List<string> { "scene " + SceneManager.loadedScene };
        foreach (Text label in Object.FindObjectsOfType<Text>())
        {
            shown.Add(label.text);
        }
        // Only the level builds a PlayerMovement, and it also builds the Inventory, Door and
        // MonsterAI read below, so the menus show just their labels.
        PlayerMovement player = Object.FindObjectOfType<PlayerMovement>();
        if (player)
        {
            MonsterAI monster = Object.FindObjectOfType<MonsterAI>();
            // Facing is the z angle in whole degrees; ?. prints an empty name while no sprite is
            // set.
            shown.Add($"player {player.transform.position} facing {player.transform.eulerAngles.z:0} {player.GetComponent<SpriteRenderer>().sprite?.name}");
            shown.Add("items [" + string.Join(", ", player.GetComponent<Inventory>().items) + "]");
            shown.Add($"door {Object.FindObjectOfType<Door>().CurrentRotation:0}");
            shown.Add($"monster {monster.transform.position} {monster.GetComponent<SpriteRenderer>().sprite?.name}");
        }
        return string.Join(" | ", shown);
    }

    /// <summary>
    /// The scenes by build index, as the scripts fix them: 0 main menu, 1 level, 2 loss, 3 win.
    /// </summary>
    public static void Register()
    {
        // Loss and win share Result, so both screens are built alike and differ only in the index
        // SceneManager stores.
        SceneManager.scenes = new List<Action> { MainMenu, Level, Result, Result };
    }

    public static void MainMenu()
    {
        new GameObject("Main menu").AddComponent<Menu>();
        // Only the main menu leaves its Menu's TimeText unset.
        new GameObject("Version").AddComponent<VersionText>().versionText = Label("Version label");
    }

    public static void Result()
    {
        new GameObject("Menu").AddComponent<Menu>().TimeText = Label("Time label");
    }

    public static void Level()
    {
        // The player's collider is not a trigger, while the key, lock, stairs, exit and monster
        // are, and the engine fires trigger messages only for pairs with at least one trigger.
        GameObject player = Make("Player", 0, 0, false, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        // At 0.02 s a frame, speed 5 moves the body 0.1 units a frame along one axis.
        movement.speed = 5;
        movement.TimerText = Label("Timer");
        player.AddComponent<Rotation>();
        spritechange sprites = player.AddComponent<spritechange>();
        sprites.spriteidle = Blank("player idle");
        sprites.spritewalk1 = Blank("player walk 1");
        sprites.spritewalk2 = Blank("player walk 2");
        sprites.spriteaction = Blank("player action");
        player.AddComponent<Inventory>().items = new List<string>();
        player.AddComponent<PickUp>();

        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraFollowPlayer>().player = player;

        Interactablehylly key = Make("Key", 2, 0, true, "Interactable").AddComponent<Interactablehylly>();
        // Must match the lock's Key string below for this item to open it.
        key.ItemName = "Door key";
        key.Destroyable = true;

        GameObject door = new GameObject("Door");
        door.transform.position = new Vector3(6, 0, 0);
        door.AddComponent<LockForDoor>().locked = true;
        door.AddComponent<Door>();
        // One trigger a unit either side of the door at x 6; only the one at 7 gets TriggerTwo.
        foreach (float x in new[] { 5f, 7f })
        {
            DoorTrigger1 side = Make("Door trigger", x, 0, true).AddComponent<DoorTrigger1>();
            side.TriggerTwo = x > 6;
            // The stub keeps world positions, so parenting does not move the triggers; it puts the
            // door on the chain that SendMessageUpwards walks from them.
            side.transform.parent = door.transform;
        }
        Interactablehylly doorLock = Make("Lock", 4, 0, true, "Interactable").AddComponent<Interactablehylly>();
        doorLock.Locked = true;
        doorLock.Key = "Door key";
        doorLock.transform.parent = door.transform;

        // up marks the stairs that climb; the stairs at 37 leave it false.
        Teleporter up = Make("Stairs up", 12, 0, true).AddComponent<Teleporter>();
        up.up = up.OneToTwo = true;
        up.player = player;
        Teleporter down = Make("Stairs down", 37, 0, true).AddComponent<Teleporter>();
        down.OneToTwo = true;
        down.player = player;

        GameObject monster = Make("Monster", 45, 5, true);
        // A 12 by 12 trigger overlaps a 1 by 1 collider whose centre is less than 6.5 away on both
        // axes, so from its row at y 5 it reaches the floor at y 0.
        monster.GetComponent<Collider2D>().size = new Vector2(12, 12);
        monster.AddComponent<SpriteRenderer>();
        MonsterAI patrol = monster.AddComponent<MonsterAI>();
        patrol.speedolitos = 3;
        // The two points sit on the monster's row, 5 units either side of its start at x 45.
        patrol.PatrolPoints = new[] { new GameObject("Patrol point 1").transform, new GameObject("Patrol point 2").transform };
        patrol.PatrolPoints[0].position = new Vector3(40, 5, 0);
        patrol.PatrolPoints[1].position = new Vector3(50, 5, 0);
        MonsterSpriteSwapper swapper = monster.AddComponent<MonsterSpriteSwapper>();
        swapper.TimeToStep = 0.25f;
        swapper.idle = Blank("monster idle");
        swapper.walk1 = Blank("monster walk 1");
        swapper.walk2 = Blank("monster walk 2");
        monster.AddComponent<seeplayer>();
        // Spans x 34 to 52 and y 1.5 to 2.5, between the monster's row and the floor; being no
        // trigger, it stops no motion, since the engine only adds velocity to position, but
        // Physics2D.Linecast sees it.
        Make("Wall", 43, 2, false).GetComponent<Collider2D>().size = new Vector2(18, 1);

        Make("Exit", 50, 0, true).AddComponent<WinScript>();
    }

    static GameObject Make(string name, float x, float y, bool trigger, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        // The collider keeps the stub's default 1 by 1 box around the position.
        made.AddComponent<Collider2D>().isTrigger = trigger;
        return made;
    }

    static Text Label(string name)
    {
        // Each label gets its own object, so Screen lists its text whatever scene it is in.
        return new GameObject(name).AddComponent<Text>();
    }

    /// <summary>
    /// A blank placeholder sprite: no art is shipped.
    /// </summary>
    static Sprite Blank(string name)
    {
        // The name is what Screen prints for the current sprite.
        return new Sprite { name = name };
    }
}
