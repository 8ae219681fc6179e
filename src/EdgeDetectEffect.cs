/*
 * Edge-detection image effect that passes threshold squared to the shader, so 0.2 becomes 0.04,
 * then blits the frame.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase
{
	public float threshold = .2f;
	
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		material.SetFloat("_Treshold", threshold*threshold);
		Graphics.Blit (source, destination, material);
	}
}
