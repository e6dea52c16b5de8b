/*
 * Splits concatenated score objects, separated by "},{", into MobageLeaderboardTopScore entries
 * and passes the list to the success handler; error text becomes a MobageError.
 */
using System.Collections.Generic;

namespace LeaderboardGetTopScoresListCallBackLib
{
public delegate void OnSuccess(List<MobageLeaderboardTopScore> scores);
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
		string unistr = MobageDispatcher.UTF8ToUnicode(utf8string);
		int start = 0,end = 0;
		List<MobageLeaderboardTopScore> list = new List<MobageLeaderboardTopScore>();
		string compStr = "},{";
		
		// Empty text gives an empty list, and a single object with no separator is mapped whole.
		if(unistr.Length > 0)
		{
			start = 0;
			while((end = unistr.IndexOf(compStr,start)) != -1)
			{
				string itemStr;
				MobageLeaderboardTopScore itemData;
				// Every slice must keep its braces. For "{a},{b},{c}", the slices are "{a}" (from
				// 0, length 3), "{b}" (from 4, length 3) and the tail "{c}" from 8.
				if(start == 0)
				{
					itemStr = unistr.Substring(start,end + 1 - start);
					itemData = MobageLitJson.JsonMapper.ToObject<MobageLeaderboardTopScore>(itemStr);
						
				}
				else
				{
					itemStr = unistr.Substring(start - 1,end + 2 - start);
					itemData = MobageLitJson.JsonMapper.ToObject<MobageLeaderboardTopScore>(itemStr);		
				}
				list.Add(itemData);
				// start lands one character past the "{" of the next object, which is why the else
				// branch and the tail begin at start - 1.
				start = end + compStr.Length;
			}		
			if(start == 0){
				string itemStr = unistr.Substring(start,unistr.Length);
				MobageLeaderboardTopScore itemData = MobageLitJson.JsonMapper.ToObject<MobageLeaderboardTopScore>
					(itemStr);	
				list.Add(itemData);
			}
			else{
				string itemStr = unistr.Substring(start-1);
				MobageLeaderboardTopScore itemData = MobageLitJson.JsonMapper.ToObject<MobageLeaderboardTopScore>
					(itemStr);	
				list.Add(itemData);
			}
		}
		
		onSuccess(list);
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
