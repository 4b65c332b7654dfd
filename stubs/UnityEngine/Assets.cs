// Stand-in for the Unity engine's assets and their players: Animation, AudioSource, Renderer,
// TextMesh, UI.Image, Sprite, Texture and Resources. Nothing is drawn or heard; each records what
// it was told to show or play, so the host can print it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public AnimationClip(string name) { this.name = name; }
	}

	public class AnimationState
	{
		internal AnimationClip clip;

		public string name;
		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		string playing;

		public AnimationClip clip;

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

		public void AddClip(AnimationClip newClip, string newName)
		{
			states.Add(new AnimationState { clip = newClip, name = newName });
			if (clip == null) clip = newClip;
		}

		public AnimationClip GetClip(string name) { return this[name]?.clip; }

		public bool Play(string name) { playing = name; return true; }

		public void CrossFade(string name, float fadeLength) { playing = name; }

		public void Stop() { playing = null; }

		public bool IsPlaying(string name) { return playing == name; }

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>No sound device: the names of the clips it played are kept in order.</summary>
	public class AudioSource : Behaviour
	{
		public readonly List<string> played = new List<string>();
		public AudioClip clip;
		public bool loop;

		public void Play() { played.Add(clip?.name); }

		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot?.name); }
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material shared;

		public bool enabled = true;
		public Material material { get { return shared ?? (shared = new Material()); } }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>Loads an asset named after the path when a file of that path lies under Resources.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").Any()) return null;
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
