/*
 * Holds a render camera, set directly or through either SetCamera overload.
 */
using UnityEngine;

public interface IUseCamera
{
	Camera RenderCamera { get; set ; }
	void SetCamera(Camera c);
	void SetCamera();
}
