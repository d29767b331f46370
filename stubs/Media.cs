// Stand-in for Unity's camera, animation, audio, rendering and texture types: they hold what the
// scripts set so the host can read it; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		public static Camera main => World.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>Every clip started, in order, for the host to read.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		/// <summary>
		/// isPlaying stays true until Stop, since nothing ends playback in this stub, unlike Unity,
		/// where it turns false once the clip finishes.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
		public void Stop() => isPlaying = false;
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> builtIn = new[] { "Standard", "Mobile/Diffuse" }
			.ToDictionary(n => n, n => new Shader { name = n });

		/// <summary>
		/// Only Standard and Mobile/Diffuse resolve in this stub; every other name gives null.
		/// </summary>
		public static Shader Find(string name) => builtIn.TryGetValue(name, out Shader s) ? s : null;
	}

	public class Material : Object
	{
		public Shader shader;
		public Material(Shader shader) => this.shader = shader;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>This renderer's own copies of its materials.</summary>
		public Material[] materials = { new Material(Shader.Find("Standard")) };
	}

	public class MeshRenderer : Renderer { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		/// <summary>The pixels as a PNG file: 8-bit RGBA, zlib-compressed rows with no filter.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream rows = new MemoryStream();
			using (ZLibStream z = new ZLibStream(rows, CompressionLevel.Optimal, true))
				for (int y = 0; y < height; y++)
				{
					z.WriteByte(0);
					z.Write(pixels, y * width * 4, width * 4);
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			Array.Copy(BigEndian(width), header, 4);
			Array.Copy(BigEndian(height), 0, header, 4, 4);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", rows.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = type.Select(c => (byte)c).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			s.Write(BigEndian(data.Length));
			s.Write(body);
			s.Write(BigEndian((int)~crc));
		}
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
		public Vector3 position;
	}
}
