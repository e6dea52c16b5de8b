/// <summary>
/// A leaderboard's id and title, read singly or from comma-joined lists.
/// </summary>
public class MobageLeaderboardResponse
{
	public string id;
	public string title;
}
