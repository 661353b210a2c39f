/*
 * Builds the example scene in code and drives it one frame at a time from text input. The
 * constructor clears the engine, creates each object with its components, and wires their fields
 * and events to each other. Frame turns an input line into held keys and mouse state and runs one
 * engine frame of 0.02 s. It then sends the capsule a Step message on every 20th frame its
 * animator reports walking.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The example level, built from the scripts as a scene joins them; runs its frames from keys and mouse.
/// </summary>
public class Level
{
    /// <summary>
    /// Layer indices, not masks: a mask is 1 &lt;&lt; layer, so GroundLayer gives 256,
    /// GrappableLayer 512 and PlayerLayer 1024.
    /// </summary>
    public const int IgnoreRaycastLayer = 2, GroundLayer = 8, GrappableLayer = 9, PlayerLayer = 10;

    public readonly GameObject ball, capsule, respawnPoint, deathBlock, grapplePickup, grappableBox, grappableBody,
        laser, platform, rotator, wheel, text, zone, bodyPickup;
    public readonly Transform ropeRest, ropeEnd;
    public readonly LineRenderer rope;
    public readonly AudioSource jumpSound;
    public readonly CinemachineVirtualCamera followCamera;
    int walkingFrames;

    public Level()
    {
        // New objects add themselves to the engine's shared static list, so the clear must come
        // first or a second Level would run beside the objects of the first.
        Engine.Clear();
        // At 70 wide around x 15, the ground spans x -20 to 50, with its top face at y 0, which
        // the ball's and capsule's boxes rest on.
        Box(Make("Ground", new Vector3(15, -0.5f, 0), GroundLayer), new Vector3(70, 1, 20));
        Box(Make("Wall", new Vector3(-12, 2, 0)), new Vector3(1, 4, 10));

        ball = Make("Ball", new Vector3(0, 0.5f, 0), PlayerLayer, "Player");
        // While inactive, the ball wakes no behaviour as its components are added and configured;
        // SetActive(true) below wakes them all once their fields are set.
        ball.SetActive(false);
        ball.AddComponent<Rigidbody>();
        Box(ball, new Vector3(1, 1, 1));
        Feet(ball, 0.5f);
        ball.AddComponent<SphereMovement>().forceAmount = 20;
        ball.AddComponent<AudioSource>().Play();
        ball.AddComponent<RollingSoundController>().maximumVolumeVelocity = 8;
        var jump = ball.AddComponent<Jump>();
        jump.onJumping = new UnityEvent();
        jumpSound = ball.AddComponent<AudioSource>();
        jump.onJumping.AddListener(jumpSound.Play);
        ball.AddComponent<OnDeath>();
        // RopeRest is a child of the ball and RopeEnd a child of RopeRest, so the rope's end
        // travels with the ball.
        ropeRest = Make("RopeRest", ball.transform.position).transform;
        ropeRest.parent = ball.transform;
        ropeEnd = Make("RopeEnd", ball.transform.position).transform;
        ropeEnd.parent = ropeRest;
        // Kinematic, so physics never integrates RopeEnd and it moves only through its parents or
        // scripts; the ball's SpringJoint connects to this body.
        ropeEnd.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        ropeEnd.gameObject.AddComponent<FixedJoint>();
        ball.AddComponent<SpringJoint>().connectedBody = ropeEnd.GetComponent<Rigidbody>();
        var grappling = ball.AddComponent<GrapplingScript>();
        grappling.enabled = false;
        grappling.grappable = 1 << GrappableLayer;
        grappling.defaultLayer = 1;
        grappling.grappleEnd = ropeEnd;
        grappling.defaultGrappleParent = ropeRest;
        var line = Make("Rope", ball.transform.position);
        rope = line.AddComponent<LineRenderer>();
        var drawer = line.AddComponent<UpdateLineRendererToDrawLineBetweenObjects>();
        drawer.start = ball.transform;
        drawer.end = ropeEnd;
        ball.SetActive(true);

        respawnPoint = Pickup("RespawnPoint", new Vector3(4, 0.5f, 0));
        respawnPoint.AddComponent<RespawnPoint>();
        deathBlock = Pickup("DeathBlock", new Vector3(12, 0.5f, 0));
        deathBlock.AddComponent<DeathBlock>();
        grapplePickup = Pickup("GrapplePickup", new Vector3(-4, 0.5f, 0));
        grapplePickup.AddComponent<PickUpGrapple>();
        // With no Rigidbody this box stays fixed at y 6, while GrappableBody below, which has one,
        // falls under gravity onto the ground.
        grappableBox = Make("GrappableBox", new Vector3(-8, 6, 0), GrappableLayer);
        Box(grappableBox, new Vector3(1, 1, 1));
        grappableBody = Make("GrappableBody", new Vector3(-8, 0.5f, 4), GrappableLayer);
        grappableBody.AddComponent<Rigidbody>();
        Box(grappableBody, new Vector3(1, 1, 1));

        laser = Make("Laser", new Vector3(8, 0.5f, -3));
        laser.AddComponent<LineRenderer>();
        var beam = laser.AddComponent<LaserScript>();
        // Mask 1025 is the default layer 0 plus the player layer; the ground, grappable and
        // ignore-raycast layers are left out.
        beam.laserBlockingObjects = 1 | 1 << PlayerLayer;
        beam.StartPoint = laser.transform;
        beam.EndPoint = Make("LaserEnd", new Vector3(8, 0.5f, 4)).transform;
        var timer = laser.AddComponent<PeriodicLaserEnabler>();
        timer.activatedDuration = 2;
        timer.deactivatedDuration = 2;

        platform = Make("Platform", new Vector3(18, 0.5f, 0), GroundLayer);
        Box(platform, new Vector3(3, 0.4f, 3));
        var mover = platform.AddComponent<PeriodicMover>();
        // Between x 18 and 24, a 2 s transition is 100 frames of 0.02 s and a 1 s wait is 50.
        mover.EndTransform = Make("PlatformEnd", new Vector3(24, 0.5f, 0)).transform;
        mover.transitionTime = 2;
        mover.waitingTime = 1;
        platform.AddComponent<StandingOnPlatform>();

        rotator = Make("Rotator", new Vector3(0, 4, 6));
        rotator.AddComponent<ConstantRotation>().YrotationSpeed = 90;
        wheel = Make("Wheel", new Vector3(-8, 1, -6));
        // With no collider, the wheel is moved by its velocity alone and pushed out of nothing;
        // without gravity it stays put until that velocity changes.
        wheel.AddComponent<Rigidbody>().useGravity = false;
        var wheelController = wheel.AddComponent<ExampleWheelController>();
        wheelController.acceleration = 10;
        wheelController.motionVectorRenderer = wheel.AddComponent<MeshRenderer>();

        text = Make("Text", new Vector3(0, 0, 0));
        text.AddComponent<Text>();
        var fader = text.AddComponent<UITextFader>();
        fader.fadingDuration = 1;
        fader.fadedColor = new Color(1, 1, 1, 0);
        fader.shownColor = new Color(1, 1, 1, 1);
        zone = Make("TriggerZone", new Vector3(0, 0.5f, -5), IgnoreRaycastLayer);
        Box(zone, new Vector3(3, 1, 1)).isTrigger = true;
        var trigger = zone.AddComponent<TriggerZone>();
        trigger.triggeringObjects = 1 << PlayerLayer;
        trigger.objectEnteredTrigger = new UnityEvent();
        trigger.objectEnteredTrigger.AddListener(fader.FadeInText);

        var camera = Make("Main Camera", new Vector3(0, 0, -20), tag: "MainCamera");
        camera.AddComponent<Camera>();
        followCamera = camera.AddComponent<CinemachineVirtualCamera>();
        followCamera.Follow = ball.transform;

        // The capsule is created and left inactive, so it takes no part in physics or frame
        // updates until something activates it; at 2 tall and centred at y 1, it stands on the
        // ground.
        capsule = Make("Capsule", new Vector3(30, 1, 0), PlayerLayer, "Player");
        capsule.SetActive(false);
        capsule.AddComponent<Rigidbody>();
        Box(capsule, new Vector3(1, 2, 1));
        var capsuleFeet = Feet(capsule, 1);
        capsule.AddComponent<HorizontalMovement>();
        capsule.AddComponent<OnDeath>();
        capsule.AddComponent<Animator>().SetBool("HeadCamera", true);
        capsule.AddComponent<BodyAnimatorPropertiesSetter>().groundCheck = capsuleFeet;
        capsule.AddComponent<AudioSource>();
        capsule.AddComponent<StepSoundManager>().stepSounds = new[] { new AudioClip { length = 0.3f }, new AudioClip { length = 0.3f } };
        bodyPickup = Pickup("BodyPickup", new Vector3(30, 0.5f, 0));
        var pickUpBody = bodyPickup.AddComponent<PickUpBody>();
        pickUpBody.CapsulePlayerPrefab = capsule;
        pickUpBody.animator = capsule.GetComponent<Animator>();
        pickUpBody.cinemachine = followCamera;
    }

    /// <summary>
    /// The player body the camera follows: the ball, then the capsule once it is picked up.
    /// </summary>
    public Transform Body => followCamera.Follow;

    /// <summary>
    /// Runs one frame of 0.02 s with the keys named in input held (left, right, up, down, space) and,
    /// for "mouse X Y", the left button held at that screen point.
    /// </summary>
    public void Frame(string input)
    {
        var words = input.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int mouse = words.IndexOf("mouse");
        Input.mouseButton = mouse >= 0;
        // For "right mouse 100 50" the mouse goes to (100, 50, 0) and words shrinks to ["right"].
        // Only the first "mouse" counts. Fewer than two tokens after it throw
        // ArgumentOutOfRangeException, and a non-number throws FormatException.
        if (Input.mouseButton)
        {
            Input.mousePosition = new Vector3(float.Parse(words[mouse + 1], CultureInfo.InvariantCulture),
                float.Parse(words[mouse + 2], CultureInfo.InvariantCulture), 0);
            words.RemoveRange(mouse, 3);
        }
        // The set is replaced, not merged, so a key missing from this line counts as released, and
        // as newly pressed when it comes back.
        Input.keys = new HashSet<string>(words);
        Engine.RunFrame(0.02f);
        // walkingFrames only grows while IsWalking is true, since the ++ sits after the &&; every
        // 20th walking frame, 0.4 s at 0.02 s each, sends one Step.
        if (capsule.GetComponent<Animator>().GetBool("IsWalking") && ++walkingFrames % 20 == 0)
        {
            capsule.SendMessage("Step", new AnimationEvent { animatorClipInfo = new AnimatorClipInfo { weight = 1 } });
        }
    }

    static GameObject Make(string name, Vector3 position, int layer = 0, string tag = "Untagged")
    {
        var made = new GameObject(name) { layer = layer, tag = tag };
        made.transform.position = position;
        return made;
    }

    static BoxCollider Box(GameObject owner, Vector3 size)
    {
        var box = owner.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }

    static GroundCheck Feet(GameObject body, float height)
    {
        var feet = body.AddComponent<GroundCheck>();
        feet.layer = 1 << GroundLayer;
        feet.sphereRadius = 0.1f;
        feet.offset = new Vector3(0, -height, 0);
        return feet;
    }

    static GameObject Pickup(string name, Vector3 position)
    {
        // IgnoreRaycastLayer is outside both the grapple mask 512 and the laser mask 1025.
        var pickup = Make(name, position, IgnoreRaycastLayer);
        Box(pickup, new Vector3(1, 1, 1)).isTrigger = true;
        pickup.AddComponent<MeshRenderer>();
        pickup.AddComponent<AudioSource>().clip = new AudioClip { length = 1 };
        return pickup;
    }
}
