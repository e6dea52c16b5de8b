/*
 * Passes a vendor id string unchanged to the success handler, and passes error JSON as a
 * MobageError to the error handler.
 */
namespace OnGetMobageVendorIdokCallBackLib
{
public delegate void OnSuccess(string vendorId);
public delegate void OnError(MobageError error);
public class OnComplete{
	private OnSuccess onSuccess;
	private OnError onError;
	public OnComplete()
	{
	}
	public void SetSuccessCallBack(OnSuccess del)
	{
		onSuccess = del;
	}
	public void SetErrorCallBack(OnError del)
	{
		onError = del;
	}
	
	public void GetonSuccess(string utf8string)
	{
		// Nothing is parsed here, so the catch only sees exceptions thrown by onSuccess; those are
		// reported to onError as code 500.
		try{
			onSuccess(utf8string);
		}
		catch{
			MobageError err = new MobageError();
			err.code = 500;
			err.description = "Internal error.";
			onError(err);
		}
	}
	
	public void GetonError(string key)
	{
		MobageError json;
		try
		{
			json = MobageLitJson.JsonMapper.ToObject<MobageError>(key);
		}
		catch
		{
			json = new MobageError();
			json.code = 500;
			json.description = "Internal error.";
		}
		onError(json);
	}	
}
}
