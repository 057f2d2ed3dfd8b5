/*
 * Puts hairTextures[index] on this renderer's material; an out-of-range index throws.
 */
using UnityEngine;

public class HairTextureHandler : MonoBehaviour
{
	public Texture[] hairTextures;

	public void setHairTexture(int index)
	{
		GetComponent<Renderer>().material.mainTexture = hairTextures[index];
	}
}
