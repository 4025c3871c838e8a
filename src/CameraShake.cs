using System;
using UnityEngine;

/// <summary>
/// Shakes camTransform around the position it had when the component was enabled, so enabling it
/// starts a shake from the current rest position.
/// </summary>
public class CameraShake : MonoBehaviour {
	
	// Transform of the camera to shake. Grabs the gameObject's transform
	// if null.
	public Transform camTransform;
	
	// How long the object should shake for.
	public float shake;
	
	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	Vector3 originalPos;
	
	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable()
	{
		// Captured on enable, so Update always returns the camera to where it was before this
		// shake.
		originalPos = camTransform.localPosition;
	}

	void Update () 
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
			
			// With shake 1 and decreaseFactor 1, the shake lasts about one second of scaled time.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0.0f;
			// Snaps back every idle frame, so no offset from the last shake is left behind.
			camTransform.localPosition = originalPos;
		}
	}
}
