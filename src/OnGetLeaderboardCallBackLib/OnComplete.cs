/*
 * Maps a JSON leaderboard string to a MobageLeaderboardResponse for the success handler, and maps
 * error JSON to a MobageError for the error handler.
 */
namespace OnGetLeaderboardCallBackLib
{
public delegate void OnSuccess(MobageLeaderboardResponse leaderboard);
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
		MobageLeaderboardResponse json = new MobageLeaderboardResponse();
		// The catch also covers exceptions thrown by onSuccess itself, so a failing handler is
		// reported to onError as code 500 instead of leaving the method.
		try{
			json = MobageLitJson.JsonMapper.ToObject<MobageLeaderboardResponse>(utf8string);
			onSuccess(json);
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
