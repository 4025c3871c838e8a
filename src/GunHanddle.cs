/*
 * Aims the gun through the FPSCamera child, which Start must find first. Shoot casts a ray along
 * the camera's facing and flags the enemy or dinosaur script on the first solid collider as hit.
 * Zoom swaps the camera between its starting field of view and a zoomed one, which ZoomAdjust
 * moves in steps.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour 
{
	public float zoomedFieldOfView = 20;
	public float zoomStep = 10;
	private Camera fpsCamera;
	private float normalFieldOfView;
	private bool zoomed;

	// Use this for initialization
	void Start () 
	{
		fpsCamera = transform.FindChild("FPSCamera").GetComponent<Camera>();
		normalFieldOfView = fpsCamera.fieldOfView;
	}

	public void Shoot()
	{
		RaycastHit hit;
		if(Physics.Raycast(fpsCamera.transform.position, fpsCamera.transform.forward, out hit))
		{
			if(hit.transform.GetComponent<EnemyScript>() != null)
				hit.transform.GetComponent<EnemyScript>().isHit = true;
			if(hit.transform.GetComponent<DinosaurScript>() != null)
				hit.transform.GetComponent<DinosaurScript>().isHit = true;
			if(hit.transform.GetComponent<Dinosaur2Script>() != null)
				hit.transform.GetComponent<Dinosaur2Script>().isHit = true;
		}
	}

	public void Zoom()
	{
		zoomed = !zoomed;
		fpsCamera.fieldOfView = zoomed ? zoomedFieldOfView : normalFieldOfView;
	}

	// +1 narrows the zoomed view one step, -1 widens it back.
	public void ZoomAdjust(int direction)
	{
		// From 20 with a step of 10, +1 gives 10; while not zoomed, only the stored value changes
		// and it applies at the next Zoom.
		zoomedFieldOfView -= direction * zoomStep;
		if(zoomed)
			fpsCamera.fieldOfView = zoomedFieldOfView;
	}
}
