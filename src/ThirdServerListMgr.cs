/*
 * Turns the third-party server-list string into lookup tables. Init stores the raw text, splits it
 * into per-server records keyed by server_id, and converts each record into a ServerInfo keyed by
 * its integer id. Recommended server ids are gathered along the way. The text is parsed by
 * hand-splitting rather than by a JSON reader. Each Init clears all three collections and rebuilds
 * them from the new string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ThirdServerListMgr : PluginSingleton<ThirdServerListMgr>
{
    /// <summary>
    /// Keyed by the raw server_id text; entries without a server_id are never added.
    /// </summary>
    public Dictionary<string, ThirdPlatformServerInfo> thirdServerList = new Dictionary<string, ThirdPlatformServerInfo>();

    /// <summary>
    /// Keyed by the parsed integer id. When two records parse to the same id, only the first one
    /// enumerated is kept.
    /// </summary>
    public Dictionary<int, ServerInfo> crystalServerList = new Dictionary<int, ServerInfo>();

    public string serverListFromThirdPlatform = string.Empty;
    /// <summary>
    /// Ids of servers whose is_recommend parses to 1. Each id is inserted at the front, so the list
    /// runs in reverse enumeration order.
    /// </summary>
    public List<int> enRecommentLast = new List<int>();

    /// <summary>
    /// The two steps must run in this order, because ConvertAllServerInfo reads only what
    /// GetThirdServerList has just built.
    /// </summary>
    public void Init(string serverList)
    {
        this.serverListFromThirdPlatform = serverList;
        this.GetThirdServerList();
        this.ConvertAllServerInfo();
    }

    public static void CallTheThirdServerList()
    {
        // Only the WesternForIOS and SuperSDKForAndroid access types query SDK config keys 9 and
        // 12; all others do nothing.
        if (PluginSingleton<ThirdPlatformMgr>.Instance.thirdPlatformAccessType == ThirdPlatformAccessType.WesternForIOS || PluginSingleton<ThirdPlatformMgr>.Instance.thirdPlatformAccessType == ThirdPlatformAccessType.SuperSDKForAndroid)
        {
            PluginSingleton<ThirdPlatformMgr>.Instance.getSDKConfig("9");
            PluginSingleton<ThirdPlatformMgr>.Instance.getSDKConfig("12");
        }
    }

    private void GetThirdServerList()
    {
        this.thirdServerList.Clear();
        // Entry boundaries are "}," sequences, replaced by '*' so a single-char split separates
        // servers. The stored raw string is overwritten with this substituted form.
        this.serverListFromThirdPlatform = this.serverListFromThirdPlatform.Replace("},", "*");
        string[] entries = this.serverListFromThirdPlatform.Split('*');
        for (int i = 0; i < entries.Length; i++)
        {
            entries[i] = entries[i].Replace("]", string.Empty);
            entries[i] = entries[i].Replace("[", string.Empty);
            entries[i] = entries[i].Replace("}", string.Empty);
            entries[i] = entries[i].Replace("{", string.Empty);
            ThirdPlatformServerInfo serverInfoFromString = this.GetServerInfoFromString(entries[i]);
            // An empty input yields one empty entry whose parse fails and logs an error, so the
            // tables end up empty.
            if (!string.IsNullOrEmpty(serverInfoFromString.server_id))
            {
                // server_id must be unique across entries, because a repeated id makes Add throw
                // ArgumentException out of Init.
                this.thirdServerList.Add(serverInfoFromString.server_id, serverInfoFromString);
            }
        }
    }

    /// <summary>
    /// Any exception while parsing the entry is logged, and server_id is set to null, so the caller
    /// drops the whole entry.
    /// </summary>
    private ThirdPlatformServerInfo GetServerInfoFromString(string data)
    {
        ThirdPlatformServerInfo result;
        result.server_id = null;
        result.is_recommend = null;
        result.server_port = null;
        result.socket_port = null;
        result.gateway_domain = null;
        result.socket_domain = null;
        result.is_active = null;
        result.server_url = null;
        result.ip = null;
        result.gateway_ip = null;
        result.gateway_port = null;
        result.name = null;
        result.status = null;
        try
        {
            string[] fields = data.Split(',');
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i++)
            {
                string[] keyValue = fields[i].Split(new char[] { ':' }, 2);
                for (int k = 0; k < keyValue.Length; k++)
                {
                    keyValue[k] = keyValue[k].Replace("\"", string.Empty);
                    keyValue[k] = keyValue[k].Trim();
                }
                // A key repeated within one entry makes Add throw, which also drops the entry.
                dictionary.Add(keyValue[0], keyValue[1]);
            }
            if (dictionary.ContainsKey("is_recommend"))
            {
                result.is_recommend = dictionary["is_recommend"];
            }
            if (dictionary.ContainsKey("server_port"))
            {
                result.server_port = dictionary["server_port"];
            }
            if (dictionary.ContainsKey("socket_port"))
            {
                // Keeps only the first of '|'-separated ports; for example, "9001|9002" becomes
                // "9001".
                result.socket_port = dictionary["socket_port"].Trim().Split('|')[0].Trim();
            }
            if (dictionary.ContainsKey("gateway_domain"))
            {
                result.gateway_domain = dictionary["gateway_domain"];
            }
            if (dictionary.ContainsKey("socket_domain"))
            {
                result.socket_domain = dictionary["socket_domain"];
            }
            if (dictionary.ContainsKey("server_id"))
            {
                result.server_id = dictionary["server_id"];
            }
            if (dictionary.ContainsKey("is_active"))
            {
                result.is_active = dictionary["is_active"];
            }
            if (dictionary.ContainsKey("server_url"))
            {
                result.server_url = dictionary["server_url"];
            }
            if (dictionary.ContainsKey("ip"))
            {
                result.ip = dictionary["ip"];
            }
            if (dictionary.ContainsKey("gateway_ip"))
            {
                result.gateway_ip = dictionary["gateway_ip"];
            }
            if (dictionary.ContainsKey("gateway_port"))
            {
                result.gateway_port = dictionary["gateway_port"];
            }
            if (dictionary.ContainsKey("name"))
            {
                result.name = dictionary["name"];
            }
            if (dictionary.ContainsKey("status"))
            {
                result.status = dictionary["status"];
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            result.server_id = null;
        }
        return result;
    }

    /// <summary>
    /// The number label that InfoConverter builds is blanked here, so servers in crystalServerList
    /// carry an empty number.
    /// </summary>
    private void ConvertAllServerInfo()
    {
        this.crystalServerList.Clear();
        this.enRecommentLast.Clear();
        ICollection<string> keys = this.thirdServerList.Keys;
        foreach (string serverId in keys)
        {
            ThirdPlatformServerInfo data;
            this.thirdServerList.TryGetValue(serverId, out data);
            ServerInfo serverInfo = this.InfoConverter(data);
            serverInfo.number = string.Empty;
            if (!this.crystalServerList.ContainsKey(serverInfo.id))
            {
                this.crystalServerList.Add(serverInfo.id, serverInfo);
            }
        }
    }

    /// <summary>
    /// A non-numeric or missing server_id gives id 0, because TryParse leaves 0 on failure. Missing
    /// strings become empty, and socket_domain and socket_port supply the connection address.
    /// </summary>
    private ServerInfo InfoConverter(ThirdPlatformServerInfo data)
    {
        ServerInfo serverInfo = new ServerInfo();
        if (string.IsNullOrEmpty(data.server_id))
        {
            serverInfo.id = 0;
        }
        else
        {
            int id = 0;
            int.TryParse(data.server_id, out id);
            serverInfo.id = id;
        }
        serverInfo.number = serverInfo.id.ToString() + "服";
        if (string.IsNullOrEmpty(data.name))
        {
            serverInfo.name = string.Empty;
        }
        else
        {
            serverInfo.name = data.name;
        }
        if (string.IsNullOrEmpty(data.socket_domain))
        {
            serverInfo.ip = string.Empty;
        }
        else
        {
            serverInfo.ip = data.socket_domain;
        }
        if (string.IsNullOrEmpty(data.socket_port))
        {
            serverInfo.port = string.Empty;
        }
        else
        {
            serverInfo.port = data.socket_port;
        }
        if (string.IsNullOrEmpty(data.status))
        {
            serverInfo.status = ServerStatus.None;
            serverInfo.load = ServerLoadState.None;
        }
        else
        {
            // Status "1" and "3" map to Normal/Red, "2" and "10" to New/Green, and "4" to ShutDown
            // with no load. Any other value maps to None/None.
            switch (data.status)
            {
                case "1":
                    serverInfo.status = ServerStatus.Normal;
                    serverInfo.load = ServerLoadState.Red;
                    break;
                case "2":
                    serverInfo.status = ServerStatus.New;
                    serverInfo.load = ServerLoadState.Green;
                    break;
                case "3":
                    serverInfo.status = ServerStatus.Normal;
                    serverInfo.load = ServerLoadState.Red;
                    break;
                case "4":
                    serverInfo.status = ServerStatus.ShutDown;
                    serverInfo.load = ServerLoadState.None;
                    break;
                case "10":
                    serverInfo.status = ServerStatus.New;
                    serverInfo.load = ServerLoadState.Green;
                    break;
                default:
                    serverInfo.status = ServerStatus.None;
                    serverInfo.load = ServerLoadState.None;
                    break;
            }
        }
        if (!string.IsNullOrEmpty(data.is_recommend))
        {
            int isRecommend = 0;
            int.TryParse(data.is_recommend, out isRecommend);
            if (isRecommend == 1)
            {
                // Runs even for records that ConvertAllServerInfo later skips as duplicate ids, so
                // such an id can still appear in the list.
                this.enRecommentLast.Insert(0, serverInfo.id);
            }
        }
        return serverInfo;
    }

    /// <summary>
    /// Every field is raw text from the list. Fields absent from an entry stay null, and
    /// socket_port holds only its first '|'-separated value.
    /// </summary>
    public struct ThirdPlatformServerInfo
    {
        public string is_recommend;

        public string server_port;

        public string socket_port;

        public string gateway_domain;

        public string socket_domain;

        public string server_id;

        public string is_active;

        public string server_url;

        public string ip;

        public string gateway_ip;

        public string gateway_port;

        public string name;

        public string status;
    }
}
