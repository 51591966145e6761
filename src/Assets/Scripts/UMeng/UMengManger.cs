/*
 * Lazily creates one UMengManger on a new GameObject kept across scene loads; Init passes the
 * stored app key and channel id to GA.StartWithAppKeyAndChannelId.
 */
using UnityEngine;
using Umeng;

//友盟统计
public class UMengManger : MonoBehaviour 
{
	string appKey = "UMENG_APP_KEY";
	string channelId = "UMENG_CHANNEL_ID";

	private static UMengManger _inter;
	public static UMengManger inter
	{
		get
		{
			if (_inter == null)
			{
				GameObject tmp = new GameObject ();
				tmp.AddComponent<UMengManger> ();
				DontDestroyOnLoad(tmp);
				_inter = tmp.GetComponent<UMengManger> ();
			}
			return _inter;
		}
	}

	//开始统计
	public void Init()
	{
		GA.StartWithAppKeyAndChannelId(appKey, channelId);
	}
}
