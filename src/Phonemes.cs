using UnityEngine;

/// <summary>
/// The faces a character can make; FacialOffset takes its name from the value.
/// </summary>
public enum Phonemes {
	Angry,
	BlinkAngry,
	BlinkStraight,
	Excited,
	Eyeclosed,
	Grin,
	Happy,
	Sad,
	Smile,
	Surprised
}
