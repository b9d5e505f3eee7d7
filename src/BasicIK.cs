/*
 * Drives an Animator's inverse kinematics each IK pass, pulling the head's gaze and either hand
 * toward assigned target transforms while ikActive is set and releasing them when it is cleared.
 */
using UnityEngine; 
 
public class BasicIK : MonoBehaviour 
{ 
	protected Animator animator; 
	
	public bool ikActive = false; 
	public Transform rightHandObj = null; 
	public Transform LeftHandObj = null; 
	public Transform lookObj = null; 
	
	void Start () 
	{ 
		animator = GetComponent<Animator>(); 
	} 
	
	/// <summary>
	/// Called in the Animator's IK pass; weight 1 makes a goal fully match its target, overriding
	/// the animated pose.
	/// </summary>
	void OnAnimatorIK() 
	{ 
		if(animator) 
		{ 
			
			if(ikActive) 
			{ 
				if(lookObj != null) 
				{ 
					animator.SetLookAtWeight(1); 
					animator.SetLookAtPosition(lookObj.position); 
				} 
				
				if(rightHandObj != null) 
				{ 
					animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1); 
					animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1); 
					animator.SetIKPosition(AvatarIKGoal.RightHand,rightHandObj.position); 
					animator.SetIKRotation(AvatarIKGoal.RightHand,rightHandObj.rotation); 
				} 
				if(LeftHandObj != null) 
				{ 
					animator.SetIKPositionWeight(AvatarIKGoal.LeftHand,1); 
					animator.SetIKRotationWeight(AvatarIKGoal.LeftHand,1); 
					animator.SetIKPosition(AvatarIKGoal.LeftHand,LeftHandObj.position); 
					animator.SetIKRotation(AvatarIKGoal.LeftHand,LeftHandObj.rotation); 
				} 
				
			} else { 
				// Zero weights hand the right hand and head back to the animation.
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand,0); 
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0); 
				animator.SetLookAtWeight(0); 
			} 
			}
		} 
	
}
