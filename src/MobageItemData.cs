/// <summary>
/// The item id and name read from a bank inventory success reply.
/// </summary>
public class MobageItemData
{
	public string id;
	public string name;
}
