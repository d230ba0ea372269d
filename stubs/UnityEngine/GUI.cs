// Stand-in for Unity 4's screen side: GUITexture and GUIText elements, GUILayer hit tests, cameras and renderers. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>x = position.x*W - scale.x*W/2 + inset.x, width = scale.x*W + inset.width; y and height likewise with H.</summary>
		public virtual Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2, p.y * Screen.height - s.y * Screen.height / 2, s.x * Screen.width, s.y * Screen.height);
		}
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Rect r = base.GetScreenRect();
			return new Rect(r.x + pixelInset.x, r.y + pixelInset.y, r.width + pixelInset.width, r.height + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;

		public GUIText() { color = Color.white; }
		// Anchored at its upper left corner; a character is about half the font size wide.
		public override Rect GetScreenRect()
		{
			float size = fontSize == 0 ? 16 : fontSize;
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width, p.y * Screen.height - size, text.Length * size / 2, size);
		}
	}

	public class GUILayer : Behaviour
	{
		/// <summary>The topmost (highest z) enabled element of an active object under the point; a GUITexture with no texture draws nothing and takes no tap.</summary>
		public GUIElement HitTest(Vector3 screenPosition)
		{
			GUIElement top = null;
			foreach (GUIElement e in Object.FindObjectsOfType<GUIElement>())
				if (e.HitTest(screenPosition) && !(e is GUITexture && ((GUITexture)e).texture == null) && (top == null || e.transform.position.z > top.transform.position.z))
					top = e;
			return top;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60;
		public Color backgroundColor;

		public static Camera main {
			get {
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
					if (c.tag == "MainCamera")
						return c;
				return null;
			}
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
			if (orthographic)
				return new Ray(transform.position + transform.right * (nx * orthographicSize * aspect) + transform.up * (ny * orthographicSize), transform.forward);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Ray(transform.position, transform.forward + transform.right * (nx * tan * aspect) + transform.up * (ny * tan));
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float hx = orthographic ? orthographicSize * aspect : v.z * tan * aspect, hy = orthographic ? orthographicSize : v.z * tan;
			return new Vector3((v.x / hx + 1) / 2 * Screen.width, (v.y / hy + 1) / 2 * Screen.height, v.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer { }
}
