/*
 * Checks the shared GameMessage. It covers the language choice and how it is saved, system
 * messages sent as WinMsg ShowMessage to the wallpaper and system prompt windows, server universe
 * packets, Russian plural forms and numeric descriptions. Dispose puts the language back to zhCN
 * and turns ruPlural off, because both persist between tests.
 */
using System.Collections.Generic;
using CrystalNetClient;
using CSProtocol;
using Xunit;

[Collection("Game")]
public class GameMessageTests : System.IDisposable
{
	private readonly GameMessage message = PluginSingleton<GameMessage>.Instance;

	public void Dispose()
	{
		message.CurLanguage = Language.zhCN;
		VersionMgr.Instance.ruPlural = false;
	}

	/// <summary>
	/// Builds an S_SendUniverse payload and delivers it under S_SYSTEM / SCSYS_SEND_UNIVERSE as if
	/// from the server. The client's handling finishes within this call, so assertions can follow
	/// at once.
	/// </summary>
	private static void ServerSends(string _key, int _clientType, int _messageType, params string[] _messages)
	{
		c2g.S_SendUniverse.data data = new c2g.S_SendUniverse.data();
		data.key = _key;
		data.clientType = _clientType;
		data.messageType = _messageType;
		data.messages = new List<string>(_messages);
		GameServer.SendToClient(new NetworkPacket((int)S_Protocol.S_SYSTEM, (int)SCSystem.SCSYS_SEND_UNIVERSE, data));
	}

	[Fact]
	public void ChosenLanguageIsKeptThroughLocalSave()
	{
		message.CurLanguage = Language.enUS;
		Assert.Equal("enUS", LocalSave.GetString("Language"));
		// A new GameMessage reads the saved value back, so the choice survives a restart.
		Assert.Equal(Language.enUS, new GameMessage().CurLanguage);
		Assert.Equal("Zhao Yun", GameMessage.GetLang("card_name_101"));
	}

	[Fact]
	public void SystemMessagesTranslateAtArgumentsAndGoToEachWindow()
	{
		// The item@gold argument becomes the item's name before formatting, and an unknown id
		// yields an empty string.
		Assert.Equal("获得金币×5", GameMessage.GetSystemMessage("GetReward", "item@gold", 5));
		Assert.Equal("", GameMessage.GetSystemMessage("NoSuchId"));

		using (WinMsgRecorder recorder = new WinMsgRecorder(WinMsgType.ShowMessage))
		{
			GameMessage.universeMessageType = 0;
			// One ShowMessage goes to both windows, wallpaper first, and sets universeMessageType
			// to 1.
			GameMessage.ShowMessage("GetReward", "item@gold", 5);
			Assert.Equal(2, recorder.messages.Count);
			Assert.Equal(new object[] { "获得金币×5", MessageWindowType.Wallpaper }, recorder.messages[0]);
			Assert.Equal(new object[] { "获得金币×5", MessageWindowType.SystemPrompt }, recorder.messages[1]);
			Assert.Equal(1, GameMessage.universeMessageType);

			// An unknown id shows nothing. A null id shows its text as given, and only in the
			// system prompt, so the count rises from 2 to 3.
			GameMessage.ShowMessage("NoSuchId");
			GameMessage.ShowMessage(null, "plain text");
			Assert.Equal(3, recorder.messages.Count);
			Assert.Equal(new object[] { "plain text", MessageWindowType.SystemPrompt }, recorder.messages[2]);
		}
	}

	[Fact]
	public void ServerUniversePacketsShowOnTheWallpaper()
	{
		using (WinMsgRecorder recorder = new WinMsgRecorder(WinMsgType.ShowMessage))
		{
			// &nbsp; turns into a space, and the packet's messageType becomes universeMessageType.
			ServerSends("WEBGMANNOUNCEMENT", 0, 3, "Server&nbsp;news");
			Assert.Equal(new object[] { "Server news", MessageWindowType.Wallpaper }, Assert.Single(recorder.messages));
			Assert.Equal(3, GameMessage.universeMessageType);

			// This packet, for the GAMEASSISTANT client type and with a differently cased key,
			// shows nothing.
			ServerSends("webGmAnnouncement", (int)eChannelsClientType.GAMEASSISTANT, 4, "assistant only");
			Assert.Single(recorder.messages);

			ServerSends("ServerMaintain", 0, 5, "10");
			Assert.Equal(new object[] { "服务器将在10分钟后维护", MessageWindowType.Wallpaper }, recorder.messages[1]);
			Assert.Equal(5, GameMessage.universeMessageType);

			// After Clear the same maintenance packet shows nothing. The Init in finally restores
			// the handling for later tests.
			message.Clear();
			try
			{
				ServerSends("ServerMaintain", 0, 5, "10");
				Assert.Equal(2, recorder.messages.Count);
			}
			finally
			{
				message.Init();
			}
		}
	}

	[Fact]
	public void RussianPluralForms()
	{
		// 21 and 1 end in 1 and take the first form, and 3 takes the second. 112 and 25 take the
		// third, as does -1, whose remainder by 10 is -1.
		Assert.Equal(new[] { "1", "2", "5", "5", "1", "5" }, new[] {
			GameMessage.GetRuLang(21, "1", "2", "5"), GameMessage.GetRuLang(3, "1", "2", "5"), GameMessage.GetRuLang(112, "1", "2", "5"),
			GameMessage.GetRuLang(25, "1", "2", "5"), GameMessage.GetRuLang(1, "1", "2", "5"), GameMessage.GetRuLang(-1, "1", "2", "5") });

		message.CurLanguage = Language.ruRU;
		// Under ruRU the forms come from the key's table entry. 31 takes the first and 22 the
		// second, while 5, 12 and 111 take the third because 12 and 111 end in the teens.
		Assert.Equal(new[] { "кристалл", "кристалла", "кристаллов", "кристаллов", "кристаллов" }, new[] {
			GameMessage.GetRuLang(31, "Crystal"), GameMessage.GetRuLang(22, "Crystal"), GameMessage.GetRuLang(5, "Crystal"),
			GameMessage.GetRuLang(12, "Crystal"), GameMessage.GetRuLang(111, "Crystal") });
	}

	[Fact]
	public void DescriptionsWithNumbers()
	{
		Assert.Equal("购买3水晶", GameMessage.GetDesc("BuyCrystal", 3, PluralUnit.Crystal));
		// The key is trimmed, and an unknown key comes back as itself.
		Assert.Equal("购买3水晶", GameMessage.GetDesc(" BuyCrystal ", 3));
		Assert.Equal("NoSuchId", GameMessage.GetDesc("NoSuchId", 3));

		message.CurLanguage = Language.ruRU;
		VersionMgr.Instance.ruPlural = true;
		// With ruPlural on, the unit follows the number in its plural form. The last argument
		// wraps the number in a colour tag, and 11 takes the third form.
		Assert.Equal("Купить 3 кристалла", GameMessage.GetDesc("BuyCrystal", 3, PluralUnit.Crystal));
		Assert.Equal("Купить [ffde00]11[-] кристаллов", GameMessage.GetDesc("BuyCrystal", 11, PluralUnit.Crystal, true));
	}
}
