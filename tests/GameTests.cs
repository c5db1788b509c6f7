/*
 * xUnit tests that drive the game's scripts through the example host and the stub engine, feeding
 * Program.Frame the lines a player would type. Most tests call Load, which registers the scenes,
 * loads one and runs an empty frame so every script has had Start; Enter then moves the player
 * onto an object so its trigger fires in the next frame. Scenes, input, Application.hasQuit and
 * PlayerMovement.Timer are static, so parallel runs are turned off and the quitting test sets
 * hasQuit back.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Loading destroys the previous test's objects first; a menu scene has no player, so the
    /// result is null there.
    /// </summary>
    static PlayerMovement Load(int scene)
    {
        Program.Register();
        SceneManager.LoadScene(scene);
        Program.Frame("");
        return Object.FindObjectOfType<PlayerMovement>();
    }

    static void Run(string line, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Program.Frame(line);
        }
    }

    /// <summary>
    /// Puts the player at the object's place and runs a frame, so its trigger is entered.
    /// </summary>
    static void Enter(PlayerMovement player, Component at, string line = "")
    {
        player.transform.position = at.transform.position;
        Program.Frame(line);
    }

    [Fact]
    public void WalkSetsVelocityAndMoves()
    {
        PlayerMovement player = Load(1);
        // Engine.Frame moves bodies before Update, so this frame only sets velocity to (5, 0); the
        // next moves x by 5 × 0.02 = 0.1 and then sets the diagonal.
        Program.Frame("d");
        Assert.Equal(new Vector2(5, 0), player.rb2d.velocity);
        Program.Frame("wa");
        Assert.Equal(5, player.rb2d.velocity.magnitude, 3);
        Assert.True(player.rb2d.velocity.x < 0 && player.rb2d.velocity.y > 0);
        Assert.Equal(0.1f, player.transform.position.x, 3);
    }

    [Fact]
    public void TimerTextShowsTimeSinceTheLevelStarted()
    {
        PlayerMovement player = Load(1);
        // The frame in Load and these 49 make 50 frames of 0.02 s, so 1 s.
        Run("", 49);
        Assert.Equal(1, PlayerMovement.Timer, 3);
        Assert.Equal("Time: " + Utility.TimeToString(PlayerMovement.Timer), player.TimerText.text);
    }

    [Fact]
    public void PlayerFacesItsVelocityAndKeepsItWhenStopped()
    {
        PlayerMovement player = Load(1);
        Program.Frame("d");
        // Moving along +x faces 270 degrees, as eulerAngles returns the angle in 0 to 360.
        Assert.Equal(270, player.transform.eulerAngles.z, 3);
        Run("", 2);
        Assert.Equal(270, player.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void PlayerSpriteIdlesWalksAndActs()
    {
        spritechange sprites = Load(1).GetComponent<spritechange>();
        SpriteRenderer renderer = sprites.GetComponent<SpriteRenderer>();
        Assert.Same(sprites.spriteidle, renderer.sprite);
        Program.Frame("w");
        Assert.Same(sprites.spritewalk1, renderer.sprite);
        Run("w", 29);
        Assert.Same(sprites.spritewalk2, renderer.sprite);
        Program.Frame("e");
        Assert.Same(sprites.spriteaction, renderer.sprite);
    }

    [Fact]
    public void CameraStaysOverThePlayer()
    {
        PlayerMovement player = Load(1);
        Run("wd", 10);
        Vector3 camera = Object.FindObjectOfType<CameraFollowPlayer>().transform.position;
        Assert.Equal(new Vector3(player.transform.position.x, player.transform.position.y, -10), camera);
    }

    [Fact]
    public void UnlockedDoorSwingsEachWayAndCloses()
    {
        PlayerMovement player = Load(1);
        Door door = Object.FindObjectOfType<Door>();
        door.SendMessage("EnableUsage");
        DoorTrigger1[] sides = Object.FindObjectsOfType<DoorTrigger1>();
        // EnableUsage above lets the door move without the key; entering the side at x 5 swings it
        // to -90 within ten frames, never past either bound.
        Enter(player, sides.First(side => !side.TriggerTwo));
        for (int i = 0; i < 10; i++)
        {
            Program.Frame("");
            Assert.InRange(door.CurrentRotation, -90, 0);
        }
        Assert.Equal(-90, door.CurrentRotation);
        // Off every trigger; the door is still open 40 frames (0.8 s) later and shut after 60 (1.2
        // s).
        player.transform.position = new Vector3(0, -5, 0);
        Run("", 40);
        Assert.Equal(-90, door.CurrentRotation);
        Run("", 20);
        Assert.Equal(0, door.CurrentRotation);
        Enter(player, sides.First(side => side.TriggerTwo));
        Run("", 10);
        Assert.Equal(90, door.CurrentRotation);
    }

    [Fact]
    public void PickUpPutsTheKeyInTheInventory()
    {
        PlayerMovement player = Load(1);
        Inventory inventory = player.GetComponent<Inventory>();
        Interactablehylly key = Object.FindObjectsOfType<Interactablehylly>().First(item => item.Destroyable);
        // Pressing e away from the key, then standing on it with no key pressed, both leave the
        // inventory empty; Space on it takes the key and destroys its object.
        Program.Frame("e");
        Assert.Empty(inventory.items);
        Enter(player, key);
        Assert.Empty(inventory.items);
        Program.Frame(" ");
        Assert.Equal(new[] { key.ItemName }, inventory.items);
        Assert.False(key.gameObject);
    }

    [Fact]
    public void LockOpensOnlyWithTheKey()
    {
        PlayerMovement player = Load(1);
        Interactablehylly[] items = Object.FindObjectsOfType<Interactablehylly>();
        Interactablehylly key = items.First(item => item.Destroyable), doorLock = items.First(item => item.Locked);
        LockForDoor door = Object.FindObjectOfType<LockForDoor>();
        Enter(player, doorLock, "e");
        // Without the key, LockForDoor stays locked with its door disabled, and the lock object
        // stays.
        Assert.True(door.locked && !door.door.enabled && doorLock);
        Enter(player, key, "e");
        Enter(player, doorLock, "e");
        Assert.False(doorLock);
        Assert.False(door.locked);
        Assert.True(door.door.enabled);
    }

    [Fact]
    public void StairsMoveOnlyThePlayerBetweenFloors()
    {
        PlayerMovement player = Load(1);
        foreach (Teleporter stairs in Object.FindObjectsOfType<Teleporter>())
        {
            foreach (bool big in new[] { true, false })
            {
                stairs.OneToTwo = big;
                Enter(player, stairs);
                // Offset 29 when OneToTwo is set and 26 when not: up from 12 lands at 41 or 38,
                // down from 37 at 8 or 11.
                Assert.Equal(stairs.transform.position.x + (stairs.up ? 1 : -1) * (big ? 29 : 26), player.transform.position.x);
                Program.Frame("");
            }
        }
        // Untagged, the player is not moved by the stairs at 12, which FindObjectOfType returns
        // first since they were built first.
        player.gameObject.tag = "Untagged";
        Teleporter up = Object.FindObjectOfType<Teleporter>();
        Enter(player, up);
        Assert.Equal(up.transform.position, player.transform.position);
    }

    [Fact]
    public void MonsterPatrolsInTurnAndTurnsSlowly()
    {
        Load(1);
        MonsterAI monster = Object.FindObjectOfType<MonsterAI>();
        string reached = "";
        for (int i = 0; i < 600; i++)
        {
            int target = monster.CurPatIndex;
            float angle = monster.transform.eulerAngles.z;
            Program.Frame("");
            // Wrapped turn per frame, in -180 to 180: from 358 to 2 gives (2 - 358 + 540) % 360 -
            // 180 = 4, the most allowed.
            Assert.InRange(Math.Abs((monster.transform.eulerAngles.z - angle + 540) % 360 - 180), 0, 4.001f);
            if (monster.CurPatIndex != target)
            {
                reached += target;
                // The index moves on only within 1 unit of its point, and the points reached begin
                // 0 at x 40, 1 at x 50, then 0 again.
                Assert.True(Vector3.Distance(monster.transform.position, monster.PatrolPoints[target].position) < 1);
            }
        }
        Assert.StartsWith("010", reached);
    }

    [Fact]
    public void MonsterSpriteWalksAndHalts()
    {
        Load(1);
        MonsterSpriteSwapper swapper = Object.FindObjectOfType<MonsterSpriteSwapper>();
        // With TimeToStep 0.25 s, 15 frames (0.3 s) are enough to reach the next step and flip
        // between the walking sprites.
        Assert.Same(swapper.walk2, swapper.spriterenderer.sprite);
        Run("", 15);
        Assert.Same(swapper.walk1, swapper.spriterenderer.sprite);
        Run("", 15);
        Assert.Same(swapper.walk2, swapper.spriterenderer.sprite);
        swapper.SendMessage("Halt");
        Run("", 30);
        Assert.Same(swapper.idle, swapper.spriterenderer.sprite);
        swapper.SendMessage("Proceed");
        Program.Frame("");
        Assert.Same(swapper.walk2, swapper.spriterenderer.sprite);
    }

    [Fact]
    public void MonsterSpotsThePlayerOnlyWithNoWallBetween()
    {
        PlayerMovement player = Load(1);
        Transform monster = Object.FindObjectOfType<MonsterAI>().transform;
        // Straight below at y 0 the monster's trigger already overlaps the player, but the line
        // from y 5 crosses the wall at y 2, so the level stays loaded.
        player.transform.position = new Vector3(monster.position.x, 0, 0);
        Run("", 3);
        Assert.Equal(1, SceneManager.loadedScene);
        // At y 4 nothing lies between them, and the loss screen, index 2, loads.
        player.transform.position = monster.position - Vector3.up;
        Run("", 2);
        Assert.Equal(2, SceneManager.loadedScene);
    }

    [Fact]
    public void ExitLoadsTheWinScreen()
    {
        Enter(Load(1), Object.FindObjectOfType<WinScript>());
        Assert.Equal(3, SceneManager.loadedScene);
    }

    [Fact]
    public void MenusShowTheRunsTimeChangeSceneAndQuit()
    {
        Load(1);
        Run("", 10);
        // Timer is static, so the loss and win screens, loaded after the level, still show the
        // level's time.
        string time = "Time: " + Utility.TimeToString(PlayerMovement.Timer);
        foreach (int scene in new[] { 2, 3 })
        {
            Load(scene);
            Assert.Equal(time, Object.FindObjectOfType<Menu>().TimeText.text);
        }
        Load(0);
        // The main menu has no time label; digit 1 loads the level and q quits.
        Assert.Null(Object.FindObjectOfType<Menu>().TimeText);
        Program.Frame("1");
        Assert.Equal(1, SceneManager.loadedScene);
        Load(0);
        Program.Frame("q");
        Assert.True(Application.hasQuit);
        Application.hasQuit = false;
    }

    [Fact]
    public void MainMenuShowsTheVersion()
    {
        Load(0);
        Assert.Equal(Application.version, Object.FindObjectOfType<VersionText>().versionText.text);
    }

    [Fact]
    public void TimeToStringPadsEachField()
    {
        // Minutes and seconds in two digits, milliseconds in three: 75.4567 s is 1 min, 15 s and
        // 456 ms.
        Assert.Equal("01:15:456", Utility.TimeToString(75.4567f));
        Assert.Equal("00:05:050", Utility.TimeToString(5.05f));
    }
}
