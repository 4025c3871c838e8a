/*
 * Routes EasyButton presses to the player's GunHanddle and the GameController: fire shoots, pause
 * stops game time, and zoom steps through a three-press cycle.
 */
using UnityEngine;

public class FireButtton : MonoBehaviour 
{
	private GunHanddle obj;
	public bool firstZoom = true;
	public bool secondZoom;
	public bool zoomOut;
	private GameController controller;

	void OnEnable()
	{
		// The event is static, so the handler is removed on disable and on destroy, and an
		// inactive button stops receiving presses.
		EasyButton.On_ButtonDown += new EasyButton.ButtonDownHandler(On_ButtonDown);	
	}

	void OnDisable()
	{
		EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
	}

	void OnDestroy()
	{
		EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
	}
	
	// Use this for initialization
	void Start () 
	{
		obj = GameObject.FindGameObjectWithTag("Player").GetComponent<GunHanddle>();
		controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void On_ButtonDown(string buttonName)
	{
		if(buttonName == "Fire Button")
		{
			obj.Shoot();
		}
		if(buttonName == "Zoom Button")
		{
			// The flags pass along in turn: the first press calls Zoom, the second ZoomAdjust(1),
			// and the third Zoom plus ZoomAdjust(-1), then the cycle starts over.
			if(firstZoom)
			{
				obj.Zoom();
				firstZoom = false;
				secondZoom = true;
			}
			else if(secondZoom)
			{
				obj.ZoomAdjust(1);
				secondZoom = false;
				zoomOut = true;
			}
			else if (zoomOut)
			{
				obj.Zoom();
				obj.ZoomAdjust(-1);
				zoomOut = false;
				firstZoom = true;
			}
		}
		if(buttonName == "Pause button")
		{
			controller.isPaused = true;
			// A time scale of 0 makes Time.deltaTime zero, which freezes every movement that
			// scales by it.
			Time.timeScale = 0;
		}
	}
}
