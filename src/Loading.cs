/*
 * Runs the loading screen: it starts the scene load and a staggered logo animation, then places
 * and animates the status text. Each click or simulated controller press replaces that text with a
 * random quip or hides it. animText fades a quip by copying the material color, which the text's
 * animation drives, into the TextMesh.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	AsyncOperation async;	
	
	void Start ()
	{
		// Asynchronously load a scene interactively
		StartCoroutine("Loadd");
		StartCoroutine("Loadd2");
		
		// Places the text near the top-left corner, at 1% of screen width and 99% of screen
		// height, one unit in front of the camera.
		GameObject.Find("text").transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width*.01f, Screen.height*.99f, 1));
		GameObject.Find("Mask").animation["LoadingGlowLogo"].speed = 2;
		GameObject.Find("Mask").animation.Play("LoadingGlowLogo");
	}
	void Update ()
	{
		if (Input.GetMouseButtonDown (0) || MogaCursorScript.simulateMouseButtonDown) {
			GameObject.Find("text").animation.Stop();
			// The range is 0 to 15, so each of the five quips has a 2 in 16 chance, and values 10
			// to 15 hide the text instead.
			int randTemp = Random.Range(0,16);
			if(randTemp < 2)
			{
				GameObject.Find("text").GetComponent<TextMesh>().text = "Stop Clicking!!\nIm working!!!";
				StartCoroutine("animText");
			}
			else if(randTemp < 4)
			{
				GameObject.Find("text").GetComponent<TextMesh>().text = "Leave me Alone!!!";
				StartCoroutine("animText");
			}
			else if(randTemp < 6)
			{
				GameObject.Find("text").GetComponent<TextMesh>().text = "I wont load any faster\nno matter how much you click!";
				StartCoroutine("animText");
			}
			else if(randTemp < 8)
			{
				GameObject.Find("text").GetComponent<TextMesh>().text = "I don't think we're\nin kansas anymore!";
				StartCoroutine("animText");
			}
			else if(randTemp < 10)
			{
				GameObject.Find("text").GetComponent<TextMesh>().text = "These aren't the\ndroids you're looking for!";
				StartCoroutine("animText");
			}
			else
			{
				GameObject.Find("text").GetComponent<TextMesh>().renderer.enabled = false;
			}
		}
	}
	IEnumerator animText(){
		GameObject.Find("text").renderer.enabled = true;
		GameObject.Find("text").animation.Play();
		TextMesh t = GameObject.Find("text").GetComponent<TextMesh>();
		yield return new WaitForSeconds(0.01f);
		while(true)
		{
			// Copies the material color into the text every two frames and stops once its alpha
			// reaches exactly zero.
			t.color = t.transform.renderer.material.color;
			yield return null;
			yield return null;
			if(t.color.a == 0)
				break;
		}
	}
	
	IEnumerator Loadd2()
	{
		GameObject.Find("assault1").animation.Play();
		// Each assault piece starts 0.4 seconds after the previous one, so Bam plays 2 seconds
		// after the first.
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("assault2").animation.Play();
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("assault3").animation.Play();
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("assault4").animation.Play();
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("assault5").animation.Play();
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("Bam").animation.Play();
	}

	IEnumerator Loadd()
	{
		yield return null; // To let Loading screen appear
		// Survival mode goes straight to PlayScene. Otherwise, a missing Tutorial key leads to
		// StoryScene; if the key is set, a pending restart leads to StartScene and anything else
		// to PlayScene.
		if(BeginScript.Survival != 1)
		{
			if(PlayerPrefs.HasKey("Tutorial"))
			{
				if(PauseScript.restart)
				{
					PauseScript.restart = false;
					async = Application.LoadLevelAsync("StartScene");
				}
			else
				{
					PauseScript.restart = false;
					async = Application.LoadLevelAsync("PlayScene");
				}
			}
			else
				async = Application.LoadLevelAsync("StoryScene");
		}
		else
			async = Application.LoadLevelAsync("PlayScene");
		yield return new WaitForSeconds(0.3f);
	}
}
