// Stand-in for the Unity engine's Renderer, Material, AudioSource and AudioClip. Nothing is drawn; the audio device
// prints what it plays and a clip stops after its length.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	public class AudioSource : Component
	{
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		public AudioClip clip;
		bool playing;
		float startTime;

		public void Play()
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sound {0} at volume {1:0.00}", clip.name, volume));
			playing = true;
			startTime = Time.time;
		}

		public bool isPlaying
		{
			get { return playing && (loop || Time.time < startTime + clip.length); }
		}
	}
}
