/*
 * Loops an 8-second cycle, alternating a smoke clip, which hides cigar smoke and later shows mouth
 * smoke, with a rest clip that restores cigar smoke.
 */
using UnityEngine; 

public class AnimateSmoking : MonoBehaviour
{
	public GameObject cigarSmoke;
	public GameObject mouthSmoke;

	private Animation anim;

	/// <summary>
	/// Starting at 1 makes the first Play, at time 0, run the smoke half.
	/// </summary>
	private int clipNo = 1;

	private void Awake()
	{
		anim = GetComponent<Animation>();
	}

	private void Start ()
	{
		InvokeRepeating("Play",0,8);

	}


	private void Play()
	{
		if(clipNo == 0)
		{
			Rest();
			Invoke("CigarSmoke",2);

		}

		else if(clipNo == 1)
		{
			Smoke();
			cigarSmoke.SetActive(false);
			Invoke("MouthSmoke",3);
		}
	}

	private void Smoke()
	{
		clipNo = 0;
		anim.Play("007");
			}

	private void MouthSmoke()
	{
		mouthSmoke.SetActive(true);
		Invoke("OffMouthSmoke",6);
	}

	private void OffMouthSmoke()
	{
		mouthSmoke.SetActive(false);
	}

	private void Rest()
	{
		clipNo = 1;
		anim.Play("00711");
	}

	private void CigarSmoke()
	{
		cigarSmoke.SetActive(true);
	}

}
