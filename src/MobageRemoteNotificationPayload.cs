/// <summary>
/// The message text of a notification, also nested inside a send response.
/// </summary>
public class MobageRemoteNotificationPayload
{
	public string message;
}
