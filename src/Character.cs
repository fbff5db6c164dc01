/*
 * Moves this object right at speed each frame and carries a camera and a MoveBack object along
 * with it, moving them in opposite directions at speedCam. The camera stops once it gets too far
 * ahead of Player or passes CameraLimit. Jumps come from the space key or a single touch, and are
 * gated by landing on Ground and a cooldown.
 */
using UnityEngine;

[System.Serializable]
public class Character : MonoBehaviour
{
	public float speed;
	public float speedCam;
	public float JumpDistance;
	public GameObject cam;
	public GameObject Player;
	public bool jump;
	public float rateJump;
	public GameObject MoveBack;
	public float smooth;
	public float CameraLimit;
	public bool Anim;
	public bool stopCam;
	private float nextJump;
	/// <summary>
	/// Player x minus camera x. For example, player 1.0 and camera 1.2 give -0.2, which is below
	/// -0.13, so the camera halts this frame.
	/// </summary>
	private float DifPositionCam;
	private bool moveCam;
	private float cpx;
	private float ppx;
	private Animator anim;
	public AudioSource JumpSound;
	
	public virtual void Start()
	{
		moveCam = true;
		stopCam = true;
		anim = ((Animator)(GetComponent(typeof(Animator))));
	}
	
	public virtual void Update()
	{
		transform.Translate(speed*Time.deltaTime,0,0);
		ppx = Player.transform.position.x;
		cpx = cam.transform.position.x;
		moveCam = true;
		DifPositionCam = ppx-cpx;
		if(!(DifPositionCam >= -0.13f))
		{
			moveCam = false;
		}
		if(!moveCam)
		{
			speedCam = 0;
		}
		if(!stopCam)
		{
			speedCam = 0;
		}
		// Once stopped, the camera takes up the player's speed again only while it is not behind and
		// the camera limit has not been passed; a speed set from outside, as by TeleportGo, holds until
		// the camera next stops.
		if(moveCam && stopCam && speedCam == 0)
		{
			speedCam = speed;
		}
		// Anim decides whether the Animator is enabled each frame. A jump clears Anim and landing
		// on Ground sets it again.
		if(Anim)
		{
			anim.enabled = true;
		}
		if(!Anim)
		{
			anim.enabled = false;
		}
		cam.transform.Translate(speedCam*Time.deltaTime,0,0);
		MoveBack.transform.Translate(-speedCam*Time.deltaTime,0,0);
		// When camera x goes past CameraLimit, stopCam is cleared and speedCam is zeroed from the
		// next frame on; only Start sets stopCam back to true here.
		if(!(cam.transform.position.x <= CameraLimit))
		{
			stopCam = false;
		}
		// A jump needs the jump flag and an expired cooldown. The touch branch below checks the
		// same flag, so space plus touch in one frame gives one jump, since this branch clears
		// jump first.
		if(Input.GetKeyDown(KeyCode.Space) && jump && !(Time.time <= nextJump))
		{
			nextJump = (Time.time + rateJump);
			rigidbody2D.velocity = ((Vector2)transform.up*JumpDistance);
			jump = false;
			Anim = false;
			JumpSound.audio.Play();
		}
		if(Input.touchCount == 1 && jump && !(Time.time <= nextJump))
		{
			nextJump = (Time.time + rateJump);
			rigidbody2D.velocity = ((Vector2)transform.up*JumpDistance);
			jump = false;
			Anim = false;
			JumpSound.audio.Play();
		}
	}
	
	public virtual void OnCollisionEnter2D(Collision2D col)
	{
		if((col.gameObject.tag) == ("Ground"))
		{
			jump = true;
			Anim = true;
		}
	}
}
