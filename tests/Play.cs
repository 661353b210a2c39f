/*
 * Extension helpers shared by the tests for running frames with fixed input, placing the ball,
 * moving objects, capturing console output and comparing vectors; Log swaps the process-wide
 * Console.Out, so tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Frames(this Level level, int frames, string input = "")
    {
        for (int i = 0; i < frames; i++)
        {
            level.Frame(input);
        }
    }

    public static Level WithBallAt(float x)
    {
        var level = new Level();
        level.ball.Put(x, 0.5f, 0);
        // Two frames after the move let the level react to the new position before the test goes
        // on.
        level.Frames(2);
        return level;
    }

    public static void Put(this GameObject obj, float x, float y, float z)
    {
        obj.transform.position = new Vector3(x, y, z);
    }

    public static string Log(Action action)
    {
        var original = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Console.Out is restored even if the action throws.
            Console.SetOut(original);
        }
        return log.ToString();
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        // Each component must match after rounding to two decimals.
        Assert.Equal(expected.x, actual.x, 2);
        Assert.Equal(expected.y, actual.y, 2);
        Assert.Equal(expected.z, actual.z, 2);
    }
}
