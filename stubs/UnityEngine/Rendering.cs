// Stand-in for Unity's engine (UnityEngine): camera, renderers, meshes, terrain, particles, audio and
// the global settings. Nothing is drawn or heard; the values are kept for the scripts to read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy()
		{
			var r = (Renderer)base.Copy();
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			// An index past the end grows the array here, whereas Unity's LineRenderer needs
			// positionCount set first and rejects such an index.
			if (index >= positions.Length)
				Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) { return positions[index]; }

		internal override Component Copy()
		{
			var l = (LineRenderer)base.Copy();
			l.positions = (Vector3[])positions.Clone();
			return l;
		}
	}

	/// <summary>Vertices are copied in and out, as in Unity.</summary>
	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
		/// <summary>
		/// Does nothing here; Unity recomputes the mesh bounds from its vertices.
		/// </summary>
		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class TerrainData : Object
	{
		float[,,] maps = new float[0, 0, 0];
		public Vector3 size = new Vector3(1000, 600, 1000);
		public int alphamapWidth { get { return maps.GetLength(1); } }
		public int alphamapHeight { get { return maps.GetLength(0); } }

		/// <summary>The splat weights of the cells, indexed [y, x, layer].</summary>
		public float[,,] GetAlphamaps(int x, int y, int width, int height)
		{
			var result = new float[height, width, maps.GetLength(2)];
			for (int i = 0; i < height; i++)
				for (int j = 0; j < width; j++)
					for (int k = 0; k < maps.GetLength(2); k++)
						result[i, j, k] = maps[y + i, x + j, k];
			return result;
		}

		public void SetAlphamaps(int x, int y, float[,,] map)
		{
			// Here the map grows to fit any write, taking the written map's layer count when it
			// grows; Unity keeps a fixed alphamap resolution and rejects writes past it.
			if (maps.GetLength(0) < y + map.GetLength(0) || maps.GetLength(1) < x + map.GetLength(1))
			{
				float[,,] old = maps;
				maps = new float[Math.Max(old.GetLength(0), y + map.GetLength(0)), Math.Max(old.GetLength(1), x + map.GetLength(1)), map.GetLength(2)];
				for (int i = 0; i < old.GetLength(0); i++)
					for (int j = 0; j < old.GetLength(1); j++)
						for (int k = 0; k < old.GetLength(2); k++)
							maps[i, j, k] = old[i, j, k];
			}
			for (int i = 0; i < map.GetLength(0); i++)
				for (int j = 0; j < map.GetLength(1); j++)
					for (int k = 0; k < map.GetLength(2); k++)
						maps[y + i, x + j, k] = map[i, j, k];
		}
	}

	public class Terrain : Behaviour
	{
		public enum MaterialType { BuiltInStandard, BuiltInLegacyDiffuse, BuiltInLegacySpecular, Custom }

		public TerrainData terrainData = new TerrainData();
		public float detailObjectDensity = 1f;
		public MaterialType materialType;

		public static Terrain activeTerrain
		{
			get { return Object.FindObjectsOfType(typeof(Terrain)).Cast<Terrain>().FirstOrDefault(t => t.enabled); }
		}
	}

	public class ParticleSystem : Component
	{
		public float startSpeed = 5f;
		public float startSize = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>The legacy particle emitter.</summary>
	public class ParticleEmitter : Component
	{
		public float minEmission, maxEmission;
		public float minSize, maxSize;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }

	public class AudioClip : Object
	{
		public AudioClip(string name = "clip") { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public float spatialBlend;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		/// <summary>The clip last given to PlayOneShot (stand-in only: nothing is heard).</summary>
		public AudioClip lastOneShot { get; private set; }

		public void Play() { isPlaying = true; }
		internal override void OnTurnedOn() { if (playOnAwake && clip) Play(); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class AudioListener : Behaviour { }

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000f;
		public float lowpassResonanceQ = 1f;
	}

	public static class RenderSettings
	{
		public static Color fogColor = Color.white;
		public static float fogDensity;
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	/// <summary>Read from this machine; the host may set them.</summary>
	public static class SystemInfo
	{
		public static int systemMemorySize, graphicsMemorySize, processorCount;

		internal static void Reset()
		{
			systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
			// Zero here, where Unity reports the graphics card's memory in megabytes.
			graphicsMemorySize = 0;
			processorCount = Environment.ProcessorCount;
		}

		static SystemInfo() { Reset(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here, whereas Unity reports the current screen or window size.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>Editor drawing: nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
