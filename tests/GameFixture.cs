using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once per run, as the scene does: GameLauncher's Awake loads the tables and
/// starts the platform, which subscribes the SDKs' static events. Before that, the store's
/// catalog gets two of GoogleSettings.json's SKUs and one that the shop does not sell, and an
/// order is bought and left unconsumed, as if the game had stopped before consuming it.
/// </summary>
public class GameFixture
{
	public GameFixture()
	{
		GoogleIAB.StandInAddProduct("crystal_60", "US$0.99", "USD");
		GoogleIAB.StandInAddProduct("crystal_300", "US$4.99", "USD");
		GoogleIAB.StandInAddProduct("not_sold", "US$9.99", "USD");
		GoogleIAB.StandInApprovePayment(true);
		GoogleIAB.purchaseProduct("crystal_980", "order-unfinished");
		GoogleIAB.StandInApprovePayment(false);

		new GameObject("GameLauncher").AddComponent<GameLauncher>();
	}
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}

/// <summary>
/// What a window would see: every WinMsg of one type, with its arguments.
/// </summary>
public sealed class WinMsgRecorder : System.IDisposable
{
	public readonly List<object[]> messages = new List<object[]>();

	private readonly WinMsgType type;

	public WinMsgRecorder(WinMsgType _type)
	{
		type = _type;
		WinMsg.AddListener(type, Record);
	}

	private void Record(params object[] _args)
	{
		messages.Add(_args);
	}

	public void Dispose()
	{
		WinMsg.RemoveListener(type, Record);
	}
}
