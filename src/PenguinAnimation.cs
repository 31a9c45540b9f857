/*
 * Plays the character's Animation clips and runs a flip-book dash effect. Start sets clip speeds
 * and begins idle. Callers reach the component through the static instance to trigger jump, death
 * or dash, and Update advances the dash texture every frame.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class PenguinAnimation : MonoBehaviour
{
	public static PenguinAnimation instance;

	public Animation pAnimation;
	public float jumpSpeed = 1f;
	public float idleSpeed = 0.5f;
	public float fallSpeed = 1f;
	public string idleClipName = "Idle";
	public string jumpClipName = "Jump";
	public string deathClipName = "fall_anim";
	public string dashClipName = "dash";
	
	public Transform dashTransform;
	public Texture[] dashTextures;
	public Material dashMaterial;
	/// <summary>
	/// -1 means the dash effect has not started; PlayDashAnimation sets it to 0.
	/// </summary>
	private int dashIndex = -1;

	void Awake()
	{
		instance = this;
	}

	void Start ()
	{
		pAnimation = gameObject.GetComponent<Animation>();
		pAnimation[idleClipName].speed = idleSpeed;
		pAnimation[jumpClipName].speed = jumpSpeed;
		// Death is optional: its speed is set, and it is played, only if the clip exists.
		if(pAnimation.GetClip(deathClipName))
			pAnimation[deathClipName].speed = fallSpeed;
		PlayIdleAnimation();
	}

	void Update ()
	{
		ComputeDashAnimation();
	}

	internal void PlayIdleAnimation()
	{
		pAnimation.CrossFade(idleClipName);
	}

	internal void PlayJumpAnimation()
	{
		pAnimation.Play(jumpClipName);
	}

	internal void PlayDeathAnimation()
	{
		if(pAnimation.GetClip(deathClipName))
			pAnimation.Play(deathClipName);
	}


	internal void PlayDashAnimation()
	{
		if(pAnimation.GetClip(dashClipName))
			pAnimation.Play(dashClipName);
		dashTransform.gameObject.SetActive(true);
		dashIndex = 0;
	}

	private void ComputeDashAnimation()
	{
		if(dashIndex >= 0)
		{
			// Each texture stays for four frames. With 3 textures, dashIndex 0–3 shows texture 0,
			// 4–7 texture 1 and 8–11 texture 2. When it reaches 12, 12/4 = 3 > 2, so it wraps to
			// 0.
			dashMaterial.mainTexture = dashTextures[dashIndex/4];
			dashIndex ++;
			if(dashIndex/4 > dashTextures.Length-1)
			{
			dashIndex = 0;

			}

		}
	}


}
