/*
 * Holds success and cancel handlers and calls them without arguments when GetonSuccess or
 * GetonCancel is called; the string argument is ignored.
 */
namespace LogoutCallBackLib
{
public delegate void OnSuccess();
public delegate void OnCancel();
public class OnComplete{
	private OnSuccess onSuccess;
	private OnCancel onCancel;
	public OnComplete()
	{
	}
	
	public void SetSuccessCallBack(OnSuccess del)
	{
		onSuccess = del;
	}
	
	public void SetCancelCallBack(OnCancel del)
	{
		onCancel = del;
	}
	
	public void GetonSuccess(string key)
	{
		onSuccess();
	}

	public void GetonCancel(string key)
	{
		onCancel();
	}
}
}
