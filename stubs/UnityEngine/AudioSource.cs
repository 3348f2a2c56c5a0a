// Stand-in for the Unity engine: a sound source; nothing is played here.
namespace UnityEngine;

public class AudioSource : Behaviour { }
