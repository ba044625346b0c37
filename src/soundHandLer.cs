/*
 * Keeps the clips and the AudioSource in statics so any script can call playClip or stopSound;
 * Start must run first, and playClip does nothing while AppController.isSound is false.
 */
using UnityEngine;
using System.Collections.Generic;

public class soundHandLer : MonoBehaviour {
	
	public AudioClip[] sound;
	private static List<AudioClip> _sound;
	private static AudioSource source;
	
	// Use this for initialization
	void Start () {
		
		_sound = new List<AudioClip>();
		source = GetComponent<AudioSource>();
		
		foreach(AudioClip clip in sound)
		{
			_sound.Add(clip);
		}		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void playClip(int index ,bool isLoop = true)
	{
		if(AppController.isSound){
			source.clip = _sound[index];
			if(isLoop)
			{
				source.loop = true;
			}
			else
			{
				source.loop = false;
			}
			source.Play();
		}
	}
	
	public static void stopSound()
	{
		source.Stop();
	}
}
