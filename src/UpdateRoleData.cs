public enum UpdateRoleType
{
	CreateRole,
}

/// <summary>
/// The role data that a platform's SDK is told about; every value is text.
/// </summary>
public class UpdateRoleData
{
	public string gameRoleBalance;

	public string gameRoleID;

	public string gameRoleLevel;

	public string gameRoleName;

	public string partyName;

	public string serverID;

	public string serverName;

	public string vipLevel;

	public string roleCreateTime;

	public UpdateRoleType updateType;
}
