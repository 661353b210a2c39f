using System;
using UnityEngine;

/// <summary>
/// Plays the example level from standard input: each line is one frame of keys and mouse, or, with a
/// number in front, that many.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var level = new Level();
        int frame = 0;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 2);
            bool repeated = int.TryParse(parts[0], out int count);
            string input = repeated ? (parts.Length > 1 ? parts[1] : "") : line;
            for (int i = 0; i < (repeated ? count : 1); i++)
            {
                level.Frame(input);
                Vector3 position = level.Body.position, velocity = level.Body.GetComponent<Rigidbody>().velocity;
                Console.WriteLine(FormattableString.Invariant(
                    $"{++frame} position ({position.x:F2}, {position.y:F2}, {position.z:F2}) velocity ({velocity.x:F2}, {velocity.y:F2}, {velocity.z:F2})"));
            }
        }
    }
}
