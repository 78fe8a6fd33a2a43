/*
 * Checks what the analytics calls record: each test calls the shared
 * Aries_GameDataStatisticalAnalysis, then reads the newest TalkingDataGA.Events entry or the
 * TDGAMission and TDGAAccount tables.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class AnalyticsTests
{
	private readonly Aries_GameDataStatisticalAnalysis analysis = Aries_GameDataStatisticalAnalysis.getInstance();

	[Fact]
	public void UserEventsAreFiledUnderTheDeviceAccount()
	{
		// The nine arguments become nine event data entries. The user and player ids come back as
		// long, and the account is keyed by the device identifier with the user id 1001 as its
		// name.
		analysis.EnterCity(1001, 3, "S3", 2002, "Hero", 17, "Guild", 880, 2);

		TalkingDataGA.EventRecord record = TalkingDataGA.Events[TalkingDataGA.Events.Count - 1];
		Assert.Equal("进入主城", record.EventId);
		Assert.Equal(1001L, record.EventData["user_id"]);
		Assert.Equal(2002L, record.EventData["player_id"]);
		Assert.Equal("Hero", record.EventData["player_name"]);
		Assert.Equal(880, record.EventData["crystal"]);
		Assert.Equal(9, record.EventData.Count);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, record.Account.AccountId);
		Assert.Equal("1001", record.Account.AccountName);
		Assert.Equal("S3", record.Account.GameServer);
		Assert.Equal(17, record.Account.Level);

		// This call retargets the same device account, so its game server changes from S3 to S4.
		analysis.ConfirmLoginSever(1001, 2002, 4, "S4");
		record = TalkingDataGA.Events[TalkingDataGA.Events.Count - 1];
		Assert.Equal("确认选服登入", record.EventId);
		Assert.Equal(4, record.EventData["server_id"]);
		Assert.Equal("S4", record.Account.GameServer);
	}

	[Fact]
	public void TeachDungeonBeginsAndCompletesOneMission()
	{
		analysis.StartTechDungeon(1001, 3, "S3", 1, "teach-1");
		analysis.EndTechDungeon(1001, 3, "S3", 1, "teach-1");

		Assert.Single(TDGAMission.Begun.FindAll(m => m == "teach-1"));
		Assert.Single(TDGAMission.Completed.FindAll(m => m == "teach-1"));
	}

	[Fact]
	public void AccountTypeFollowsTheChannelAndEmptyLoginsAreDropped()
	{
		// Channel Facebook_TW maps to the Facebook account type, while vk maps to ANONYMOUS.
		analysis.EnterGameWindow_StartDownload("acc-fb", "Facebook_TW");
		Assert.Equal(AccountType.Facebook, TDGAAccount.Accounts["acc-fb"].AccountType);
		analysis.EnterGameWindow_FinishDownload("acc-vk", "vk");
		Assert.Equal(AccountType.ANONYMOUS, TDGAAccount.Accounts["acc-vk"].AccountType);

		int events = TalkingDataGA.Events.Count;
		// An empty account id or an empty channel makes LoginInfo record no event, so the count
		// taken before stays the same.
		analysis.LoginInfo("", "facebook", 1);
		analysis.LoginInfo("acc", "", 1);
		Assert.Equal(events, TalkingDataGA.Events.Count);
	}
}
