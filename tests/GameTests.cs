/*
 * Plays the example through Game.Command as typed lines, then asserts the scene, x positions,
 * animator states, velocity and control flag that follow. Play starts a fresh Game at the menu and
 * feeds it the lines. Zona1 first clicks and steps through both houses, so each such test begins
 * in Zona1. X, Playing and Control read their results straight off the game's objects, and each
 * assertion checks the command just before it.
 */
using UnityEngine;
using Xunit;

// Each test plays the example's scenes with its typed commands; one class, so they run one at a time
// over the engine's static input and scene state.
public class GameTests
{
    private static Game Play(params string[] lines)
    {
        Game game = new Game();
        foreach (string line in lines)
        {
            game.Command(line);
        }
        return game;
    }

    private static Game Zona1(params string[] lines)
    {
        // click leads to Casa1, then CambioZona34 to Casa2 and CambioZona35 to Zona1.
        return Play(["click", "stay CambioZona34", "stay CambioZona35", .. lines]);
    }

    private static float X(GameObject obj)
    {
        return obj.transform.position.x;
    }

    private static string Playing(GameObject obj)
    {
        return obj.GetComponent<Animator>().state;
    }

    private static bool Control(Game game)
    {
        // Walkmain serves Zona1 and ZoneWalk serves Zona2; in a scene with neither, the second
        // call throws.
        return game.Prota.GetComponent<Walkmain>()?.Caida ?? game.Prota.GetComponent<ZoneWalk>().Caida;
    }

    [Fact]
    public void MenuButtonStartsPlayInCasa1()
    {
        Game game = new Game();
        Assert.Equal("Menu", game.Scene);
        Assert.StartsWith("Casa1 |", game.Command("click"));
    }

    [Fact]
    public void HousesLeadOnOnlyThroughTheirOwnColliders()
    {
        // Touching Casa2's collider while still in Casa1 changes nothing.
        Game game = Play("click", "stay CambioZona35");
        Assert.Equal("Casa1", game.Scene);
        game.Command("stay CambioZona34");
        Assert.Equal("Casa2", game.Scene);
        game.Command("stay CambioZona35");
        Assert.Equal("Zona1", game.Scene);
    }

    [Fact]
    public void Zona1MovesRunsWalksAndStaysInView()
    {
        Game game = Zona1("60 D");
        // The last argument is a precision in decimal places, so x must round to 6.00.
        Assert.Equal(6, X(game.Prota), 2);
        Assert.Equal(X(game.Prota) - 2, X(game.MainCamera), 1);
        Assert.Equal(X(game.Prota) - 3, X(game.Chucho), 1);
        Assert.Equal("PC", Playing(game.Prota));
        Assert.Equal("Chucho", Playing(game.Chucho));
        // One frame with no key held is enough to switch to Stop.
        game.Command("1");
        Assert.Equal("Stop", Playing(game.Prota));

        game.Command("60 D LeftShift");
        Assert.Equal(9, X(game.Prota), 2);
        game.Command("30 A");
        Assert.Equal(8, X(game.Prota), 2);
        Assert.Equal("PCDown", Playing(game.Prota));
        game.Command("600 A");
        // After 600 frames to the left, Prota must sit 6 to 6.05 left of the camera.
        Assert.InRange(X(game.Prota), X(game.MainCamera) - 6.05f, X(game.MainCamera) - 6);
    }

    [Fact]
    public void JumpsOncePerPressAndTwiceBeforeLanding()
    {
        Game game = Zona1("2 Space");
        Assert.Equal("PCJump", Playing(game.Prota));
        // One push of (0, 300) at mass 1 gives 300 × 0.02 = 6; a second push from the key held
        // over two frames would give 12.
        Assert.Equal(6, game.Prota.GetComponent<Rigidbody2D>().velocity.y, 3);
        game.Command("1 D");
        game.Command("1 Space");
        Assert.Equal("PCJump", Playing(game.Prota));
        // A frame without Space releases it, so the next press counts as new; the third press,
        // before landing, no longer jumps and PC plays.
        game.Command("1 D");
        game.Command("1 Space");
        Assert.Equal("PC", Playing(game.Prota));
        game.Command("land");
        game.Command("1 Space");
        game.Command("1 D");
        game.Command("1 Space");
        Assert.Equal("PCJump", Playing(game.Prota));
    }

