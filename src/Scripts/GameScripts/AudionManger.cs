/*
 * Plays named sounds through one lazily created AudionManger that is kept across scene loads. The
 * first Play of a name builds a child GameObject holding an AudioSource with the clip from
 * Resources "Audio/<name>" and an AudionObject, and caches it under that name; later calls reuse
 * it. A looping Play records that object as the music, and StopMusice stops it.
 */
using UnityEngine;
using System.Collections.Generic;

//声音管理：每个声音名称一个 AudionObject
public class AudionManger : MonoBehaviour 
{
	private Dictionary<string,AudionObject> audions = new Dictionary<string, AudionObject>();

	private AudionObject music;		//背景音乐

	private static AudionManger _inter;
	public static AudionManger inter
	{
		get
		{
			if (_inter == null)
			{
				GameObject tmp = new GameObject ();
				tmp.AddComponent<AudionManger> ();
				DontDestroyOnLoad(tmp);
				_inter = tmp.GetComponent<AudionManger> ();
			}
			return _inter;
		}
	}

	public AudionObject Play(string name)
	{
		return Play(name,false);
	}

	public AudionObject Play(string name,bool loop)
	{
		return Play(name,loop,false);
	}

	//播放声音，only 为 true 时正在播放的声音不重新播放，循环的声音是背景音乐
	public AudionObject Play(string name,bool loop,bool only)
	{
		if(!audions.ContainsKey(name))
		{
			GameObject go = new GameObject();
			go.name = name;
			go.transform.parent = transform;
			// When no clip exists at that path, Resources.Load gives null, and the object is still
			// cached with an empty clip.
			go.AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("Audio/" + name,typeof(AudioClip));
			audions.Add(name,go.AddComponent<AudionObject>());
		}
		AudionObject audion = audions[name];
		audion.audio.loop = loop;
		if(loop)
		{
			music = audion;
		}
		if(!only || !audion.audio.isPlaying)
		{
			audion.audio.Play();
		}
		return audion;
	}

	//停止背景音乐
	public void StopMusice()
	{
		if(music != null)
		{
			music.Stop();
		}
	}
}
