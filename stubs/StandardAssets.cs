// Replacements for four of the engine's standard-asset scripts (SmoothFollow, MouseOrbit,
// ImageEffectBase, ImageEffects), written from their callers: plain camera moves, no damping.
using UnityEngine;
using Num = System.Numerics;

// The camera stands distance behind and height above the target, looking at it.
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance, height;

	void LateUpdate()
	{
		transform.position = target.position - target.TransformDirection(Vector3.forward) * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}

// The camera stands distance from the target, looking at it, turned round it by the mouse.
public class MouseOrbit : MonoBehaviour
{
	public Transform target;
	public float distance;
	float x, y;

	void LateUpdate()
	{
		x += Input.GetAxis("Mouse X");
		y -= Input.GetAxis("Mouse Y");
		transform.rotation = Num.Quaternion.CreateFromYawPitchRoll(x * System.MathF.PI / 180, y * System.MathF.PI / 180, 0);
		transform.position = target.position - transform.TransformDirection(Vector3.forward) * distance;
	}
}

public class ImageEffectBase : MonoBehaviour
{
	Material _material;
	public Material material { get { return _material ??= new Material(); } }
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.values["angle"] = angle;
		material.values["center"] = center;
		material.values["radius"] = radius;
		Graphics.Blit(source, destination, material);
	}
}
