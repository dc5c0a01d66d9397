/*
 * Stand-in for the Unity engine: sound. Nothing is heard; a clip that is played counts as playing
 * for its length, and the host is told of each one that starts where it can be heard.
 */
namespace UnityEngine {

public class AudioClip : Object {
	// Placeholder clips all last this long.
	public float length { get { return 0.5f; } }

	public AudioClip(string _name)
	{
		name = _name;
	}
}

public class AudioSource : Behaviour {
	double startedAt = double.MinValue;
	float playing;

	public AudioClip clip { get; set; }
	public bool isPlaying { get { return Time.unscaledNow - startedAt < playing; } }

	public void Play()
	{
		if (!enabled || clip == null)
			return;
		startedAt = Time.unscaledNow;
		playing = clip.length;
		if (AudioListener.volume > 0 && !AudioListener.pause)
			Engine.played?.Invoke(this);
	}
}

public static class AudioListener {
	public static float volume = 1;
	public static bool pause;
}

}
