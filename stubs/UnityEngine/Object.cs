/*
 * Stand-in for the Unity engine: the object model. A GameObject holds its components and a
 * transform, and a new one joins the running screen. Instantiate copies an object with its
 * children and components, pointing the copy's references to parts of the original at the copy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	string objectName;
	internal bool destroyed;

	public virtual string name { get { return objectName; } set { objectName = value; } }

	public static T Instantiate<T>(T _original, Vector3 _position, Quaternion _rotation) where T : Object
	{
		GameObject _source = _original as GameObject ?? (_original as Component).gameObject;
		var _map = new Dictionary<Object, Object>();
		GameObject _copy = _source.copyTree(_map);
		foreach (Object _part in _map.Values)
			if (_part is Component)
				remap(_part, _map);
		_copy.name = _source.name + "(Clone)";
		_copy.transform.position = _position;
		_copy.transform.rotation = _rotation;
		_copy.wake();
		return (T) _map[_original];
	}

	// Points every field that refers into the original at the matching part of the copy.
	static void remap(Object _part, Dictionary<Object, Object> _map)
	{
		for (Type _type = _part.GetType(); _type != typeof(Object); _type = _type.BaseType)
			foreach (FieldInfo _field in _type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				object _value = _field.GetValue(_part);
				if (_value is Object _ref && _map.TryGetValue(_ref, out Object _mapped))
					_field.SetValue(_part, _mapped);
				else if (_value is Object[] _refs)
				{
					var _list = (Object[]) _refs.Clone();
					for (int i = 0; i < _list.Length; i++)
						if (_list[i] != null && _map.TryGetValue(_list[i], out Object _item))
							_list[i] = _item;
					_field.SetValue(_part, _list);
				}
			}
	}

	public static void Destroy(Object _obj, float _delay = 0)
	{
		// Destroying a component here removes its whole GameObject along with its children. Unity
		// removes just that component.
		Engine.doom(_obj as GameObject ?? (_obj as Component).gameObject, _delay);
	}
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	bool active = true;

	public Transform transform { get; private set; }
	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	public GameObject(string _name)
	{
		name = _name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public void SetActive(bool _value)
	{
		// Only the flag changes. Unity calls OnEnable or OnDisable here, and this stub never calls
		// them.
		active = _value;
	}

	public T GetComponent<T>()
	{
		foreach (Component _component in components)
			if (_component is T _found)
				return _found;
		return default(T);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		// Awake is not called here, as Unity would do for an active object. It waits for the next
		// frame or for wake().
		T _component = new T();
		_component.gameObject = this;
		components.Add(_component);
		return _component;
	}

	public static GameObject Find(string _name)
	{
		return Engine.objects.Find(o => o.name == _name && o.activeInHierarchy);
	}

	// Awake for the scripts of this object and its children that have not had it.
	internal void wake()
	{
		if (!activeInHierarchy)
			return;
		foreach (Component _component in components.ToArray())
			(_component as MonoBehaviour)?.awake();
		foreach (Transform _child in transform.children.ToArray())
			_child.gameObject.wake();
	}

	internal GameObject copyTree(Dictionary<Object, Object> _map)
	{
		var _copy = new GameObject(name) { active = active };
		_copy.components.Clear();
		_map[this] = _copy;
		foreach (Component _component in components)
		{
			Component _part = _component.copy();
			_part.gameObject = _copy;
			_copy.components.Add(_part);
			_map[_component] = _part;
		}
		_copy.transform = (Transform) _map[transform];
		_copy.transform.children = new List<Transform>();
		_copy.transform.parent = null;
		foreach (Transform _child in transform.children)
			_child.gameObject.copyTree(_map).transform.parent = _copy.transform;
		return _copy;
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

	public T GetComponent<T>()
	{
		return gameObject.GetComponent<T>();
	}

	internal virtual Component copy()
	{
		return (Component) MemberwiseClone();
	}
}

public class Behaviour : Component {
	public bool enabled { get; set; } = true;
}

// Positions add up along the parents; parents' rotation and scale are left out.
public class Transform : Component {
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();

	public Vector3 localPosition { get; set; }
	public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
	public Vector3 eulerAngles { get; set; }

	public Transform parent
	{
		get { return parentTransform; }
		set
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}

	public Vector3 position
	{
		get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
	}

	public Quaternion rotation
	{
		get { return Quaternion.Euler(eulerAngles); }
		set { eulerAngles = value.eulerAngles; }
	}

	public void Rotate(float _x, float _y, float _z)
	{
		eulerAngles += new Vector3(_x, _y, _z);
	}
}

}
