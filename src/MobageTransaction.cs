/// <summary>
/// A transaction id and comment; a serialize-error reply lands in comment.
/// </summary>
public class MobageTransaction
{
	public string id;
	public string comment;
}
