/*
 * Controls the player's runner, but only in single mode or when this device owns it in multi mode.
 * Collision callbacks record ground contact by object name. Update reads keys and the public
 * handlers, and FixedUpdate turns the resulting flags into forces. Drifting fills a bar that
 * grants up to two N2O charges, each worth 5 s at doubled top speed. Drifts and the first track
 * contact grant sprint charges. Reaching CubeOfDestination saves the finish time, shows a rank and
 * opens a video 5 s later.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class Runner : MonoBehaviour 
{
	/// <summary>
	/// Static and shared by all runners; only an owned runner's FixedUpdate writes its local x
	/// here.
	/// </summary>
	public static float distanceTraveled;
	
	public float acceleOfRunner;
	public float acceleOfRunnerAir;

	public float acceleOfDrifting;
	/// <summary>
	/// True while X is held. FixedUpdate then pushes upward by acceleOfDrifting, but on the ground
	/// only above an x speed of 3.
	/// </summary>
	bool bIsDrifting;
	
	float velocityOfRunner;
	public float maxVelocity;
	public float maxVelocityAir;
	
	/// <summary>
	/// touchingTrack and touchingHider are kept by the collision callbacks; Update merges them into
	/// touchingPlatform every frame.
	/// </summary>
	bool touchingTrack;
	bool touchingHider;
	bool touchingPlatform;
	bool touchingBog;
	
	public string nameOfTrack;
	public string nameOfHider;
	public string nameOfBog;
	
	public float jumpForce;
	public float jumpForceX;
	/// <summary>
	/// 0 on the ground and 1 once airborne, then 2 and 3 after the extra air jumps. At 3, further
	/// presses do nothing until landing.
	/// </summary>
	int numberOfJump;
	public float levelOfJump;
	public float plusOfSecondJump;
	public float valueOfSecondJump;
	
	public float glideVelocityY;

	bool bIsHighSpeed;
	/// <summary>
	/// N2O charges, kept between 0 and 2 and mirrored by the two icons in UpdateN2o.
	/// </summary>
	int sumOfN2o = 0;
	public UISlider progressbar;
	public GameObject objN2o1;
	public GameObject objN2o2;
	public GameObject objEffectOfHighSpeed;
	float StartTimeOfDrifting;
	/// <summary>
	/// While it is 0 the timer label is not updated, and the finish time is measured from it.
	/// </summary>
	public float startTimeOfRunner;
	float endTimeOfRunner;
	
	bool bIsSprinting = false;
	bool bIsStartSprinting = false;
	/// <summary>
	/// Sprint charges. Each grant stamps startTimeOfCanSprint, and Update starts draining them once
	/// more than 1 s has passed since that stamp.
	/// </summary>
	int sumOfCanSprint = 0;
	float startTimeOfCanSprint;
	float startTimeOfSprinting;
	/// <summary>
	/// Set by SprintKeyUp so that the running Sprint coroutine, when it ends, leaves bIsSprinting
	/// alone and only clears this flag.
	/// </summary>
	bool bIsCanceledSprinting = false;
	
	public UILabel mLabelTime;
	public UILabel mLabelEndTime;
	public UILabel mLabelEvaluation;
	public UILabel mLabelVelocity;
	public GameObject objPanelEndTime;
	public GameObject objPanelRanking;
	public GameObject objButtonSprint;
	public GameObject objButtonHighSpeed;
	
	public AudioClip audioJump1;
	public AudioClip audioJump2;
	public AudioClip audioJump3;
	public AudioClip audioShotSprint;
	public AudioClip audioSprint;
	public AudioClip audioDrift;
	
	string nameOfVideo;
	public GameObject objDialogVideo1;
	public GameObject objDialogVideo2;
	public GameObject objDialogVideo3;
	public GameObject objDialogVideo4;
	public GameObject objDialogVideo5;
	
	/// <summary>
	/// Disabling stops Update and FixedUpdate for remote copies, yet those methods repeat the same
	/// ownership test.
	/// </summary>
	void Awake()
	{
		// 多设备模式，如果本设备不是控制设备，则我们需要禁用输入控制脚本
		if (GameManager.gameMode == GameManager.GameMode.Multi && !networkView.isMine) 
			enabled = false;
	}
	
	// Use this for initialization
	void Start () 
	{
		// GameObject.Find skips inactive objects, so each panel is found before it is deactivated
		// and is later shown again through the stored reference.
		if ((GameManager.gameMode == GameManager.GameMode.Single) || (GameManager.gameMode == GameManager.GameMode.Multi && networkView.isMine))
		{
			progressbar = GameObject.Find("Progress Bar").GetComponent<UISlider>();
			objN2o1 = GameObject.Find("Sprite (N2O)1");
			objN2o2 = GameObject.Find("Sprite (N2O)2");
			objEffectOfHighSpeed = GameObject.Find("PlaneSprintEffect");
			objEffectOfHighSpeed.SetActive(false);
			
			mLabelTime = GameObject.Find("Label_Time2").GetComponent<UILabel>();
			mLabelEndTime = GameObject.Find ("Label_EndTime2").GetComponent<UILabel>();
			mLabelEvaluation = GameObject.Find ("Label_Evaluation").GetComponent<UILabel>();
			mLabelVelocity = GameObject.Find("Label_Velocity2").GetComponent<UILabel>();
			objPanelEndTime = GameObject.Find("Panel_EndTime");
			objPanelEndTime.SetActive(false);
			objPanelRanking = GameObject.Find("Panel_Ranking");	
			objPanelRanking.SetActive(false);
			objButtonSprint = GameObject.Find("Button_Sprint");
			objButtonHighSpeed = GameObject.Find("Button_HighSpeed");
			
			Debug.Log("startTimeOfRunner = " + startTimeOfRunner);
			progressbar.sliderValue = 0;
			objN2o1.SetActive(false);
			objN2o2.SetActive(false);
			
			objDialogVideo1 = GameObject.Find("Panel_Video1");
			objDialogVideo2 = GameObject.Find("Panel_Video2");
			objDialogVideo3 = GameObject.Find("Panel_Video3");
			objDialogVideo4 = GameObject.Find("Panel_Video4");
			objDialogVideo5 = GameObject.Find("Panel_Video5");
			objDialogVideo1.SetActive(false);
			objDialogVideo2.SetActive(false);
			objDialogVideo3.SetActive(false);
			objDialogVideo4.SetActive(false);
			objDialogVideo5.SetActive(false);
		}
	}
	

	
	// Update is called once per frame
	void Update () 
	{
		if ((GameManager.gameMode == GameManager.GameMode.Single) || (GameManager.gameMode == GameManager.GameMode.Multi && networkView.isMine))
		{
			if (touchingTrack || touchingHider)
			{
				touchingPlatform = true;
			}
			else
			{
				touchingPlatform = false;
			}
			// The sprint button shows on the ground with a charge outside high speed, or at any
			// time during a sprint.
			if ((touchingPlatform && sumOfCanSprint > 0&& !bIsHighSpeed) || bIsSprinting)
			{
				objButtonSprint.SetActive(true);
			}
			else
			{
				objButtonSprint.SetActive(false);
			}
			if (sumOfN2o > 0 && !bIsHighSpeed)
			{
				objButtonHighSpeed.SetActive(true);
			}
			else
			{
				objButtonHighSpeed.SetActive(false);
			}
			if (mLabelVelocity)
			{
				mLabelVelocity.text = (rigidbody.velocity.x*10).ToString("F2");
			}
			if (startTimeOfRunner != 0 && mLabelTime)
			{
				mLabelTime.text = (Time.timeSinceLevelLoad - startTimeOfRunner).ToString("F2");
			}
			
			
			// The stamp does not move on decrement, so after 1 s one charge is lost per frame. Two
			// charges granted at t=10 are both gone within two frames after t=11.
			if (Time.timeSinceLevelLoad - startTimeOfCanSprint > 1.0f && sumOfCanSprint > 0)
			{
				sumOfCanSprint--;
			}
		
			// Leaving the ground without jumping counts as the first jump, so only the air jumps
			// remain.
			if (touchingPlatform)
			{
				numberOfJump = 0;
			}
			else if (numberOfJump == 0)
			{
				numberOfJump = 1;	
			}
			
			if (Input.GetKeyDown(KeyCode.Comma))
			{	
				JumpKeyDown();
			}
			if (Input.GetKey(KeyCode.Comma))
			{	
				JumpKeying();
			}
			if (Input.GetKeyDown(KeyCode.X))
			{	
				DriftKeyDown();
			}
			if (Input.GetKey(KeyCode.X))
			{		
				DriftKeying();
			}
			if (Input.GetKeyUp(KeyCode.X))
			{		
				DriftKeyUp();
			}
			
			// At exactly 1 the bar is consumed; a charge is added only below 2, but the bar resets
			// either way.
			if (progressbar.sliderValue == 1)
			{
				if (sumOfN2o < 2)
				{
					sumOfN2o++;
				}
				UpdateN2o();
				progressbar.sliderValue = 0;
			}
			if (Input.GetKeyDown(KeyCode.Z))
			{	
				HighSpeedAbout();
			}
			if (Input.GetKeyDown(KeyCode.Period))
			{
				SprintKeyDown();
			}
			if (Input.GetKeyUp(KeyCode.Period))
			{
				SprintKeyUp();
			}
			
			if (bIsHighSpeed || bIsSprinting)
			{
				objEffectOfHighSpeed.SetActive(true);
			}
			else
			{
				objEffectOfHighSpeed.SetActive(false);
			}
			
			
		}
	}
	
	IEnumerator HighSpeed()
	{
		// Doubles the cap for 5 s, then halves it back: 10 becomes 20, then 10 again.
		// HighSpeedAbout's !bIsHighSpeed check keeps two runs from stacking.
		maxVelocity += maxVelocity;
		bIsHighSpeed = true;
		if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
		{
			audio.PlayOneShot(audioSprint, 1.0f);
		}
		yield return new WaitForSeconds(5f);
		bIsHighSpeed = false;
		maxVelocity = maxVelocity/2;
		
	}
	
	IEnumerator Sprint()
	{
		bIsSprinting = true;
		sumOfCanSprint --;
		
		if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
		{
			audio.PlayOneShot(audioShotSprint, 1.0f);
		}
		yield return new WaitForSeconds(0.4f);
		// If the key was released and pressed again within 0.4 s, this flag is still set. The
		// first coroutine then clears only the flag, and the second sprint keeps running until its
		// own coroutine ends.
		if (!bIsCanceledSprinting)
		{
			bIsSprinting = false;
		}
		else
		{
			bIsCanceledSprinting = false;
		}
		
	}
	
	void FixedUpdate ()
	{
		if ((GameManager.gameMode == GameManager.GameMode.Single) || (GameManager.gameMode == GameManager.GameMode.Multi && networkView.isMine))
		{
		
			distanceTraveled = transform.localPosition.x;
			velocityOfRunner = rigidbody.velocity.x;
			
			// On the ground below maxVelocity, acceleOfRunner applies. Otherwise, in the air or on
			// the ground at or above the cap, acceleOfRunnerAir applies up to maxVelocityAir, or
			// twice that during high speed.
			if (touchingPlatform && velocityOfRunner < maxVelocity)
			{
				rigidbody.AddForce(acceleOfRunner, 0, 0, ForceMode.Acceleration);
			}
			else if (!bIsHighSpeed)
			{
				if (velocityOfRunner  < maxVelocityAir)
				{
					rigidbody.AddForce(acceleOfRunnerAir, 0, 0, ForceMode.Acceleration);
				}
			}
			else
			{
				if (velocityOfRunner  < maxVelocityAir*2)
				{
					rigidbody.AddForce(acceleOfRunnerAir, 0, 0, ForceMode.Acceleration);
				}
			}
		
			if (bIsDrifting)
			{
				if (touchingPlatform)
				{
					if (velocityOfRunner  > 3)
					{
						rigidbody.AddForce(0, acceleOfDrifting, 0, ForceMode.Acceleration);
					}
				}
				else 
				{
					rigidbody.AddForce(0, acceleOfDrifting, 0, ForceMode.Acceleration);	
				}
			}
			
			// This is added on top of the base force, with a cap 1 above maxVelocity.
			if (bIsSprinting && velocityOfRunner  < maxVelocity+1)
			{
				rigidbody.AddForce(acceleOfRunner+2, 0, 0, ForceMode.Acceleration);
			}
		}
	}
	
	void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.name == nameOfTrack)
		{	
			touchingTrack = true;
			// startTimeOfCanSprint is 0 only until its first stamp, so this grant happens once per
			// level.
			if (startTimeOfCanSprint == 0)
			{
				startTimeOfCanSprint = Time.timeSinceLevelLoad;
				sumOfCanSprint ++;
			}
		}	
		
		if (collision.gameObject.name == nameOfHider)
		{	
			touchingHider = true;
		}
		if (collision.gameObject.name == nameOfBog )
		{
			touchingBog = true;
		}
		
	}
	
	void OnCollisionExit(Collision collision)
	{
		if (collision.gameObject.name == nameOfTrack)
		{	
			touchingTrack = false;
		}	
		
		if (collision.gameObject.name == nameOfHider)
		{	
			touchingHider = false;
		}
		if (collision.gameObject.name == nameOfBog )
		{
			touchingBog = false;
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		// Triggers reach the disabled copies too, so only the owning runner saves and shows its finish.
		if (collider.gameObject.name == "CubeOfDestination" && ((GameManager.gameMode == GameManager.GameMode.Single) || (GameManager.gameMode == GameManager.GameMode.Multi && networkView.isMine)))
		{
			// The last-time key is rewritten on every finish, while the fastest-time key is only
			// ever lowered.
			endTimeOfRunner = Time.timeSinceLevelLoad-startTimeOfRunner;
			
			if (!PlayerPrefs.HasKey("DR_EndTimeOfRunner"))
			{
				Debug.Log ("哈希DR_EndTimeOfRunner不存在: " + endTimeOfRunner);
				PlayerPrefs.SetFloat("DR_EndTimeOfRunner", endTimeOfRunner);
			}
			else
			{
				Debug.Log ("哈希DR_EndTimeOfRunner存在: PlayerPrefs.GetFloat： " + PlayerPrefs.GetFloat("DR_EndTimeOfRunner"));
				PlayerPrefs.SetFloat("DR_EndTimeOfRunner", endTimeOfRunner); 
				Debug.Log ("哈希DR_EndTimeOfRunner被改写： PlayerPrefs.GetFloat： " + PlayerPrefs.GetFloat("DR_EndTimeOfRunner"));
			}
			if (!PlayerPrefs.HasKey("DR_FastEndTimeOfRunner"))
			{
				Debug.Log ("哈希DR_FastEndTimeOfRunner不存在: " + endTimeOfRunner);
				PlayerPrefs.SetFloat("DR_FastEndTimeOfRunner", endTimeOfRunner);
			}
			else
			{
				Debug.Log ("哈希DR_FastEndTimeOfRunner存在: PlayerPrefs.GetFloat： " + PlayerPrefs.GetFloat("DR_FastEndTimeOfRunner"));
				if (endTimeOfRunner < PlayerPrefs.GetFloat("DR_FastEndTimeOfRunner"))
				{
					PlayerPrefs.SetFloat("DR_FastEndTimeOfRunner", endTimeOfRunner); 
					Debug.Log ("哈希DR_FastEndTimeOfRunner被改写： PlayerPrefs.GetFloat： " + PlayerPrefs.GetFloat("DR_FastEndTimeOfRunner"));
				}
			}
			
			
			objPanelEndTime.SetActive(true);
			objPanelRanking.SetActive(true);
			mLabelEndTime.text = endTimeOfRunner.ToString();
			 
			// These are the same bands GameManager uses for its ghosts: a 90 s finish reads third
			// place and picks video3, and anything under 65 is first.
			if (endTimeOfRunner >= 130)
			{
				mLabelEvaluation.text = "最后一名！目标:超越猪八戒！加油啊！！";
				nameOfVideo = "video1";
			}
			else if (endTimeOfRunner >= 100)
			{
				mLabelEvaluation.text = "第四名！超越了猪八戒！";
				nameOfVideo = "video2";
			}
			else if (endTimeOfRunner >= 80)
			{
				mLabelEvaluation.text = "第三名！超越了沙和尚！";
				nameOfVideo = "video3";
			}
			else if (endTimeOfRunner >= 65)
			{
				mLabelEvaluation.text = "第二名！超越了白龙马！";
				nameOfVideo = "video4";
			}
			else
			{
				mLabelEvaluation.text = "第一名！超越了孙悟空！你是跑神！！";
				nameOfVideo = "video5";
			}
				
			StartCoroutine("VideoAutoPlay");	
		}
	}
	
	/// <summary>
	/// After 5 s, this shows the panel matching nameOfVideo, which OnTriggerEnter always sets, and
	/// passes the same string to Application.OpenURL.
	/// </summary>
	IEnumerator VideoAutoPlay()
	{
		yield return new WaitForSeconds(5.0f);
		if (nameOfVideo != string.Empty)
		{
			Debug.Log ("PlayVideo:" + nameOfVideo);
			if (nameOfVideo == "video1")
			{
				objDialogVideo1.SetActive(true);
			}
			else if (nameOfVideo == "video2")
			{
				objDialogVideo2.SetActive(true);
			}
			else if (nameOfVideo == "video3")
			{
				objDialogVideo3.SetActive(true);
			}
			else if (nameOfVideo == "video4")
			{
				objDialogVideo4.SetActive(true);
			}
			else if (nameOfVideo == "video5")
			{
				objDialogVideo5.SetActive(true);
			}
			Application.OpenURL(nameOfVideo);
		}
	}
	
	void UpdateN2o()
	{
		switch (sumOfN2o)
		{
		case 0:
			objN2o1.SetActive(false);
			objN2o2.SetActive(false);
			break;
		case 1:
			objN2o1.SetActive(true);
			objN2o2.SetActive(false);
			break;
		case 2:
			objN2o1.SetActive(true);
			objN2o2.SetActive(true);
			break;
		default:
			objN2o1.SetActive(false);
			objN2o2.SetActive(false);
			break;
		}
	}
	
	
	public void JumpKeyDown()
	{
		// The first jump's sound plays even when not on the ground, but the impulse and the count
		// step need contact.
		if (numberOfJump == 0)
		{
			if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
			{
				audio.PlayOneShot(audioJump1, 0.3f);
			}
			if (touchingPlatform)
			{
				rigidbody.AddForce(jumpForceX, jumpForce, 0, ForceMode.Impulse);
				numberOfJump =1;
			}
		}
		else if (numberOfJump == 1)
		{
			if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
			{
				audio.PlayOneShot(audioJump2, 0.3f);
			}
			// If the runner is still rising faster than levelOfJump, the boost adds to its speed;
			// otherwise it sets a fixed speed. With levelOfJump 2, plusOfSecondJump 3 and
			// valueOfSecondJump 8, a y speed of 5 becomes 8, and so does -1.
			if (rigidbody.velocity.y > levelOfJump)
			{
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y + plusOfSecondJump,0);
			}
			else
			{
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, valueOfSecondJump, 0);
			}
			numberOfJump = 2;
			
		}
		else if (numberOfJump == 2)
		{
			if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
			{
				audio.PlayOneShot(audioJump3, 0.3f);
			}
			if (rigidbody.velocity.y > levelOfJump)
			{
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y + plusOfSecondJump, 0);
			}
			else
			{
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, valueOfSecondJump, 0);
			}
			numberOfJump = 3;
		}
	
	}
	public void JumpKeying()
	{
		if (!touchingPlatform)
		{
			// Holding the key while falling faster than 1 replaces the vertical speed with
			// glideVelocityY, giving a slower descent.
			if(rigidbody.velocity.y < -1.0)
			{
				rigidbody.velocity = new  Vector3(rigidbody.velocity.x, glideVelocityY, rigidbody.velocity.z);
			}
		}
	}
	public void DriftKeyDown()
	{
		if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
		{
			audio.PlayOneShot(audioDrift, 0.3f);
		}
		StartTimeOfDrifting = Time.timeSinceLevelLoad;
	}
	public void DriftKeying()
	{
		transform.localScale = new Vector3(1f, 0.5f, 1f);
		bIsDrifting = true;
		
		if (touchingPlatform)
		{
			// The fill rate is x speed × 0.125 per second, so at speed 8 the bar fills in one
			// second.
			progressbar.sliderValue += rigidbody.velocity.x * 0.05f * 2.5f * Time.deltaTime;
		}
	}
	public void DriftKeyUp()
	{
		bIsDrifting = false;
		if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
		{
			// Stop halts everything on this AudioSource, including one-shot clips.
			audio.Stop();
		}
		transform.localScale = new Vector3(1f, 1f, 1f);
		// A drift held longer than 0.2 s earns a sprint charge and restarts its 1 s expiry window.
		if (Time.timeSinceLevelLoad - StartTimeOfDrifting > 0.2f)
		{
			startTimeOfCanSprint = Time.timeSinceLevelLoad;
			sumOfCanSprint++;
		}
	}
	public void HighSpeedAbout()
	{
		if (sumOfN2o > 0 && !bIsHighSpeed)
		{
			sumOfN2o --;
			StartCoroutine("HighSpeed");
		}
		// The icons are refreshed even when no charge was spent.
		UpdateN2o();	
	}
	public void SprintKeyDown()
	{
		// A sprint needs a charge, ground contact and no sprint already running.
		if (sumOfCanSprint > 0 && !bIsSprinting && touchingPlatform)
		{
			StartCoroutine("Sprint");
		}
	}
	public void SprintKeyUp()
	{
		if (bIsSprinting)
		{
			bIsSprinting = false;
			bIsCanceledSprinting = true;
		}
	}
}
