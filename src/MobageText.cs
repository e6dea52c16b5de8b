/// <summary>
/// A text entry's id and data, where data may hold non-ASCII text.
/// </summary>
public class MobageText
{
	public string id;
	public string data;
}
