/*
 * Checks the moving platform and riding on it, the constant rotator, the wheel's _MotionAmount
 * shader value, the trigger zone's layer filter and error log, and the text fader; timings count
 * 0.02 s per frame.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void APlatformMovesToItsEndWaitsAndComesBack()
    {
        var level = new Level();
        level.Frames(50);
        Assert.Equal(21, level.platform.transform.position.x, 1);
        level.Frames(90);
        Assert.Equal(24, level.platform.transform.position.x, 2);
        level.Frames(120);
        // The platform must be at x 21 after 1 s, at its end x 24 after 2.8 s and back at x 18
        // after 5.2 s.
        Assert.Equal(18, level.platform.transform.position.x, 2);
    }

    [Fact]
    public void APlayerOnAPlatformRidesAlongUntilItLeaves()
    {
        var level = new Level();
        level.Frames(1);
        level.ball.Put(18, 1.2f, 0);
        level.Frames(1);
        // Landing on the platform must make it the ball's parent; the x offset must stay the same
        // while it moves, and a jump must clear the parent within three frames.
        Assert.Same(level.platform.transform, level.ball.transform.parent);
        float offset = level.ball.transform.position.x - level.platform.transform.position.x;
        level.Frames(49);
        Assert.True(level.platform.transform.position.x > 20);
        Assert.Equal(offset, level.ball.transform.position.x - level.platform.transform.position.x, 3);
        level.Frame("space");
        level.Frames(2);
        Assert.Null(level.ball.transform.parent);
    }

    [Fact]
    public void ConstantRotationTurnsAtItsSpeed()
    {
        var level = new Level();
        level.Frames(50);
        // 50 frames (1 s) to a yaw of 90 means 90 degrees per second.
        Assert.Equal(90, level.rotator.transform.rotation.eulerAngles.y, 0);
    }

    [Fact]
    public void UpAndDownSpinTheWheelAndSetItsMotionAmount()
    {
        var level = new Level();
        var material = level.wheel.GetComponent<MeshRenderer>().material;
        int motionAmount = Shader.PropertyToID("_MotionAmount");
        level.Frames(5, "up");
        Assert.Equal(0.01f, material.GetFloat(motionAmount), 4);
        level.Frames(200, "up");
        // The value must reach 0.01 after 5 frames with up held and stop at exactly 0.25 after 200
        // more.
        Assert.Equal(0.25f, material.GetFloat(motionAmount));
        level.Frames(300, "down");
        Assert.Equal(-0.19f, material.GetFloat(motionAmount), 3);
    }

    [Fact]
    public void OnlyTheTriggeringLayersSetTheZoneOff()
    {
        var level = new Level();
        level.Frames(1);
        level.grappableBody.Put(0, 0.5f, -5);
        // The grappable body at z -5 must leave the text hidden (alpha 0), while the ball at z -4
        // shows it.
        level.Frames(60);
        Assert.Equal(0, level.text.GetComponent<UnityEngine.UI.Text>().color.a);
        level.ball.Put(0, 0.5f, -4);
        level.Frames(60);
        Assert.Equal(1, level.text.GetComponent<UnityEngine.UI.Text>().color.a);
    }

    [Fact]
    public void AZoneWithoutATriggerColliderLogsAnError()
    {
        var level = new Level();
        level.zone.GetComponent<BoxCollider>().isTrigger = false;
        Assert.Contains("Collider is no trigger.", Play.Log(() => level.Frames(1)));
    }

    [Fact]
    public void TheTextFaderBlendsInAndOut()
    {
        var level = new Level();
        var text = level.text.GetComponent<UnityEngine.UI.Text>();
        var fader = level.text.GetComponent<UITextFader>();
        level.Frames(1);
        Assert.Equal(fader.fadedColor, text.color);
        fader.FadeInText();
        level.Frames(25);
        // Alpha 0.5 after 25 frames (0.5 s) and the full shown colour after 55 mean a fade of
        // about one second, each way.
        Assert.Equal(0.5f, text.color.a, 3);
        level.Frames(30);
        Assert.Equal(fader.shownColor, text.color);
        fader.FadeOutText();
        level.Frames(25);
        Assert.Equal(0.5f, text.color.a, 3);
        level.Frames(30);
        Assert.Equal(fader.fadedColor, text.color);
    }
}
