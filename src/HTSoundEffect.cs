/*
 * Plays sound effects by name through a rotating set of AudioSources on this GameObject. Clips are
 * loaded from Resources under SFX/ on first use and cached in AudioList. Instance finds the
 * HTSoundEffect in the scene and caches it. The named helpers wrap PlayEffect, and some of them
 * add a random numeric suffix to the clip name.
 */
using UnityEngine;
using System.Collections.Generic;

public class HTSoundEffect : MonoBehaviour {
	public Dictionary<string, AudioClip> AudioList = new Dictionary<string, AudioClip>();
	public AudioSource[] audios;
	public int audio_index = 0;
	public bool keepIt;
	private static HTSoundEffect soundEffect; 

	void Awake () {
		audios = GetComponents <AudioSource>();
		if(keepIt)
			DontDestroyOnLoad(transform.gameObject);
	}
	
	public static HTSoundEffect Instance() 
	{ 
		if (!soundEffect) { 
			soundEffect = FindObjectOfType(typeof(HTSoundEffect)) as HTSoundEffect; 
		}
		return soundEffect; 
	}
	public void PlaySkillRealdy()
	{
		PlayEffect("96_SfxSpellReady");
	}
	public void PlayBtnClick()
	{
		PlayEffect ("_click");
	}
	public void PlayReloadEffect(int id)
	{
		switch(id)
		{
		case 0:
			PlayEffect("118_SfxGunnerReload");
			break;
		case 1:
			PlayEffect("100_SfxSniperReload");
			break;
		case 2:
			PlayEffect("102_SfxBomberReload");
			break;
		}
	}
	public void PlayBloodEffect()
	{
		// Random.Range with ints excludes the upper bound, so the suffix here is 1 to 7. The
		// thanks effect uses 1 to 4.
		PlayEffect("64_SfxBlood" + Random.Range (1,8));
	}
	public void PlayYellEffect()
	{
		PlayEffect("72_SfxYell" + Random.Range(1,8));
	}
	public void PlayThanksEffect()
	{
		PlayEffect("104_SfxRefugeeSafe" + Random.Range (1,5));
	}
	public void PlayEffect(string name,float volume = 1)
	{
		if(name != null){
			// The index advances before playing and wraps to 0 at audios.Length. With 3 sources,
			// effects use sources 1, 2, 0, 1 and so on.
			audio_index++;
			if(audio_index >= audios.Length)
				audio_index = 0;
			audios[audio_index].volume = volume;
			audios[audio_index].PlayOneShot (getAudio (name));
		}
		Debug.Log ("Play effect " + name);
		Debug.Log ("audio "+getAudio(name));
	}
	public AudioClip getAudio(string name){
		if(name == null)
			return null;
		if (!AudioList.ContainsKey(name)) {
			AudioClip clip = Resources.Load ("SFX/" + name) as AudioClip;
			if(clip == null)
			{
				Debug.Log ("Null audio");
			}
			// A null clip is cached too, so a missing clip is not looked up again on later calls.
			AudioList.Add(name,clip);
		}
		return AudioList[name];
	}
}
