/*
 * Keeps a single music player. A second instance destroys its own GameObject in Awake, while the
 * first caches its AudioSources and, when keepIt is set, survives scene loads. Pause, Stop and
 * Play act on the source at the given index.
 */
using UnityEngine;

public class HTMusic : MonoBehaviour {

	public static HTMusic Instance;
	public AudioSource[] audios;
	public bool keepIt;
	void Awake()
	{
		if(Instance != null)
		{
			Destroy(gameObject);        //Added to ensure that only one music exist in a single scene
			return;
		}
		
		Instance = this;
		audios = Instance.GetComponents<AudioSource>();
		if(keepIt)
			DontDestroyOnLoad(transform.gameObject);
	}
	public void Pause(int index = 0)
	{
		if(Instance != null)
		{
			audios[index].Pause();
		}
	}
	public void Stop(int index = 0){
		if(Instance != null)
		{
			audios[index].Stop();
		}
	}
	public void Play(int index = 0){
		// Returns early if that source is already playing, so repeated calls do not restart the
		// track.
		if(audios[index].isPlaying)
			return;
		if(Instance != null)
		{
			audios[index].Play();
		}
	}
}
