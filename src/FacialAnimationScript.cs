/*
 * Changes a character's facial expression by shifting the main texture offset on the face
 * renderer's material. Each FacialOffset pairs an expression name, taken from a Phonemes value,
 * with a UV offset. An expression can be picked by name, through a linear search, or by its index
 * in the array.
 */
using UnityEngine;

[System.Serializable]
public class FacialOffset {

    [HideInInspector]
	public string m_Name; //used for easier identifying of phonems
	public Vector2 m_Offset; //the u,v position of the face image

	public FacialOffset(Phonemes name, Vector2 offset){
		m_Name = name.ToString();
		m_Offset = offset;
	}
	public FacialOffset(Phonemes name){
		m_Name = name.ToString();
		m_Offset = Vector2.zero;
	}
	public string Name {
		get {return m_Name;}
	}
}
public class FacialAnimationScript : MonoBehaviour {

    public GameObject characterFace;

    /// <summary>
    /// Every default entry has a zero offset, so the real UV positions must be set in the
    /// inspector.
    /// </summary>
    public FacialOffset[] m_Offsets = {			//list of all phonemes and their U,V positions
		new FacialOffset(Phonemes.Angry),
        new FacialOffset(Phonemes.BlinkAngry),
        new FacialOffset(Phonemes.BlinkStraight),
        new FacialOffset(Phonemes.Excited),
        new FacialOffset(Phonemes.Eyeclosed),
        new FacialOffset(Phonemes.Grin),
        new FacialOffset(Phonemes.Happy),
        new FacialOffset(Phonemes.Sad),
        new FacialOffset(Phonemes.Smile),
        new FacialOffset(Phonemes.Surprised),
    };

    public void ChangeFaceTo(FacialOffset offset)
	{
        // Using material, not sharedMaterial, gives this renderer its own material copy, so other
        // faces sharing the asset don't change.
        characterFace.GetComponent<Renderer>().material.mainTextureOffset = offset.m_Offset;
	}

	public void ChangeFaceString(string name)
	{
		// The search does not stop at the first match, so if names repeat, the last match wins; an
		// unknown name leaves the face as it is.
		for (int i = 0; i < m_Offsets.Length; i++) {
			if(m_Offsets[i].Name == name){
				ChangeFaceTo(m_Offsets[i]);
			}
			
		}
	}
	public void ChangeFaceFloat(float face)
	{

		// The cast truncates: 2.9 gives index 2, which is BlinkStraight in the default order. An
		// index outside the array throws.
		ChangeFaceTo (m_Offsets [(int)face]);
	}
}
