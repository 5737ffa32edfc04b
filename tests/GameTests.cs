/*
 * Plays scene 0 through Program.Run and Program.Screen as typed lines and checks the printed
 * lines. The scene, input and the game's singletons are static, so tests run one at a time and
 * each starts from a scene the constructor reloads. Helpers walk the player to an x, press E and
 * read the screen. With speed 5 and a 0.1 s frame, one held frame moves the player 0.5.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job through the start's own scene 0, fed typed lines as a player would.</summary>
public class GameTests
{
    public GameTests()
    {
        Program.Start();
        // The game opens paused, so one esc starts play for every test.
        Program.Run("esc");
    }

    /// <summary>
    /// Each line must be understood; the failing line becomes the assertion message.
    /// </summary>
    static string[] Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Assert.True(Program.Run(line), line);
        }
        return Program.Screen().Split(Environment.NewLine);
    }

    static float X => PlayerController.singltonPlayer.TransformPlayer().x;

    /// <summary>
    /// Frames needed equal the distance over 0.5, so Go(4) from 0 types "d 8"; targets must lie a
    /// multiple of 0.5 away, or the count is not a whole number and Run rejects the line.
    /// </summary>
    static string[] Go(float x) => x == X ? Play() : Play($"{(x > X ? "d" : "a")} {Math.Abs(x - X) / 0.5f}");

    /// <summary>Walks to x and presses E; a dialog it opens is shown in full, read, then closed.</summary>
    static string[] Use(float x)
    {
        Go(x);
        var screen = Play("e");
        // The status is checked after each press, so a use that opens no dialog costs only one E.
        if (TalkController.singltonTalk.StatusDialog == 2)
        {
            screen = Play("e");
        }
        if (TalkController.singltonTalk.StatusDialog == 3)
        {
            Play("e");
        }
        return screen;
    }

    [Fact]
    public void WalkingMovesAndFacesTheWayOfTheAxesUnlessADialogIsOpen()
    {
        // Four frames left from 0 reach -2, and one frame right turns the player at -1.5.
        Assert.Contains("player x=-2 facing left, running", Play("a 4"));
        Assert.Contains("player x=-1.5 facing right, running", Play("d"));
        Assert.Contains("player x=-1.5 facing right", Play("wait 1"));
        // Six frames from -1.5 would reach -4.5, but -3 is the first x within 1.4 of the zone at
        // -4, and the dialog it opens holds the player there.
        Assert.Contains("player x=-3 facing left, running", Play("a 6"));
    }

    [Fact]
    public void TheEnemyFacesThePlayerFromEitherSide()
    {
        Assert.Contains("enemy faces right", Play("wait 1"));
        // Five frames left put the player at -2.5, past the enemy at -2, so the enemy turns to the
        // left.
        Assert.Contains("enemy faces left", Play("a 5"));
    }

    [Fact]
    public void TheHintShowsOnlyNearAUsableObject()
    {
        Assert.Contains("hint: E to use", Go(4));
        // At 6 the apple at 4 is 2 away, beyond UseController's radius of 1 plus the apple's 0.5,
        // so the following E takes nothing.
        Assert.DoesNotContain("hint: E to use", Go(6));
        Assert.Contains("inventory: empty, sprite none", Play("e"));
    }

    [Fact]
    public void TheTalkerTypesALetterAFrameWithSoundAndEShowsAllThenCloses()
    {
        Go(-3);
        // Walking to -3 opens the zone dialog, and these two presses clear it before the talker is
        // used.
        Play("e", "e");
        Assert.Contains("dialog: П", Play("e"));
        var screen = Play("wait 2");
        // Two more frames add two letters, making three.
        Assert.Contains("dialog: При", screen);
        Assert.Contains("sound: item", screen);
        Assert.Contains("dialog: Привет! Нажми E рядом с предметом, чтобы взять его", Play("e"));
        Assert.DoesNotContain("dialog:", string.Concat(Play("e")));
        Assert.Contains("player x=-2.5 facing right, running", Play("d"));
    }

    [Fact]
    public void TheZoneDialogOpensOnEnteringAndLeavingShowsItAll()
    {
        Assert.Contains("dialog: Т", Go(-3));
        // Pausing and resuming, then stepping right, out of the zone, shows the whole zone text.
        Assert.Contains("dialog: Ты пришёл в деревню", Play("esc", "esc", "d"));
        Play("e", "a", "e", "e");
        Assert.Contains("dialog: Принеси мне яблоко", Use(8));
    }

    [Fact]
    public void TheZoneShowsItsObjectOnlyWhileThePlayerIsInside()
    {
        // The sign zone (radius 1) at 56 reaches 1.5 with the player, so the sign shows at 56 and
        // is gone at 58.
        Assert.Contains("shown: Sign", Go(56));
        Assert.DoesNotContain("shown: Sign", Go(58));
    }

    [Fact]
    public void AnItemGoesIntoTheEmptySlotOnly()
    {
        Assert.Contains("inventory: apple, sprite apple", Use(4));
        Assert.DoesNotContain("hint: E to use", Play("wait 1"));
        // A mushroom used with the apple in hand leaves both where they are, and the mushroom's
        // hint still shows.
        var screen = Use(28);
        Assert.Contains("inventory: apple, sprite apple", screen);
        Assert.Contains("hint: E to use", screen);
    }

    [Fact]
    public void TheTraderTakesTheAppleForAKeyAndAPetAndRefusesElse()
    {
        Assert.Contains("dialog: Принеси мне яблоко", Use(8));
        Use(4);
        var screen = Use(8);
        Assert.Contains("dialog: Спасибо за яблоко! Держи ключ. Новый питомец разблокирован", screen);
        Assert.Contains("inventory: key1, sprite key1", screen);
        Assert.Contains("pets out: Pet1", screen);
    }

    [Fact]
    public void TheCookCountsFiveMushroomsStartsOverOnABadOneAndGivesTheKey()
    {
        Assert.Contains("dialog: Принеси мне 5 съедобных грибов для супа", Use(24));
        Use(28);
        Assert.Contains("dialog: Тебе нужно собрать еще 4 гриба", Use(24));
        // The last mushroom, at 48, is the "noeat" one, which resets the count.
        Use(48);
        Assert.Contains("dialog: А вот таким грибом ты испортишь суп, собирай заново", Use(24));
        Assert.Contains("dialog: Принеси мне 5 съедобных грибов для супа", Use(24));
        var left = new[] { "4 гриба", "3 гриба", "2 гриба", "1 гриб" };
        for (int i = 0; i < 4; i++)
        {
            Use(28 + 4 * i);
            Assert.Contains("dialog: Тебе нужно собрать еще " + left[i], Use(24));
        }
        Use(44);
        Go(24);
        // The fifth mushroom from 44 is delivered; E and two frames show the first three letters.
        Assert.Contains("dialog: Мол", Play("e", "wait 2"));
        var screen = Play("e");
        Assert.Contains("dialog: Молодец, ты справился с заданием, держи ключ. Новый питомец, феечка, разблокирован", screen);
        Assert.Contains("inventory: key2, sprite key2", screen);
        Assert.Contains("pets out: Pet2", screen);
        Play("e");
        // The bin asks first and then throws the key away, so the cook is handed the apple and
        // refuses it.
        Use(12);
        Use(12);
        Use(4);
        Assert.Contains("inventory: apple, sprite apple", Use(24));
    }

    [Fact]
    public void TheQuestGiverShowsItsItemAndPetOnceThenSendsBackToThePortal()
    {
        var screen = Use(16);
        Assert.Contains("dialog: Возьми свиток, он лежит дальше по дороге", screen);
        Assert.Contains("pets out: Pet3", screen);
        Assert.Contains("inventory: scroll, sprite scroll", Use(20));
        Assert.Contains("dialog: Молодец, ты прошел уровень, вернись к порталу и отдай предмет", Use(16));
    }

    [Fact]
    public void TheBinAsksFirstThenThrowsAndAsksAgainForTheNextItem()
    {
        Assert.Contains("dialog: Можешь выбросить сюда предмет", Use(12));
        Use(4);
        var screen = Use(12);
        Assert.Contains("dialog: Выкинуть предмет?", screen);
        Assert.Contains("inventory: apple, sprite apple", screen);
        Assert.Contains("inventory: empty, sprite empty", Use(12));
        Use(16);
        Use(20);
        Assert.Contains("inventory: scroll, sprite scroll", Use(12));
    }

    [Fact]
    public void TheOpenCheckpointMovesPlayerPetAndCameraWithASound()
    {
        // The closed checkpoint neither moves the player nor plays the teleport sound.
        var screen = Use(60);
        Assert.Contains("player x=60 facing right", screen);
        Assert.DoesNotContain("sound: teleport", screen);
        screen = Use(64);
        Assert.Contains("player x=2 facing right", screen);
        Assert.Contains("pet x=2, camera x=2 z=-10", screen);
        Assert.Contains("sound: teleport", screen);
    }

    [Fact]
    public void TheBranchingDialogueLeadsThroughItsNodesAndEndsAtTheTeleportPoint()
    {
        // Records each value the dialogue event raises, in order.
        var raised = new List<bool>();
        Action<bool> listener = raised.Add;
        JasonToFilesService.ActionStartDialogue += listener;
        var screen = Use(52);
        Assert.Contains("dialogue: Сколько будет 2 + 2? (Выбери верный ответ)", screen);
        Assert.Contains("answers: 1) 3  2) 4  3) 5  4) 22", Play("1"));
        Assert.Contains("answers: 1) 6  2) 9", Play("2"));
        // Only two answers are shown, so button 3 is hidden and the click is refused.
        Assert.False(Program.Run("3"));
        screen = Play("2");
        JasonToFilesService.ActionStartDialogue -= listener;
        Assert.DoesNotContain("dialogue:", string.Concat(screen));
        Assert.Contains("player x=0 facing right", screen);
        Assert.Contains("sound: close", screen);
        // The event fires with true when the dialogue starts and false when it ends.
        Assert.Equal(new[] { true, false }, raised);
    }

    [Fact]
    public void TheGameOpensPausedEscTogglesAndTheMenuRestartsOrExits()
    {
        // A reload brings the pause back: D is held and the animator runs, but x stays 0 until
        // esc, after which two frames move it to 1.
        Program.Start();
        Assert.Contains("player x=0 facing right, running", Play("d 2"));
        Assert.Contains("player x=1 facing right, running", Play("esc", "d 2"));
        var screen = Play("esc", "d 2");
        Assert.Contains("PAUSED: restart, exit", screen);
        Assert.Contains("player x=1 facing right, running", screen);
        screen = Play("restart");
        Assert.Contains("player x=0 facing right", screen);
        Assert.DoesNotContain("PAUSED: restart, exit", screen);
        Play("esc");
        Assert.Contains("dialog: Принеси мне яблоко", Use(8));
        Assert.False(Program.exit);
        // The exit button ends the run, which Program.exit shows.
        Play("esc", "exit");
        Assert.True(Program.exit);
    }
}
