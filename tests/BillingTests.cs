/*
 * Drives Aries_PayManager purchases through GoogleIAB and checks three results: the
 * TDGAVirtualCurrency charge record, the 974 packets that reach GameServer.received, and the
 * Successes list. Payment approval is switched on inside a test and switched off again in Dispose.
 * A test that never approves therefore sees an unpaid purchase.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using CrystalNetClient;
using Prime31;
using Xunit;

[Collection("Game")]
public class BillingTests : IDisposable
{
	public void Dispose()
	{
		GoogleIAB.StandInApprovePayment(false);
	}

	/// <summary>
	/// Collects each NotifyBuyCrystal payload (protocol 974) sent for one order id. A count of one
	/// means the order was reported exactly once.
	/// </summary>
	private static List<c2g.C0974_NotifyBuyCrystal.data> Notified(string _orderId)
	{
		List<c2g.C0974_NotifyBuyCrystal.data> found = new List<c2g.C0974_NotifyBuyCrystal.data>();
		foreach (NetworkPacket packet in GameServer.received)
		{
			c2g.C0974_NotifyBuyCrystal.data data = packet.data as c2g.C0974_NotifyBuyCrystal.data;
			if (packet.protocol == 974 && data.orderID == _orderId)
			{
				found.Add(data);
			}
		}
		return found;
	}

	[Fact]
	public void ApprovedPurchaseIsConsumedNotifiedAndCounted()
	{
		GoogleIAB.StandInApprovePayment(true);
		Aries_PayManager.getInstance().Purchase("crystal_300", "order-paid");

		TDGAVirtualCurrency.ChargeRecord charge = TDGAVirtualCurrency.Charges["order-paid"];
		// The 4.99 USD comes from the price that GameFixture gave crystal_300 in the store
		// catalog.
		Assert.Equal(4.99, charge.CurrencyAmount);
		Assert.Equal("USD", charge.CurrencyType);
		Assert.Equal("google", charge.PaymentType);
		Assert.True(charge.Succeeded);

		c2g.C0974_NotifyBuyCrystal.data notify = Assert.Single(Notified("order-paid"));
		Dictionary<string, object> signed = notify.signedData.dictionaryFromJson();
		Assert.Equal("crystal_300", signed["productId"]);
		// The signature is the Base64 of the SHA-256 hash of the signed JSON's UTF-8 bytes.
		Assert.Equal(Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(notify.signedData))), notify.signature);

		// Consumed, so it can be bought again.
		Aries_PayManager.getInstance().Purchase("crystal_300", "order-paid-again");
		Assert.Single(Notified("order-paid-again"));
	}

	[Fact]
	public void UnpaidPurchaseSendsNothing()
	{
		// Without approval a charge is still recorded, but as failed, and nothing is sent to the
		// server.
		Aries_PayManager.getInstance().Purchase("crystal_300", "order-unpaid");

		Assert.False(TDGAVirtualCurrency.Charges["order-unpaid"].Succeeded);
		Assert.Empty(Notified("order-unpaid"));
		Assert.DoesNotContain("order-unpaid", TDGAVirtualCurrency.Successes);
	}

	[Fact]
	public void OwnedOrderWaitsForCheckUnfinishOrder()
	{
		// The store answers "already owned" (7); the inventory that this asks for holds the order
		// that the fixture left unconsumed, which waits until the game allows it.
		GoogleIAB.StandInApprovePayment(true);
		Aries_PayManager.getInstance().Purchase("crystal_980", "order-retry");
		Assert.Empty(Notified("order-unfinished"));

		// Only this call sends order-unfinished, and the crystal_980 purchase that set off the
		// lookup is never reported.
		Aries_PayManager.getInstance().CheckUnfinishOrder();
		Assert.Single(Notified("order-unfinished"));
		Assert.Contains("order-unfinished", TDGAVirtualCurrency.Successes);
		Assert.Empty(Notified("order-retry"));
	}
}
