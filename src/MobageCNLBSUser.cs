/// <summary>
/// A user entry from a nearby-users reply, with its numeric age.
/// </summary>
public class MobageCNLBSUser
{
	public string id;
	public string nickname;
	public int age;
}
