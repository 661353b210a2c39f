/*
 * Checks respawn points, death blocks and the laser: taking a respawn point stores where the
 * player comes back, a death block sends the player there, and the laser's beam, kill log and
 * timed phases are tested; frames count as 0.02 s.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
    [Fact]
    public void ADeathBlockPutsThePlayerBackAtItsRespawnPoint()
    {
        var level = new Level();
        level.Frames(1);
        level.ball.Put(3.2f, 0.5f, 0);
        // Touching the respawn point at x 3.2 first sets (4, 0.5, 0) as the place the ball returns
        // to after the death block at x 11.
        level.Frames(1);
        level.ball.Put(11, 0.5f, 0);
        string log = Play.Log(() => level.Frames(1));
        Assert.Contains("stuff that happens when dieing", log);
        Play.Near(new Vector3(4, 0.5f, 0), level.ball.transform.position);
        Assert.True(level.deathBlock.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ARespawnPointIsTakenOnceThenHiddenAndDestroyedAfterItsSound()
    {
        var level = new Level();
        level.Frames(1);
        level.ball.Put(3.2f, 0.5f, 0);
        level.Frames(1);
        Play.Near(new Vector3(4, 0.5f, 0), level.ball.GetComponent<OnDeath>().RespawnPoint);
        Assert.True(level.respawnPoint.GetComponent<AudioSource>().isPlaying);
        Assert.False(level.respawnPoint.GetComponent<MeshRenderer>().enabled);
        Assert.False(level.respawnPoint.GetComponent<BoxCollider>().enabled);
        // A Unity object reference stays true until the object is destroyed; 51 more frames, just
        // over 1 s, must be enough for that.
        Assert.True(level.respawnPoint);
        level.Frames(51);
        Assert.False(level.respawnPoint);
    }

    [Fact]
    public void AnActiveLaserStopsAtThePlayerAndLogsIt()
    {
        var level = new Level();
        var beam = level.laser.GetComponent<LineRenderer>();
        level.Frames(1);
        Play.Near(new Vector3(8, 0.5f, 4), beam.GetPosition(1));
        level.ball.Put(8, 0.5f, 0);
        string log = Play.Log(() => level.Frames(1));
        Assert.Contains("Player is dead.", log);
        Play.Near(new Vector3(8, 0.5f, -3), beam.GetPosition(0));
        // With the ball centre at z 0, the beam must end at z -0.5, half a unit short on the
        // emitter's side.
        Play.Near(new Vector3(8, 0.5f, -0.5f), beam.GetPosition(1));
        level.Frames(105);
        Assert.False(level.laser.GetComponent<LaserScript>().laserIsActive);
        // Once inactive, the beam's end point must fall back onto its start.
        Play.Near(new Vector3(8, 0.5f, -3), beam.GetPosition(1));
    }

    [Fact]
    public void TheLaserTimerSwitchesOnAndOff()
    {
        var level = new Level();
        var laser = level.laser.GetComponent<LaserScript>();
        level.Frames(95);
        Assert.True(laser.laserIsActive);
        level.Frames(10);
        Assert.False(laser.laserIsActive);
        level.Frames(90);
        Assert.False(laser.laserIsActive);
        level.Frames(10);
        // The laser must switch off between 1.9 and 2.1 s and back on between 3.9 and 4.1 s.
        Assert.True(laser.laserIsActive);
    }

    [Fact]
    public void TheLaserTimerDelaysItsFirstSwitchByTheOffset()
    {
        var level = new Level();
        var laser = level.laser.GetComponent<LaserScript>();
        level.laser.GetComponent<PeriodicLaserEnabler>().timeOffset = 1;
        // An offset of 1 s must push the first switch off to between 2.9 and 3.1 s.
        level.Frames(145);
        Assert.True(laser.laserIsActive);
        level.Frames(10);
        Assert.False(laser.laserIsActive);
    }

    [Fact]
    public void TheLaserTimerCarriesLeftoverTimeIntoTheNextPhase()
    {
        var level = new Level();
        var laser = level.laser.GetComponent<LaserScript>();
        var timer = level.laser.GetComponent<PeriodicLaserEnabler>();
        timer.activatedDuration = timer.deactivatedDuration = 0.05f;
        int switches = 0;
        for (int frame = 0; frame < 100; frame++)
        {
            bool wasActive = laser.laserIsActive;
            level.Frames(1);
            switches += wasActive != laser.laserIsActive ? 1 : 0;
        }
        // Phases of 0.05 s are 2.5 frames, so 100 frames (2 s) hold 40 phases and 39 or 40
        // switches; dropping the leftover 0.01 s would stretch each phase to 3 frames and give
        // about 33.
        Assert.InRange(switches, 39, 40);
    }
}
