// Stand-in for the Unity engine (not Unity): no renderer. Materials and textures are plain
// objects; an image is a description of what was drawn into it, a blit through a material pass
// records that pass over its source, and GL keeps the frame's line vertices.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			name = shader == null ? "" : shader.name;
		}

		public void SetInt(string property, int value) { }
		public void SetFloat(string property, float value) { }
		public void SetPass(int pass) { }
	}

	public class Texture2D : Object
	{
	}

	public enum FilterMode { Bilinear }

	public enum RenderTextureFormat { }

	public class RenderTexture : Object
	{
		public int width;
		public int height;
		public FilterMode filterMode;
		public RenderTextureFormat format;
		public string m_image = "";

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// What the texture holds: the frame it came from and the passes run over it.
		/// </summary>
		public string image { get { return m_image; } }

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			return new RenderTexture(width, height, depthBuffer) { format = format };
		}

		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest)
		{
			dest.m_image = source.m_image;
		}

		public static void Blit(RenderTexture source, RenderTexture dest, Material mat, int pass)
		{
			dest.m_image = string.Format("{0}#{1}({2})", mat.name, pass, source.m_image);
		}
	}

	public static class GL
	{
		public const int LINES = 1;
		internal static List<Vector3> s_vertices = new List<Vector3>();

		/// <summary>
		/// The line vertices drawn in the last frame, in world space.
		/// </summary>
		public static List<Vector3> Vertices { get { return s_vertices; } }

		private static Matrix4x4 s_matrix = Matrix4x4.identity;

		public static void PushMatrix() { }
		public static void PopMatrix() { s_matrix = Matrix4x4.identity; }
		public static void MultMatrix(Matrix4x4 m) { s_matrix = m; }
		public static void Begin(int mode) { }
		public static void Color(Color c) { }
		public static void Vertex3(float x, float y, float z) { s_vertices.Add(s_matrix.MultiplyPoint(new Vector3(x, y, z))); }
		public static void End() { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public bool isReadable = true;

		/// <summary>
		/// Joins the meshes' vertices, each moved by its instance's matrix; an instance with no mesh
		/// adds nothing.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> joined = new List<Vector3>();
			foreach (CombineInstance instance in combine)
			{
				if (instance.mesh == null)
				{
					continue;
				}
				foreach (Vector3 vertex in instance.mesh.vertices)
				{
					joined.Add(useMatrices ? instance.transform.MultiplyPoint(vertex) : vertex);
				}
			}
			vertices = joined.ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		public Mesh mesh
		{
			get { return sharedMesh; }
			set { sharedMesh = value; }
		}
	}

	public class MeshRenderer : Behaviour
	{
		public Material sharedMaterial;
	}
}

namespace UnityEngine.Rendering
{
	public enum BlendMode { SrcAlpha = 5, OneMinusSrcAlpha = 10 }
}
