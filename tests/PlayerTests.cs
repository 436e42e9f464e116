/*
 * Checks the player controller, follow camera, fall-out respawn, heart display and animator on
 * Level2, using simulated time, held keys and mouse moves, then reading the player's Transform and
 * components. The expected positions follow from the speed these checks imply: one second of W
 * moves 6 units, so half a second moves 3.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class PlayerTests
{
    [Fact]
    public void PlayerFallsToTheGroundAndWalksWhereTheCameraFaces()
    {
        Load("Level2");
        Transform player = Player.transform;
        // One second without input is enough to land at y = 0.
        Run(1f);
        Assert.Equal(0f, player.position.y);
        Assert.True(Player.teste);
        Run(1f, KeyCode.W);
        Assert.Equal(6f, player.position.z, 3);
        Assert.Equal(0f, player.position.x, 3);
        // A mouse move of 30 on x turns the facing to 90 degrees. The key-free run lets the turn
        // apply before W is held.
        Engine.MoveMouse(30f, 0f);
        Run(0.25f);
        Run(0.5f, KeyCode.W);
        Assert.Equal(3f, player.position.x, 2);
        Assert.Equal(6f, player.position.z, 2);
        Assert.Equal(90f, player.eulerAngles.y, 1);
        // S with A moves diagonally, with each axis scaled by 0.7071, so x drops from 3 by 3 ×
        // 0.7071, about 2.12, to about 0.88.
        Run(0.5f, KeyCode.S, KeyCode.A);
        Assert.Equal(3f - 3f * 0.7071f, player.position.x, 2);
        Player.canMove = false;
        Vector3 frozen = player.position;
        Run(1f, KeyCode.W);
        Assert.Equal(frozen, player.position);
    }

    [Fact]
    public void CameraFollowsBehindAndAboveTurnsWithTheMouseAndHoldsStillWhenInactive()
    {
        Load("Level2");
        Transform camera = GameObject.Find("Main Camera").transform;
        Transform player = Player.transform;
        Run(1f, KeyCode.W);
        // The camera keeps 6 units from the player, above and behind it, and looks straight at it.
        Vector3 offset = camera.position - player.position;
        Assert.Equal(6f, offset.magnitude, 3);
        Assert.True(offset.y > 1f && offset.z < -4f);
        Assert.Equal(0f, Vector3.Angle(camera.forward, -offset), 1);
        // A mouse move of (30, 10) gives a yaw of 90 and a pitch of 5, which swings the camera to
        // the player's minus-x side.
        Engine.MoveMouse(30f, 10f);
        Run(0.25f);
        Assert.Equal(5f, camera.eulerAngles.x, 2);
        Assert.Equal(90f, camera.eulerAngles.y, 2);
        Assert.True(camera.position.x < player.position.x - 5f);
        // With active off, neither mouse input nor player movement changes the camera's position
        // or yaw.
        GameObject.Find("Main Camera").GetComponent<CameraController>().active = false;
        Vector3 held = camera.position;
        Engine.MoveMouse(30f, 0f);
        Run(1f, KeyCode.W);
        Assert.Equal(held, camera.position);
        Assert.Equal(90f, camera.eulerAngles.y, 1);
    }

    [Fact]
    public void FallingOutPutsThePlayerBackAndCostsALife()
    {
        Load("Level2");
        // The player is placed near y = -50. After a quarter second it is back at (0, 2, 0) with
        // one life fewer, and Heart3 is dimmed to translucent red.
        Player.transform.position = new Vector3(5f, -49.9f, 5f);
        Run(0.25f);
        Assert.Equal(new Vector3(0f, 2f, 0f), Player.transform.position);
        Assert.Equal(2, Player.life);
        Assert.Equal(new Color(1f, 0f, 0f, 0.2f), Find<RawImage>("Heart3").color);
    }

    [Fact]
    public void LivesDimAndRelightHeartsNeverAboveThreeAndOnlyTheLastPulses()
    {
        Load("Level2");
        RawImage heart3 = Find<RawImage>("Heart3");
        // LifeUp at full health keeps life at 3.
        Player.LifeUp();
        Assert.Equal(3, Player.life);
        Player.Damage();
        Assert.Equal(2, Player.life);
        Assert.Equal(new Color(1f, 0f, 0f, 0.2f), heart3.color);
        Run(0.25f);
        // After a frame, only the heart that matches the current life count pulses: Heart2 at 2,
        // Heart1 at 1, Heart3 at 3.
        Assert.Equal((false, true, false), Pulses());
        Player.Damage();
        Run(0.25f);
        Assert.Equal((true, false, false), Pulses());
        Player.LifeUp();
        Player.LifeUp();
        Player.LifeUp();
        Assert.Equal(3, Player.life);
        Assert.Equal(Color.white, heart3.color);
        Run(0.25f);
        Assert.Equal((false, false, true), Pulses());
    }

    private static (bool, bool, bool) Pulses()
    {
        return (Find<Animator>("Heart1").GetBool("Pulse"), Find<Animator>("Heart2").GetBool("Pulse"), Find<Animator>("Heart3").GetBool("Pulse"));
    }

    [Fact]
    public void AnimatorFollowsMovementKeysAndGroundContact()
    {
        Load("Level2");
        Animator animator = Find<Animator>("Player");
        // During the first quarter second the player is still falling, so Move is set while
        // Grounded is false. After a second without keys the two values flip.
        Run(0.25f, KeyCode.LeftArrow);
        Assert.Equal((true, false), (animator.GetBool("Move"), animator.GetBool("Grounded")));
        Run(1f);
        Assert.Equal((false, true), (animator.GetBool("Move"), animator.GetBool("Grounded")));
        Player.canMove = false;
        Run(0.25f, KeyCode.D);
        Assert.False(animator.GetBool("Move"));
    }
}
