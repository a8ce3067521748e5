// Stand-in for Unity's 2D-on-3D physics, camera and touch input (Collider, BoxCollider, Physics,
// Ray, RaycastHit, Camera, Input, Touch): boxes are compared in x and y only.
namespace UnityEngine
{
	public class Collider : Component
	{
		internal virtual bool Contains(float _x, float _y) { return false; }
		internal virtual bool Overlaps(Collider _other) { return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override bool Contains(float _x, float _y)
		{
			Vector3 at = transform.position;
			return System.Math.Abs(_x - at.x) <= size.x / 2 && System.Math.Abs(_y - at.y) <= size.y / 2;
		}

		internal override bool Overlaps(Collider _other)
		{
			BoxCollider other = _other as BoxCollider;
			if (other == null)
				return false;
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 _origin, Vector3 _direction)
		{
			origin = _origin;
			direction = _direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest (smallest z) active box under the ray.
		/// </summary>
		public static bool Raycast(Ray _ray, out RaycastHit _hit, float _distance)
		{
			_hit = new RaycastHit();
			foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!collider.Contains(_ray.origin.x, _ray.origin.y))
					continue;
				if (_hit.collider == null || collider.transform.position.z < _hit.transform.position.z)
					_hit.collider = collider;
			}
			return _hit.collider != null;
		}
	}

	/// <summary>
	/// Orthographic: the viewport (rect) shows 2 * orthographicSize world units high.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 640f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType(typeof(Camera)))
					if (camera.tag == "MainCamera")
						return camera;
				return null;
			}
		}

		float worldWidth { get { return 2 * orthographicSize * rect.width * Screen.width / (rect.height * Screen.height); } }

		public Ray ScreenPointToRay(Vector3 _position)
		{
			float viewX = (_position.x / Screen.width - rect.x) / rect.width;
			float viewY = (_position.y / Screen.height - rect.y) / rect.height;
			Vector3 at = transform.position;
			return new Ray(new Vector3(at.x + (viewX - 0.5f) * worldWidth, at.y + (viewY - 0.5f) * 2 * orthographicSize, at.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 _position)
		{
			Vector3 at = transform.position;
			float viewX = (_position.x - at.x) / worldWidth + 0.5f;
			float viewY = (_position.y - at.y) / (2 * orthographicSize) + 0.5f;
			return new Vector3((viewX * rect.width + rect.x) * Screen.width, (viewY * rect.height + rect.y) * Screen.height, _position.z - at.z);
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>
	/// The mouse follows the first finger; button 0 goes up on the frame the touch ends.
	/// </summary>
	public static class Input
	{
		static Touch[] s_touches = new Touch[0];
		static bool s_mouseUp;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return s_touches.Length; } }

		public static Touch GetTouch(int _index)
		{
			return s_touches[_index];
		}

		public static bool GetMouseButtonUp(int _button)
		{
			return _button == 0 && s_mouseUp;
		}

		internal static void Set(Touch[] _touches, bool _mouseUp)
		{
			s_touches = _touches;
			s_mouseUp = _mouseUp;
			if (_touches.Length > 0)
				mousePosition = new Vector3(_touches[0].position.x, _touches[0].position.y, 0);
		}
	}
}
