/*
 * Base class for the screen tests: each instance gets its own prefs path and a captured console.
 * Static helpers drive the host, check what is shown, and compare directions and positions.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Num = System.Numerics;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the host's scenes on a fresh device: empty prefs, the game's output captured.
public abstract class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		// GetTempFileName creates an empty file. Deleting it leaves a path that names no existing
		// file when the prefs are opened.
		File.Delete(prefs);
		PlayerPrefs.Open(prefs);
		// Game output goes to log so tests can search what was printed.
		Console.SetOut(log);
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	protected static void Do(params string[] moves)
	{
		foreach (string move in moves)
			Host.Do(move);
	}

	protected static GameObject Find(string name)
	{
		return Host.Find(name);
	}

	protected static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static Vector3 Forward(string name)
	{
		return Find(name).transform.TransformDirection(Vector3.forward);
	}

	protected static float Angle(Vector3 a, Vector3 b)
	{
		// Both vectors are taken as unit length. Clamping keeps a rounded dot just above 1 from
		// making Acos return NaN; a dot of 0 gives 90 degrees.
		return MathF.Acos(Math.Clamp(Num.Vector3.Dot(a, b), -1, 1)) * 180 / MathF.PI;
	}

	protected static bool Aims(string from, string at)
	{
		// True when the forward direction of from is within one degree of the direction to at.
		return Angle(Forward(from), (Find(at).transform.position - Find(from).transform.position).normalized) < 1;
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		// Passes within a distance of 0.01.
		Assert.True(Num.Vector3.Distance(expected, actual) < 0.01f, "expected " + (Num.Vector3)expected + ", was " + (Num.Vector3)actual);
	}
}
