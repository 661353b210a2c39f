/*
 * Checks that touching the body pickup hands control from the ball to the capsule, and how the
 * capsule walks, turns, animates and plays step sounds.
 */
using UnityEngine;
using Xunit;

public class BodyTests
{
    [Fact]
    public void TheBodyPickupSwapsTheBallForTheCapsule()
    {
        var level = new Level();
        level.Frames(1);
        level.ball.Put(29, 0.5f, 0);
        level.ball.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 0);
        // One frame at x 29 moving along x must take the pickup; the capsule must then carry on
        // from the ball's position and velocity.
        level.Frames(1);
        Play.Near(level.ball.transform.position, level.capsule.transform.position);
        Play.Near(new Vector3(3, 0, 0), level.capsule.GetComponent<Rigidbody>().velocity);
        Assert.Same(level.capsule.transform, level.followCamera.Follow);
        Assert.False(level.capsule.GetComponent<Animator>().GetBool("HeadCamera"));
        Assert.False(level.bodyPickup.GetComponent<MeshRenderer>().enabled);
        Assert.True(level.bodyPickup.GetComponent<AudioSource>().isPlaying);
        var ballPosition = level.ball.transform.position;
        // 51 frames (just over 1 s) with left held must leave the ball where it was and see the
        // pickup destroyed, which turns its object reference false.
        level.Frames(51, "left");
        Play.Near(ballPosition, level.ball.transform.position);
        Assert.False(level.bodyPickup);
    }

    [Fact]
    public void ArrowKeysWalkTheCapsuleAndTurnItThatWay()
    {
        var level = Play.WithBallAt(30);
        level.Frames(20, "right");
        Assert.InRange(level.capsule.GetComponent<Rigidbody>().velocity.x, 8f, 9f);
        // Yaw 90 is the +x heading; the lower bound of 30 allows for a turn still under way after
        // 20 frames.
        Assert.InRange(level.capsule.transform.rotation.eulerAngles.y, 30f, 90f);
    }

    [Fact]
    public void TheCapsuleWalksOnlyOnTheGroundWithAKeyHeld()
    {
        var level = Play.WithBallAt(30);
        var animator = level.capsule.GetComponent<Animator>();
        level.Frame("up");
        Assert.True(animator.GetBool("IsWalking"));
        level.Frames(1);
        Assert.False(animator.GetBool("IsWalking"));
        level.capsule.Put(30, 5, 0);
        level.Frame("up");
        Assert.False(animator.GetBool("IsWalking"));
    }

    [Fact]
    public void HeavyStepEventsPlayAStepSoundAndLightOnesNothing()
    {
        var level = Play.WithBallAt(30);
        var sound = level.capsule.GetComponent<AudioSource>();
        // An event whose clip weight is 0.9 must leave the clip null, which the test name counts
        // as a light step.
        level.capsule.SendMessage("Step", new AnimationEvent { animatorClipInfo = new AnimatorClipInfo { weight = 0.9f } });
        Assert.Null(sound.clip);
        level.Frames(20, "right");
        Assert.Contains(sound.clip, level.capsule.GetComponent<StepSoundManager>().stepSounds);
    }
}
