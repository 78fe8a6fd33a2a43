/*
 * Manages localized text and on-screen notices. The constructor restores the saved Language from
 * LocalSave, defaulting to zhCN, and CurLanguage writes any change back. Init registers
 * On_RecvServerMsg for server universe broadcasts and Clear removes it, so the two calls are meant
 * to be paired. The static helpers look an id up in RefLanguage, fill format arguments with
 * string.Format, and send the text through WinMsg to each window type configured for that id. The
 * class also picks Russian plural forms from a count.
 */
using CSProtocol;
using UnityEngine;

public class GameMessage : PluginSingleton<GameMessage> {
    /// <summary>
    /// Holds the type of the latest server broadcast, or 1 after ShowMessage. It is static and
    /// shared by every caller.
    /// </summary>
    public static int universeMessageType;

    private Language curLanguage = Language.zhCN;

    public GameMessage() {
        // On first run, zhCN is stored so that Enum.Parse below has a value. A stored string that
        // is not a Language name makes Enum.Parse throw.
        if (LocalSave.GetString("Language").Equals(string.Empty)) {
            LocalSave.SetString("Language", Language.zhCN.ToString());
        }
        curLanguage = (Language)System.Enum.Parse(typeof(Language), LocalSave.GetString("Language"));
    }

    public void Init() {
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler((int)S_Protocol.S_SYSTEM, (int)SCSystem.SCSYS_SEND_UNIVERSE, On_RecvServerMsg, true);
    }
    public void Clear() {
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler((int)S_Protocol.S_SYSTEM, (int)SCSystem.SCSYS_SEND_UNIVERSE, On_RecvServerMsg);
    }
    private void On_RecvServerMsg(CrystalNetClient.NetworkPacket _msg) {
        c2g.S_SendUniverse.data universeData = _msg.GetPacketData<c2g.S_SendUniverse.data>();
        // Packets without a key or a message list are ignored.
        if ((null == universeData.key) || (null == universeData.messages)) {
            return;
        }
        // The key is compared case-insensitively. For GM announcements only the first message is
        // shown, as wallpaper, with "&nbsp;" turned into spaces. Packets aimed at GAMEASSISTANT
        // clients are skipped.
        if (string.Compare("webGmAnnouncement", universeData.key, true) == 0) {
            if (universeData.clientType == (int)eChannelsClientType.GAMEASSISTANT) {
                return;
            }
            universeMessageType = universeData.messageType;
            string msg = universeData.messages[0].Replace("&nbsp;", " ");
            ShowSystemNotice(msg, MessageWindowType.Wallpaper);
        }
        else {
            universeMessageType = universeData.messageType;
            // Any other key is treated as a language id, and the server messages become its format
            // arguments.
            WallpaperInfo(universeData.key, universeData.messages.ToArray());
        }
    }
    public Language CurLanguage {
        get {
            return curLanguage;
        }
        set {
            // Setting the same language does nothing. Any other value is saved, so the next
            // constructor restores it.
            if (value == curLanguage) {
                Debug.Log("Language version is the same:"+curLanguage.ToString());
                return;
            }
            Debug.Log("Language changed from\""+curLanguage.ToString()+ "\"to\""+ value.ToString()+"\"");
            curLanguage = value;
            LocalSave.SetString("Language", value.ToString());
        }
    }

    //查表通过id返回对应文本
    public static string GetLang(string _id) {
        return RefLanguage.GetLang(_id);
    }

    //查表通过id返回对应文本(带参数)
    public static string GetLang(string _id, params object[] _obj) {
        return RefLanguage.GetLang(_id, _obj);
    }

    public static string GetSystemMessage(string _id, params object[] _obj) {
        // A null id means the first argument is raw text, shown directly as a SystemPrompt. The
        // empty return stops ShowMessage from showing it a second time.
        if (_id == null) {
            ShowSystemNotice(_obj[0].ToString(), MessageWindowType.SystemPrompt);
            return string.Empty;
        }

        RefLanguage lang;
        if (string.IsNullOrEmpty(_id) || !RefLanguage.language.TryGetValue(_id, out lang)) {
            Debug.LogError("ShowMessage can not find id : " + _id);
            return string.Empty;
        }

        string msg = RefLanguage.GetLanguage(lang);
        if (string.IsNullOrEmpty(msg)) {
            return string.Empty;
        }

        if (_obj != null && _obj.Length > 0) {
            for (int i = 0; i < _obj.Length; ++i) {
                // Arguments containing "@" are treated as language ids and replaced with their
                // translation. This rewrites the caller's params array in place.
                if (_obj[i].ToString().Contains("@")) {
                    _obj[i] = GetLang(_obj[i].ToString());
                }
            }
            // If formatting fails, for example a template that uses {2} with only two arguments,
            // msg stays as the unformatted template.
            try {
                msg = string.Format(msg, _obj);
            } catch {
            }
        }

        return msg;
    }

