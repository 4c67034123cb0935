// Stand-in for the Sound Manager asset that the scripts call. There is no audio device here: it keeps the
// names of the sounds played, in order, for the host to read.
using System.Collections.Generic;
using UnityEngine;

public class SoundManager {
	public static readonly List<string> played = new List<string>();

	public static void PlaySFX(string name) => played.Add(name);
	public static void PlaySFX(AudioClip clip) => played.Add(clip.name);

	/// Each group holds one clip, named after the group.
	public static AudioClip LoadFromGroup(string group) => new AudioClip { name = group };
}
