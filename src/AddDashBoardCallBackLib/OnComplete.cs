namespace AddDashBoardCallBackLib
{
public delegate void OnDis();
public delegate void OnError(MobageError error);
public class OnComplete{
	private OnDis onDis;
	private OnError onError;
	
	public OnComplete()
	{
		
	}
	
	public void SetDismissCallBack(OnDis fnc)
	{
		onDis = fnc;
	}
	
	public void SetErrorCallBack(OnError fnc)
	{
		onError = fnc;
	}
	
	/// <summary>
	/// Dismissal carries no data; the reply text is ignored.
	/// </summary>
	public void GetonDismiss(string key)
	{
		onDis();
	}
	
	/// <summary>
	/// A parse failure here is not caught.
	/// </summary>
	public void GetonError(string key)
	{
		MobageError json = MobageLitJson.JsonMapper.ToObject<MobageError>(key);
		onError(json);
	}
}
}
