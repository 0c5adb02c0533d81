/*
 * Drops Time.timeScale to slowdownFactor and, while the game is not paused, raises it back to 1
 * over slowdownLenght unscaled seconds.
 */
using UnityEngine;

public class TimeSlowManager : MonoBehaviour {

	public float slowdownFactor = 0.05f;
	public float slowdownLenght = 3;

	void Update(){

		if(!GameController.GameIsPaused){
			if (Time.timeScale < 1f){
				// The ramp is linear. With a length of 3, a scale of 0.05 reaches 1 after about
				// 2.85 real seconds.
				Time.timeScale += (1f / slowdownLenght) * Time.unscaledDeltaTime;
				Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);
			} 
		}
		
	}

	public   void DoSlowMotion()
	{

			Time.timeScale = slowdownFactor;
			slowdownLenght = 3;
			Invoke ("ResetTimeScale",3.0f);
	}
	public   void DoSlowMotionTuto(float length)
	{
		
		Time.timeScale = slowdownFactor;
		slowdownLenght= length;
	}

	public   void ResetTimeScale()
	{
		Time.timeScale = 1;
	}

}
