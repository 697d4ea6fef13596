using UnityEngine;
using UnityEngine.UI;

public class TimerController : MonoBehaviour {//nes apt cia kazkoki reikia yra, kai baisiai ilgai playini ir tavs pajoks

	public bool timeElapsed = false;

	[SerializeField]private float timeSpent;

	public Image Indicator;

	public float StartTime = 30f;
	
	void Awake()
	{
		timeSpent = 0f;

		Indicator.rectTransform.transform.rotation = Quaternion.identity;
	}

	public void StartThisTimer()// startini
	{
		timeElapsed = false;
		timeSpent = 0f;
		// Ticks once per second, starting one second from now; a countdown already running ends.
		CancelInvoke("Countdown");
		InvokeRepeating("Countdown",1,1);
	}
	public void StartTimer(float time) // startini su predef'd time
	{
		timeElapsed = false;
		timeSpent = 0f;
		StartTime = time;
		CancelInvoke("Countdown");
		InvokeRepeating("Countdown",1,1);
	}


	public void StopTimer()//stabdom ir nyliname is naujo
	{
		CancelInvoke("Countdown");
		timeSpent = 0f;
		Indicator.rectTransform.transform.rotation = Quaternion.identity;
		timeElapsed = false;
	}
	void Countdown()
	{
		if(StartTime - timeSpent <= 1)
		{
			CancelInvoke("Countdown");
		}

		timeSpent++;
		// Reaching StartTime marks the round as lost through CanvasManager.
		if(timeSpent >= StartTime)
		{
			timeHasElapsed();
		}
		// The dial turns an equal share of a full circle each second; 30 seconds give -12 degrees
		// per tick.
		float rotation = -(360/StartTime);
		Indicator.rectTransform.Rotate(0f,0f, rotation);
	}

	void timeHasElapsed()
	{
		timeElapsed = true;
		CanvasManager.Instance.ShowLoser();

	}

}
