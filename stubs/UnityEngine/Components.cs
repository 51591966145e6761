// Unity 引擎的替身：脚本用到的内置组件（刚体、碰撞盒、相机、动画、声音）
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public void WakeUp() {}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	public class Animation : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	//不发声：开始播放时打印声音名称
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		float startTime;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startTime = Time.time;
			// Unlike Unity, this stub plays no audio and only logs the clip name when a clip is
			// set.
			if (clip != null) Debug.Log("Sound: " + clip.name);
		}

		public void Stop() { playing = false; }
	}
}
