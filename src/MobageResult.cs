/// <summary>
/// Paging numbers of a nearby reply; empty values leave them at zero, and each setter only stores
/// its field.
/// </summary>
public class MobageResult
{
	public int start;
	public int count;
	public int total;

	public void setStart(int value)
	{
		start = value;
	}

	public void setCount(int value)
	{
		count = value;
	}

	public void setTotal(int value)
	{
		total = value;
	}
}
