/*
 * Scrolls the renderer material's texture offset by elapsed time multiplied by scrollSpeed. Only
 * the axis flags decide the direction; offset is recomputed every frame.
 */
using UnityEngine;

public class TextureAnimation : MonoBehaviour {
	
	
	public bool xAxis;
	public bool yAxis;
	public float offset;
	public float scrollSpeed;
	Material _mat;
	
	void Start()
	{
		// renderer.material returns a per-object instance, so this scrolling does not change other
		// objects using the same material.
		_mat = renderer.material;
	}
	void Update()
	{
		if(_mat != null)
		{
			
			offset = Time.time * scrollSpeed;
		
			if(xAxis)
				_mat.mainTextureOffset = new Vector2(offset, 0);
			
			// If both flags are set, this assignment replaces the x one, so only y scrolls.
			if(yAxis)
				_mat.mainTextureOffset = new Vector2(0, offset);
		}
	}
}
