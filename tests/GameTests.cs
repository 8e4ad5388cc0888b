/*
 * Drives the scene through Program.Build and Program.Step and checks steering, wrapping at the
 * edges, planet pull, coin pickup, level choice, the camera offset and Main's output. Coin count
 * and scene are static, so the constructor resets the coins and rebuilds before each test. Build
 * also runs Start, so every test begins from the post-Start position.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the game keeps static state, so its tests run one at a time.
public class GameTests {
    /// <summary>
    /// Reads through Program.player each time, so it follows the new player after a rebuild.
    /// </summary>
    static Vector3 Position { get { return Program.player.transform.position; } }
    static Vector3 Velocity { get { return Program.player.GetComponent<Rigidbody>().velocity; } }

    public GameTests() {
        SpherePlayer.coins = 0;
        Program.Build();
    }

    [Fact]
    public void StartNudgesThePlayerTowardMinusXWithoutGravity() {
        // Start alone has already moved the player to x = -0.08 and turned gravity off.
        Assert.Equal(-0.08, Position.x, 4);
        Assert.False(Program.player.GetComponent<Rigidbody>().useGravity);
    }

    [Theory]
    [InlineData("Left", 0.04, 0)]
    [InlineData("Right", -0.04, 0)]
    [InlineData("Forward", 0, -0.4)]
    [InlineData("Backward", 0, 0.4)]
    public void EachButtonSteersThePlayer(string button, double dx, double dy) {
        Vector3 before = Position;
        // One frame holding only this button; for example Forward moves y by -0.4.
        Program.Step(button);
        Assert.Equal(before.x + dx, Position.x, 4);
        Assert.Equal(before.y + dy, Position.y, 4);
    }

    [Theory]
    [InlineData(3.5f, 0, -6, 0)]
    [InlineData(-6.5f, 0, 3, 0)]
    [InlineData(0, 13.5f, 0, -1)]
    [InlineData(0, -1.5f, 0, 13)]
    public void PastAnEdgeThePlayerComesBackAtTheFarSide(float x, float y, float wrappedX, float wrappedY) {
        // For example, x = 3.5 comes back at -6, and y = -1.5 comes back at 13.
        Program.player.transform.position = new Vector3(x, y, 0);
        Program.Step();
        Assert.Equal(new Vector3(wrappedX, wrappedY, 0), Position);
    }

    // The player's velocity after a frame begun one unit to the +x side of a planet.
    static Vector3 VelocityBeside(Func<SpherePlayer, Transform> planet, params string[] buttons) {
        // A fresh scene for each call, so velocity from an earlier call does not carry over.
        Program.Build();
        Program.player.transform.position = planet(Program.player.GetComponent<SpherePlayer>()).position + new Vector3(1, 0, 0);
        Program.Step(buttons);
        return Velocity;
    }

    [Fact]
    public void PlanetsPullInReachAndJumpPushesOff() {
        Program.Step();
        Assert.Equal(new Vector3(0, 0, 0), Velocity);
        // One frame one unit beside planet gives x velocity -(50 - 10) * 0.02 = -0.8.
        Assert.Equal(-(50 - 10) * 0.02, VelocityBeside(s => s.planet).x, 4);
        Assert.True(VelocityBeside(s => s.planet6, "Jump").x > 0);
        // Beside planet3 the same trace gives -(30 * 2 - 10) * 0.02 = -1.0.
        Assert.Equal(-(30 * 2 - 10) * 0.02, VelocityBeside(s => s.planet3).x, 4);
        // Two frames of 0.01 s before the physics step pull as hard as one of 0.02 s.
        Program.Build();
        Time.deltaTime = 0.01f;
        Program.player.transform.position = Program.player.GetComponent<SpherePlayer>().planet.position + new Vector3(1, 0, 0);
        // Update is called twice with no Step between, so no physics step runs. The expected -0.8
        // equals one 0.02 s frame, so two half-length Updates must not add twice as much.
        Program.player.SendMessage("Update");
        Program.player.SendMessage("Update");
        Assert.Equal(-(50 - 10) * 0.02, Velocity.x, 4);
    }

    [Fact]
    public void SteeringOntoACoinTakesItOnce() {
        GameObject coin = GameObject.scene.First(o => o.CompareTag("Ladder"));
        // Six Backward frames take the player from y = 0 onto the first Ladder object, built at
        // (0, 2). One coin, and that object gone from the scene, show a single pickup.
        for (int i = 0; i < 6; i++)
            Program.Step("Backward");
        Assert.Equal(1, SpherePlayer.coins);
        Assert.DoesNotContain(coin, GameObject.scene);
        Assert.Equal("Coins: 1", Program.gui.GetComponent<GUIText>().text);
    }

    [Theory]
    [InlineData(4, "Level1")]
    [InlineData(5, "Level2")]
    [InlineData(8, "Level2")]
    [InlineData(9, "Level3")]
    [InlineData(12, "Level3")]
    [InlineData(13, "Level1")]
    public void TheGoalLoadsALevelByTheCoinsHeld(int coins, string level) {
        GameObject before = Program.player;
        // The boundaries tested are 4 gives Level1, 5 to 8 give Level2, 9 to 12 give Level3, and
        // 13 gives Level1 again.
        SpherePlayer.coins = coins;
        Program.player.transform.position = GameObject.scene.First(o => o.CompareTag("Finish")).transform.position;
        Program.Step();
        // Step clears the name only at its start, so it still holds the level requested this
        // frame.
        Assert.Equal(level, Application.loadedLevelName);
        Assert.NotSame(before, Program.player);
        Assert.Equal(-0.08, Position.x, 4);
        // Build keeps the static coin count, so coins survive the level load.
        Assert.Equal(coins, SpherePlayer.coins);
    }

    [Fact]
    public void TheCameraKeepsItsOffsetFromThePlayer() {
        Program.Step("Backward");
        // After a frame, the camera sits at the player plus (0, 5, -10).
        Assert.Equal(Position + new Vector3(0, 5, -10), Program.camera.transform.position);
    }

    [Fact]
    public void MainPrintsALineForEachFrame() {
        TextWriter output = Console.Out;
        StringWriter printed = new StringWriter();
        // The blank middle line still plays a frame, with no buttons held. Main stops when
        // ReadLine returns null at the end of the reader.
        Console.SetIn(new StringReader("Left\n\nJump Forward\n"));
        Console.SetOut(printed);
        Program.Main();
        // Restored before the assertion, so a failure leaves the console writable.
        Console.SetOut(output);
        Assert.Equal(3, printed.ToString().Split('\n').Count(l => l.StartsWith("frame ")));
    }
}
