/*
 * Drives a Level frame by frame with named keys and checks the ball's rolling, ground check, jump,
 * cooldown, extra gravity and rolling sound; the expected values treat each frame as a 0.02 s step
 * with gravity 9.81.
 */
using UnityEngine;
using Xunit;

public class BallTests
{
    [Fact]
    public void ArrowKeysRollTheBallUntilMaxSpeed()
    {
        var level = new Level();
        level.ball.Put(0, 0.5f, 8);
        // Forty frames are 0.8 s of holding right; the band of 8 to 8.41 expects the speed to sit
        // at its cap, not still be climbing.
        level.Frames(40, "right");
        Assert.InRange(level.ball.GetComponent<Rigidbody>().velocity.x, 8f, 8.41f);
        Assert.True(level.ball.transform.position.x > 4);
    }

    [Fact]
    public void GroundCheckSeesTheGroundUnderTheBall()
    {
        var level = new Level();
        level.Frames(1);
        Assert.True(level.ball.GetComponent<GroundCheck>().IsGrounded());
        level.ball.Put(0, 3, 0);
        // No frame runs after the move, so IsGrounded must judge the ball's current position.
        Assert.False(level.ball.GetComponent<GroundCheck>().IsGrounded());
    }

    [Fact]
    public void SpaceOnTheGroundJumps()
    {
        var level = new Level();
        level.Frames(1);
        level.Frame("space");
        // 5 - 9.81 * 0.02 = 4.804: the jump sets 5 upward and one gravity step comes off in the
        // same frame.
        Assert.Equal(5 - 9.81f * 0.02f, level.ball.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.True(level.jumpSound.isPlaying);
    }

    [Fact]
    public void NoSecondJumpInsideTheCooldown()
    {
        var level = new Level();
        level.Frames(1);
        level.Frame("space");
        // The second press comes 31 frames (0.62 s) after the jump and must do nothing; the third,
        // 62 frames (1.24 s) after, must jump, so the cooldown ends between the two.
        level.Frames(30);
        Assert.Equal(0.5f, level.ball.transform.position.y, 2);
        level.Frame("space");
        Assert.Equal(0, level.ball.GetComponent<Rigidbody>().velocity.y);
        level.Frames(30);
        level.Frame("space");
        Assert.True(level.ball.GetComponent<Rigidbody>().velocity.y > 4);
    }

    [Fact]
    public void ExtraGravityWhileFallingAndWhileRisingWithSpaceLetGo()
    {
        var level = new Level();
        level.ball.Put(0, 5, 8);
        level.Frames(10);
        // Falling from y 5, the first frame takes plain gravity (0.196) and the next nine take 2.5
        // times as much: -0.196 * 23.5 = -4.611.
        Assert.Equal(-9.81f * 0.02f * (1 + 9 * 2.5f), level.ball.GetComponent<Rigidbody>().velocity.y, 3);

        level = new Level();
        level.Frames(1);
        level.Frame("space");
        level.Frame("space");
        Assert.Equal(5 - 2 * 9.81f * 0.02f, level.ball.GetComponent<Rigidbody>().velocity.y, 3);
        level.Frames(1);
        // With space held the second frame takes one gravity step (4.608); once it is let go while
        // rising, a frame takes two (4.215).
        Assert.Equal(5 - 4 * 9.81f * 0.02f, level.ball.GetComponent<Rigidbody>().velocity.y, 3);
    }

    [Fact]
    public void RollingVolumeFollowsSpeedAndPausesInTheAir()
    {
        var level = new Level();
        var sound = level.ball.GetComponent<AudioSource>();
        level.ball.Put(0, 0.5f, 8);
        level.Frames(10, "right");
        Assert.Equal(0.5f, sound.volume, 3);
        level.Frames(20, "right");
        Assert.Equal(1, sound.volume);
        Assert.True(sound.isPlaying);
        level.ball.Put(0, 3, 8);
        level.Frames(1);
        Assert.False(sound.isPlaying);
        level.Frames(40);
        Assert.True(sound.isPlaying);
    }
}
