/// <summary>
/// One score entry with user id, score and rank, all read from JSON.
/// </summary>
public class MobageLeaderboardTopScore
{
	public string userId;
	public int score;
	public int rank;
}
