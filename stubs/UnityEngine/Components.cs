/*
 * Stand-in for the engine's rendering, text, collider and camera parts, and its raycast. Nothing is
 * drawn: textures and clips are named placeholders. The camera is orthographic, 5 units half
 * height, looking along +z; a collider is a box at its object's position sized by localScale.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
		public Texture(string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class Material {
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = new Color(1, 1, 1, 1);

		public void SetTexture(string name, Texture texture) {
			textures[name] = texture;
		}

		public Texture GetTexture(string name) {
			textures.TryGetValue(name, out Texture texture);
			return texture;
		}

		internal Material Copy() {
			Material copy = (Material)MemberwiseClone();
			copy.textures = new Dictionary<string, Texture>(textures);
			return copy;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone(GameObject owner) {
			Renderer copy = (Renderer)base.Clone(owner);
			copy.material = material.Copy();
			return copy;
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Collider : Component {
	}

	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main {
			get {
				GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
				return obj ? obj.GetComponent<Camera>() : null;
			}
		}

		float halfWidth {
			get { return 5 * rect.width * Screen.width / (rect.height * Screen.height); }
		}

		/// <summary>
		/// The ray through a screen pixel, inside the camera's rect, going along +z.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 point) {
			float x = (point.x / Screen.width - rect.x) / rect.width * 2 - 1;
			float y = (point.y / Screen.height - rect.y) / rect.height * 2 - 1;
			return new Ray(transform.position + new Vector3(x * halfWidth, y * 5, 0), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 offset = point - transform.position;
			return new Vector3((rect.x + (offset.x / halfWidth + 1) / 2 * rect.width) * Screen.width, (rect.y + (offset.y / 5 + 1) / 2 * rect.height) * Screen.height, offset.z);
		}
	}

	public static class Physics {
		/// <summary>
		/// The nearest collider that the ray meets within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider box in Object.FindObjectsOfType<Collider>()) {
				Vector3 centre = box.transform.position, size = box.transform.localScale;
				float distance = centre.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - centre.x) <= Math.Abs(size.x) / 2 && Math.Abs(ray.origin.y - centre.y) <= Math.Abs(size.y) / 2 && distance >= 0 && distance <= maxDistance && distance < nearest) {
					nearest = distance;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}
}
