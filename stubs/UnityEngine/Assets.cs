// Stand-in for Unity's built-in components and assets (Camera, colliders, Animation, ParticleSystem, textures, TextAsset), written for this project.
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
		/// <summary>
		/// Treats p.x and p.y as pixel offsets from the screen center and keeps z, with no
		/// projection through the camera as Unity does.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p) { return new Vector3(0.5f + p.x / Screen.width, 0.5f + p.y / Screen.height, p.z); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Animation : Behaviour
	{
		// Blank: the clip's art is missing.
		public AnimationClip clip = new AnimationClip();
		public WrapMode wrapMode;
		public bool isPlaying;
		public bool Play() { isPlaying = true; return true; }
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool loop = true;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Shader : Object { }

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(byte[] data) { this.data = data; }
		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
	}

	public class AssetBundle : Object
	{
		public Object mainAsset;
	}
}
