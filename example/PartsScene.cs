using UnityEngine;

/// <summary>
/// The parts scene: what the innings does not use.
/// </summary>
public static class PartsScene
{
	public static void Build(int seed)
	{
		Scene.Begin(seed);
		Engine.EndLoad();
	}
}
