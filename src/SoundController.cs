/*
 * Plays a named sound by instantiating every prefab in SoundList whose name matches, and records
 * each name in a static list that SoundPlayer reads. StopSounds hands that list to
 * SoundPlayer.DestroySounds, which destroys the clones and then clears the list.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour
{
	public static SoundController instance;
	public GameObject[] SoundList = new GameObject[]{};
	
	
	public static ArrayList list  = new ArrayList();
	
	void Awake()
	{
		instance = this;
	}
	
	public void PlaySound(string clipName, float vol)
	{
		for (int i=0 ; i<this.SoundList.Length; i++)
		{
			if(clipName == this.SoundList[i].name)
			{
				// Every matching prefab is spawned, so duplicate names play more than once.
				list.Add(this.SoundList[i].name);
				Instantiate(this.SoundList[i]);
				SoundPlayer.instance.SetVolume(vol, list.Count);  
			}
		}
	}
	
	public void StopSounds()
	{
        if(SoundPlayer.instance != null)
		{SoundPlayer.instance.DestroySounds(list);}
	}
	
	public void clearArrayList()
	{
		SoundController.list.Clear();
	}
	
	public void RemoveValAtIndex(int arrayIndex)
	{
	}
	
	public void SoundGarbageCollection()
	{
		StopSounds();
	}	
}
