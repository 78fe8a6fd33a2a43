using UnityEngine;

// Plays the engine's part and no more: the scene's one object with GameLauncher on it, then a few
// frames of the stand-in player loop.
public static class Program
{
	public static void Main()
	{
		new GameObject("GameLauncher").AddComponent<GameLauncher>();
		for (int i = 0; i < 3; i++)
		{
			StandInPlayer.RunFrame(1f / 30f);
		}
	}
}