    [Fact]
    public void TutorialStopTakesControlFor200FramesOnce()
    {
        Game game = Zona1("enter Tuto1");
        Assert.False(Control(game));
        Assert.Equal("ChuchoTuto1", Playing(game.Chucho));
        Assert.Equal("CameraAnim", Playing(game.MainCamera));
        Assert.Equal("Stop", Playing(game.Prota));
        Assert.False(game.Colliders["ChuchoBody"].enabled);

        // Held D during the 200-frame stop leaves Prota at 0; the next frame, the 201st, hands
        // control back.
        game.Command("200 D");
        Assert.False(Control(game));
        Assert.Equal(0, X(game.Prota));
        game.Command("1");
        Assert.True(Control(game));
        Assert.True(game.Colliders["ChuchoBody"].enabled);

        game.Command("enter Tuto1");
        Assert.True(Control(game));
    }

    [Fact]
    public void ReachingTheDogAfterEachStop()
    {
        Game game = Zona1("60 D", "enter Tuto1", "enter ChuchoBody");
        Assert.Equal(3, X(game.Chucho), 1);
        // 201 empty frames wait out the stop before the dog is reached.
        game.Command("201");
        game.Command("enter ChuchoBody");
        Assert.Equal(X(game.Prota), X(game.Chucho));

        game.Command("enter Tuto2");
        game.Command("201");
        game.Command("enter ChuchoBody");
        Assert.Equal("StopCamera", Playing(game.MainCamera));

        game.Command("enter Tuto3");
        game.Command("201");
        game.Command("enter ChuchoBody");
        Assert.Equal("DespedidaChucho", Playing(game.Prota));
        Assert.Equal("ChuchoDespedida", Playing(game.Chucho));
        game.Command("400 D");
        Assert.False(Control(game));
    }

    [Fact]
    public void HolesLeadToDeathScreensAndBack()
    {
        // Hueco is not a registered trigger, so Touch sends a plain collider of that name.
        Game game = Zona1("60 D", "enter Hueco");
        Assert.Equal("Dead1", game.Scene);
        // An empty frame stays on Dead1; holding A returns to a freshly built Zona1, with Prota
        // back at 0.
        game.Command("1");
        Assert.Equal("Dead1", game.Scene);
        game.Command("1 A");
        Assert.Equal("Zona1", game.Scene);
        Assert.Equal(0, X(game.Prota));

        game.Command("enter CambioDeZona");
        game.Command("enter Hueco");
        Assert.Equal("Dead2", game.Scene);
        game.Command("1 Space");
        Assert.Equal("Zona2", game.Scene);
    }

    [Fact]
    public void CambioDeZonaLeadsOnToZona2AndZona3()
    {
        Game game = Zona1("enter CambioDeZona");
        Assert.Equal("Zona2", game.Scene);
        game.Command("enter CambioDeZona");
        // Zona3 has no case in Load, so it is an empty scene.
        Assert.Equal("Zona3", game.Scene);
    }

    [Fact]
    public void Zona2MovesJumpsAndPlaysItsCutsceneOnce()
    {
        Game game = Zona1("enter CambioDeZona", "60 D");
        Assert.Equal(6, X(game.Prota), 2);
        Assert.Equal(X(game.Prota) - 2, X(game.MainCamera), 1);
        game.Command("1 Space");
        Assert.Equal("PCJump", Playing(game.Prota));
        Assert.Equal(6, game.Prota.GetComponent<Rigidbody2D>().velocity.y, 3);

        game.Command("enter ZonaAnim2");
        Assert.Equal("ZonaAnim2", Playing(game.Prota));
        Assert.False(Control(game));
        Assert.False(game.Colliders["ZonaAnim2"].enabled);
        // With control off after the cutscene, 60 frames of D leave x at 6.
        game.Command("60 D");
        Assert.Equal(6, X(game.Prota), 2);
    }
}
