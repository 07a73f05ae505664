/*
 * Component on each sound prefab that plays its clip once on Start and destroys its GameObject as
 * soon as the source stops. The static instance points at the most recently awoken clone, which
 * SoundController uses to set the volume. DestroySounds looks up clones by name plus "(Clone)" and
 * destroys them.
 */
using UnityEngine;
using System.Collections; 

public class SoundPlayer : MonoBehaviour
{
	public static SoundPlayer instance;
	AudioSource source;
	public AudioClip AudioClip;

	private int arrayIndex = -1;
	
	public void Awake()
	{
		instance = this;
		source = gameObject.GetComponent<AudioSource>();
		source.loop = false;
		source.playOnAwake = false;
		source.volume = 1.0f;
		source.clip = AudioClip;
	}
	
	public void Start () 
	{
		source.audio.Play();
	}
	
	
	public void SetVolume(float level, int arrayInd)
	{
		source.volume = level;
		arrayIndex = arrayInd-1;
	}
	
	public void Update()
	{
		if(!source.isPlaying)
		{
			DestroyTheObject();
		}
	}
	
	void DestroyTheObject()
	{
		Destroy(gameObject);
	}
	
	public void DestroySounds(ArrayList list)
	{		
		for (int i=0; i<list.Count;i++)
		{
			string tmp = list[i] as string;
			// GameObject.Find returns a single match, so each entry removes at most one clone.
			GameObject sound = GameObject.Find(tmp + "(Clone)");
			if(sound != null)
			{
				sound.name = i.ToString();
				Destroy(sound);
			}
		}
		SoundController.instance.clearArrayList();
	}
	
}
