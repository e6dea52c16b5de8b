/// <summary>
/// The code and description of an error reply, handed to error callbacks.
/// </summary>
public class MobageError
{
	public int code;
	public string description;
}
