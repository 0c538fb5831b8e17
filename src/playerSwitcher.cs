/*
 * Puts the selected bike's textures on the shared bike and body materials, using the arrays at
 * index playerNum. A missing or zero playerNum falls back to index 1.
 */
using UnityEngine;

public class playerSwitcher : MonoBehaviour
{
	public Material bodyMaterial;

	public Material bikeMaterial;

	public Texture[] bodyTextures;

	public Texture[] bikeTextures;

	private void Start ()
	{
		int playerNum = PlayerPrefs.GetInt ("playerNum");
		if (playerNum > 0) {
			this.bikeMaterial.mainTexture = this.bikeTextures [playerNum];
			this.bodyMaterial.mainTexture = this.bodyTextures [playerNum];
		} else {
			this.bikeMaterial.mainTexture = this.bikeTextures [1];
			this.bodyMaterial.mainTexture = this.bodyTextures [1];
		}
	}
}
