// 友盟统计 SDK 的替身：为一个 app key 开始一次会话并打印出来，不发送任何数据
namespace Umeng
{
	public static class GA
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			UnityEngine.Debug.Log("UMeng session: " + appKey + " (" + channelId + ")");
		}
	}
}
