using UnityEngine;
using System.Collections;

public class Fading : MonoBehaviour {
	
	//1. make EMPTY 2D TEXTURE CALL IT FADETOBLACK AND DRAG IT TO IT IN THE INSPECTOR
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f; // this will control the speed of the fadeSpeed
	
	//2. Make the depth
	private int drawDepth = -1000;
	
	//3. we are gonna get our actual alpha value that we will then decrese from from 0 - 1
	
	private float alpha = 1.0f;
	
	//4. Int to direct the fade 
	
	private int fadeDir = -1;

	
	void Start()
	{

	}
	
	/// <summary>
	/// This waits 1 s, fades to the texture, then waits 3 s more and fades back out.
	/// </summary>
	public void Fade()
	{
		StartCoroutine(FaderIn(1f));
	}
	
	public void FadeIn1()
	{
		BeginFade(1);
	}
	
	public void FadeOut1()
	{
		BeginFade(-1);
	
	}

	
	IEnumerator FaderIn (float Time)
	{
		yield return new WaitForSeconds(Time);
		BeginFade(1);
		StartCoroutine(FaderOut(3f));
	}
	
	IEnumerator FaderOut (float Time)
	{
		yield return new WaitForSeconds(Time);
		BeginFade(-1);
	}
	
	//5. time to draw the texture and lower the alpha value
	
	void OnGUI ()
	{
		//fade out / in the alpha value using a direction a speed and a timer
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		
		//force (clam) the number between 0 and 1 because GUI color uses alpha values between 0 and 1
		alpha = Mathf.Clamp01(alpha);
		
		//set color of out GUI
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		//make te black texture render on top (deppest) (drawDepth)
		GUI.depth = drawDepth;
		
		//draw the texture to fit the entire screen area
		GUI.DrawTexture (new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	/// <summary>
	/// This only sets the direction, which OnGUI applies every frame. A value of 1 fades toward the
	/// texture and -1 fades away from it.
	/// </summary>
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		return (fadeSpeed);

	}
}
