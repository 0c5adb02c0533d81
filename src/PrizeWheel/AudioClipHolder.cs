using System;
using Random = UnityEngine.Random;
using UnityEngine;

namespace PrizeWheel
{
    /// <summary> A wrapper class for holding sound clips with configurable volume </summary>
	[Serializable]
	public class AudioClipHolder
	{
		[Tooltip("Sound of audio clip")]
		[SerializeField]
		private AudioClip sound;

		/// <summary>
		/// The 0 to 1 range is enforced only in the Inspector.
		/// </summary>
		[Tooltip("Volume of audio clip")]
		[Range(0f,1f)]
		[SerializeField]
		private float volume;
		/// <summary>
		/// Read-only, so values come only from serialized fields.
		/// </summary>
		public AudioClip Sound
		{
			get {return sound; }
		}
		public float Volume
		{
			get {return volume;}
		}
	}
}
