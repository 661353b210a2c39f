/*
 * Checks that the grapple pickup enables grappling, that a mouse press on a grappable box or body
 * attaches the rope end and limits the spring joint, that letting go or a blocking object returns
 * the rope end to rest, and that the rope line tracks both ends.
 */
using UnityEngine;
using Xunit;

public class GrappleTests
{
    [Fact]
    public void TheGrapplePickupSwitchesGrapplingOnThenHidesAndGoes()
    {
        var level = new Level();
        level.Frames(1);
        Assert.False(level.ball.GetComponent<GrapplingScript>().enabled);
        level.ball.Put(-3.2f, 0.5f, 0);
        level.Frames(1);
        Assert.True(level.ball.GetComponent<GrapplingScript>().enabled);
        Assert.False(level.grapplePickup.GetComponent<MeshRenderer>().enabled);
        Assert.False(level.grapplePickup.GetComponent<BoxCollider>().enabled);
        level.Frames(51);
        Assert.False(level.grapplePickup);
    }

    [Fact]
    public void ClickingAGrappableObjectGrapplesItAndMouseUpLetsGo()
    {
        var level = Play.WithBallAt(-4);
        level.Frame("mouse -8 6");
        Play.Near(new Vector3(-8, 6, -0.5f), level.ropeEnd.position);
        Assert.Same(level.grappableBox.transform, level.ropeEnd.parent);
        // The length limit is the distance from ball to hit point: sqrt(4² + 5.5² + 0.5²) =
        // sqrt(46.5) ≈ 6.819.
        Assert.Equal(Vector3.Distance(new Vector3(-4, 0.5f, 0), new Vector3(-8, 6, -0.5f)), level.ball.GetComponent<SpringJoint>().maxDistance, 3);
        Assert.True(level.ropeEnd.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(level.ropeEnd.GetComponent<FixedJoint>().connectedBody);
        // Yaw 270 is the -x heading, so the ball must face the target at x -8.
        Assert.Equal(270, level.ball.transform.rotation.eulerAngles.y, 1);
        level.Frames(1);
        Assert.Same(level.ropeRest, level.ropeEnd.parent);
        Play.Near(level.ropeRest.position, level.ropeEnd.position);
    }

    [Fact]
    public void GrapplingABodyJoinsItAndTheRopeEndFollowsIt()
    {
        var level = Play.WithBallAt(-4);
        level.Frame("mouse -8 0.5");
        // A body target, unlike the box, leaves the rope end non-kinematic and joined to the
        // body's Rigidbody.
        Assert.False(level.ropeEnd.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(level.grappableBody.GetComponent<Rigidbody>(), level.ropeEnd.GetComponent<FixedJoint>().connectedBody);
        level.grappableBody.Put(-8, 0.5f, 6);
        level.Frame("mouse -8 0.5");
        // Moving the body to z 6 must keep the rope end's 0.5 offset, landing it at z 5.5.
        Play.Near(new Vector3(-8, 0.5f, 5.5f), level.ropeEnd.position);
    }

    [Fact]
    public void ADefaultLayerObjectAcrossTheLineLetsGoButNotOneBehindTheTarget()
    {
        var level = Play.WithBallAt(-4);
        level.ball.Put(-4, 0.5f, 3.5f);
        level.Frame("mouse -8 0.5");
        Assert.Same(level.grappableBody.transform, level.ropeEnd.parent);
        level.Frame("");
        level.Frame("mouse -8 6");
        // An empty frame releases the body grapple before the box is clicked; after the ball moves
        // to x -16 with the press held, the box grapple must end and the rope end return to rest,
        // kinematic.
        level.ball.Put(-16, 0.5f, 0);
        level.Frame("mouse -8 6");
        Assert.Same(level.ropeRest, level.ropeEnd.parent);
        Assert.True(level.ropeEnd.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void AClickOnNothingGrappableDoesNotGrapple()
    {
        var level = Play.WithBallAt(-4);
        level.Frame("mouse 0 10");
        Assert.Same(level.ropeRest, level.ropeEnd.parent);
        // maxDistance must stay 0, as no grapple set it.
        Assert.Equal(0, level.ball.GetComponent<SpringJoint>().maxDistance);
    }

    [Fact]
    public void TheRopeLineFollowsTheBallAndTheRopeEnd()
    {
        var level = Play.WithBallAt(-4);
        level.Frames(3, "mouse -8 6 right");
        Play.Near(level.ball.transform.position, level.rope.GetPosition(0));
        Play.Near(new Vector3(-8, 6, -0.5f), level.rope.GetPosition(1));
    }
}
