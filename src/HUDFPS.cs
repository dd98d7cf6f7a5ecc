using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	
	private float accum   = 0.0f; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	void Start()
	{
		timeleft = updateInterval;

		// Font size follows screen height: 1080 pixels gives size 54.
		GetComponent<GUIText>().fontSize = Screen.height/20;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds one frame's instantaneous FPS scaled by timeScale; the interval average is this sum
		// over frames.
		accum += (Time.timeScale)/Time.deltaTime;
		++frames;
		if (timeleft <= 0.0)
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;



			string format = System.String.Format("{0:F2} FPS",fps);
			guiText.text = format;
			
			// Below 15 shows red, below 25 yellow, otherwise green.
			if(fps < 15)
				guiText.material.color = Color.red;
			else if(fps < 25)
				guiText.material.color = Color.yellow;
			else
				guiText.material.color = Color.green;
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
