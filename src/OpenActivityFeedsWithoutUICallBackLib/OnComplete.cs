namespace OpenActivityFeedsWithoutUICallBackLib
{
public delegate void OnSuccess();
public delegate void OnError(MobageError error);
public class OnComplete{
	private OnSuccess onSuccess;
	private OnError onError;
	
	public OnComplete()
	{		
	}
	
	public void SetSuccessCallBack(OnSuccess fnc)
	{
		onSuccess = fnc;
	}
	
	public void SetErrorCallBack(OnError fnc)
	{
		onError = fnc;
	}
	
	/// <summary>
	/// The reply text is ignored; success carries no data.
	/// </summary>
	public void GetonSuccess(string key)
	{
		onSuccess();
	}

	/// <summary>
	/// A parse failure here is not caught and propagates.
	/// </summary>
	public void GetonError(string key)
	{
		MobageError json = MobageLitJson.JsonMapper.ToObject<MobageError>(key);
		onError(json);
	}
}
}
