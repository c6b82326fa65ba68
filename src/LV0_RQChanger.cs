/*
 * Sets a material's render queue every frame, also in edit mode, using the mesh or canvas
 * renderer's material when one is assigned. Once the time since level load is positive, it
 * destroys itself instead.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LV0_RQChanger : MonoBehaviour
{
	public Material _mat;
	public int _renderQueue;
	public MeshRenderer _meshRender;
	public CanvasRenderer canvasRender;
	void Update()
	{
		if( null != _meshRender)
		{
			_mat =  _meshRender.materials[0];
		}
		if( null != canvasRender)
		{
			_mat = canvasRender.GetMaterial();
		}
		if( null != _mat)
		{
			if (Time.timeSinceLevelLoad > 0.0f) {
				Destroy (this);
			} else {
				_mat.renderQueue = _renderQueue;										
			}
		}
	}
}
