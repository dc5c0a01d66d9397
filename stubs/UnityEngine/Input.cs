/*
 * Stand-in for the Unity engine: input and picking. The host's taps come as a phone gives them,
 * a ray from the pointer starts at the tapped object, and Physics.Raycast hits what a ray starts at.
 */
namespace UnityEngine {

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum KeyCode { None = 0, Escape = 27 }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;
}

public static class Input {
	internal struct State {
		public Touch? touch;
		public bool mouseUp;
		public KeyCode key;
		public GameObject target;
	}

	static State current;

	public static Touch[] touches { get { return current.touch.HasValue ? new[] { current.touch.Value } : new Touch[0]; } }
	public static Vector3 mousePosition { get { return current.touch.HasValue ? current.touch.Value.position : Vector2.zero; } }
	// The object under the pointer in this frame, null for none or empty space.
	internal static GameObject target { get { return current.target; } }

	internal static void next(State _state)
	{
		current = _state;
	}

	public static bool GetMouseButtonUp(int _button)
	{
		return _button == 0 && current.mouseUp;
	}

	public static bool GetKeyDown(KeyCode _key)
	{
		return _key != KeyCode.None && current.key == _key;
	}
}

public struct Ray {
	public Vector3 origin;
	public Vector3 direction;

	public Ray(Vector3 _origin, Vector3 _direction)
	{
		origin = _origin;
		direction = _direction;
	}
}

public struct RaycastHit {
	public Transform transform;
}

public static class Physics {
	// Hits the tapped object when it is active and the ray starts at it, else another active object there.
	public static bool Raycast(Ray _ray, out RaycastHit _hitInfo)
	{
		bool standsAt(GameObject o) => o != null && o.activeInHierarchy && o.transform.position.Equals(_ray.origin);
		GameObject _target = standsAt(Input.target) ? Input.target : Engine.objects.Find(o => o.GetComponent<Renderer>() != null && standsAt(o));
		bool _hit = _target != null;
		_hitInfo = new RaycastHit { transform = _hit ? _target.transform : null };
		return _hit;
	}
}

}
