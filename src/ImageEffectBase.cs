/*
 * Base for camera image effects: subclasses get a lazily built material from the assigned shader,
 * and the component disables itself when image effects or the shader are unsupported.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")] 
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	private Material m_Material;
	
	protected virtual void OnDisable()
	{
		// The getter rebuilds the material on next use after it is destroyed here.
		if(m_Material) { DestroyImmediate(m_Material); }
	}
		
	protected virtual void Start () 
	{
		if(!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}
		
		if(!shader || !shader.isSupported)
			enabled = false;
	}

	protected Material material
	{ 
		get {
			if(m_Material == null)
			{
				m_Material =  new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

}