    public static void WallpaperInfo(string _id, params object[] _obj) {
        if (_id == null) {
            ShowSystemNotice(_obj[0].ToString(), MessageWindowType.Wallpaper);
            return;
        }

        RefLanguage lang;
        if (string.IsNullOrEmpty(_id) || !RefLanguage.language.TryGetValue(_id, out lang)) {
            Debug.LogError("ShowMessage can not find id : " + _id);
            return;
        }

        string msg = RefLanguage.GetLanguage(lang);
        if (string.IsNullOrEmpty(msg)) {
            return;
        }
        if (_obj != null && _obj.Length > 0) {
            for (int i = 0; i < _obj.Length; ++i) {
                // Unlike GetSystemMessage, every argument here is translated, not only those
                // containing "@".
                _obj[i] = GetLang(_obj[i].ToString());
            }
            try {
                msg = string.Format(msg, _obj);
            } catch {
            }
        }
        if (string.IsNullOrEmpty(msg)) {
            return;
        }
        var windows = lang.Windows;
        // The same text is sent once for each window type listed for the id.
        foreach (var window in windows) {
            ShowSystemNotice(msg, window);
        }
    }

    public static void ShowMessage(string _id, params object[] _obj) {
        // The id is looked up twice: here for the text, and again below for the window list. A
        // null id is handled inside GetSystemMessage and ends at the empty check.
        string msg = GetSystemMessage(_id, _obj);

        if (string.IsNullOrEmpty(msg)) {
            return;
        }

        RefLanguage lang;
        if (string.IsNullOrEmpty(_id) || !RefLanguage.language.TryGetValue(_id, out lang)) {
            Debug.LogError("ShowMessage can not find id : " + _id);
            return;
        }
        universeMessageType = 1;
        var windows = lang.Windows;
        foreach (var window in windows) {
            ShowSystemNotice(msg, window);
        }
    }

    public static void ShowSystemNotice(string msg, MessageWindowType messageType) {
        WinMsg.SendMsg(WinMsgType.ShowMessage, msg, messageType);
    }

    public static void ShowSystemNoticeEx(string msg, MessageWindowType messageType) {
        // msg is treated as a language id, not as display text.
        ShowSystemNotice(GetLang(msg), messageType);
    }

    #region 俄语复数形式 （转换数字所属的复数形式。返回对应的复数语言表）
    /// <summary>
    /// Only the last two digits count. Values 11 to 19 take form3, a last digit of 2 to 4 takes
    /// form2, a last digit of 1 takes form1, and everything else takes form3. For example, 21 gives
    /// form1, 112 gives form3 and 34 gives form2.
    /// </summary>
    public static string GetRuLang(int n, string form1, string form2, string form3) {
        n = n % 100;
        int n1 = n % 10;
        if (n > 10 && n < 20) {
            return form3;
        }
        if (n1 > 1 && n1 < 5) {
            return form2;
        }
        if (n1 == 1) {
            return form1;
        }
        return form3;
    }

    /// <summary>
    /// This applies the same rule but builds a key suffix and looks it up. For example, form "Day"
    /// with n = 3 looks up "Day_Ru2", and n = 13 looks up "Day_Ru5".
    /// </summary>
    public static string GetRuLang(int n, string form) {
        n = n % 100;
        int n1 = n % 10;

        string backForm = form + "_Ru5";
        if (n > 10 && n < 20) {
            backForm = form + "_Ru5";
        }
        else if (n1 > 1 && n1 < 5) {
            backForm = form + "_Ru2";
        }
        else if (n1 == 1) {
            backForm = form + "_Ru1";
        }
        return GetLang(backForm);
    }
    #endregion

    #region 输出带描述的文本接口  kindnessWeargift_1=广谊{0}\n赠送此物品时 相应情谊度会获得 {1}
    /// <summary>
    /// When the trimmed key is missing, the key itself is returned. For Russian, the single
    /// argument is the number followed by the plural word, so num 5 becomes "5 " plus the text of
    /// plural + "_Ru5". With isColor, the number is wrapped in a "[ffde00]…[-] " tag. Other
    /// languages pass num directly.
    /// </summary>
    public static string GetDesc(string key, int num,PluralUnit plural = PluralUnit.None,bool isColor = false) {
        RefLanguage lang;
        if (string.IsNullOrEmpty(key) || !RefLanguage.language.TryGetValue(key.Trim(), out lang)) {
            Debug.LogError("GetLang can not find id : " + key);
            return key;
        }
        // The lookup above trims its own copy, so the key is trimmed here as well before it is
        // passed to GetLang.
        key = key.Trim();

        string msg = RefLanguage.GetLanguage(lang);
        // Only null ends early. An empty template still goes on to formatting.
        if (null == msg) {
            return msg;
        }

        if (VersionMgr.Instance.ruPlural) //如果是俄语
        {
            // 俄语第一个参数
            if (isColor) {
                string theColorData = string.Format("[ffde00]{0}[-] ", num);
                return GetLang(key, theColorData + GetRuLang(num, plural.ToString()));
            }
            //俄语多复数形式
            return GetLang(key, num.ToString() + " "+ GetRuLang(num, plural.ToString()));
        }
        return GetLang(key, num);
    }
    #endregion
}
