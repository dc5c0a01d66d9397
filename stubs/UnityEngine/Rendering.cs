/*
 * Stand-in for the Unity engine: what is drawn. Nothing is drawn; each part only keeps what the
 * scripts set on it, so that the host can tell what would be shown.
 */
using System.Linq;

namespace UnityEngine {

public class Texture : Object {
}

public class Texture2D : Texture {
	public Texture2D(int _width, int _height)
	{
	}
}

public class Font : Object {
}

public class Material : Object {
	public Texture mainTexture;
	public Color color = Color.white;
	public Vector2 mainTextureScale = new Vector2(1, 1);
	public Vector2 mainTextureOffset;

	public Material(string _name)
	{
		name = _name;
	}

	public Material(Material _source)
	{
		name = _source.name;
		mainTexture = _source.mainTexture;
		color = _source.color;
		mainTextureScale = _source.mainTextureScale;
		mainTextureOffset = _source.mainTextureOffset;
	}

	// Only the main texture is kept.
	public void SetTextureScale(string _property, Vector2 _scale)
	{
		mainTextureScale = _scale;
	}

	public void SetTextureOffset(string _property, Vector2 _offset)
	{
		mainTextureOffset = _offset;
	}
}

// Each renderer starts with a material of its own; a copied renderer copies its materials.
public class Renderer : Component {
	Material[] list = { new Material("Default-Material") };

	public bool enabled { get; set; } = true;
	public Material material { get { return list[0]; } set { list[0] = value; } }
	// A copy of the list, as the engine gives.
	public Material[] materials { get { return (Material[]) list.Clone(); } set { list = value; } }

	internal override Component copy()
	{
		var _copy = (Renderer) base.copy();
		_copy.list = list.Select(m => new Material(m)).ToArray();
		return _copy;
	}
}

public class MeshRenderer : Renderer {
}

public class TextMesh : Component {
	public string text { get; set; }
	public Font font { get; set; }
	public Color color { get; set; } = Color.white;
}

public class Camera : Behaviour {
	public static Camera main { get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.gameObject.activeInHierarchy); } }

	// Starts at the object under the pointer, or at the camera for empty space, and looks down.
	public Ray ScreenPointToRay(Vector3 _position)
	{
		GameObject _target = Input.target;
		return new Ray(_target != null ? _target.transform.position : transform.position, new Vector3(0, -1, 0));
	}
}

}
