using UnityEngine;

public class UVControl : MonoBehaviour {

	// UV Animation
	public float uvAnimationTileX = 1f;//Lower the amount the less Offset the textures are.
	public float uvAnimationTileY = 1f;//Lower the amount the less Offset the textures are.
	public float framesPerSecond = 0.1f;		
	void  Update ()
	{
	//Controls the Texture offset for object with attached shaders that use offsets.
		
		// Calculate UV offset
		float index = Time.time * framesPerSecond;
		index = index % (uvAnimationTileX * uvAnimationTileY);//Animates the texture
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);//Size of one tile
		float u = index % uvAnimationTileX;
		float v = index / uvAnimationTileX;
		Vector2 uvOffset = new Vector2(u * size.x, 1.0f - size.y - v * size.y);
		
		// Set Value
		renderer.material.SetTextureOffset("_MainTex", - uvOffset);//Coords to the main texture
		renderer.material.SetTextureScale("_MainTex", size);//Scale of the main texture
		renderer.material.SetTextureOffset("_BumpMap", uvOffset);//Coords to the bump texture
		renderer.material.SetTextureScale("_BumpMap", size);//Scale of the bump texture
	
	}
}
