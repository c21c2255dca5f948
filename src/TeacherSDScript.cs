/*
 * A menu button for the teacher character that fires triggers on a child animator and hides an
 * arrow notification once pressed.
 */
using UnityEngine;

public class TeacherSDScript : MenuButtonScript {

    public GameObject arrowNoti;


	private string currentAnimation;

	// Use this for initialization
	void Start () {
		this.currentAnimation = null;
	}

	public void onTeach(){
		this.setAnimation ("teach");
	}

	private void setAnimation(string stringInput){
		Animator animationControl = this.GetComponentInChildren<Animator> ();
		// Clears the previous trigger before setting the new one, so an unconsumed older trigger
		// cannot fire later.
		if (this.currentAnimation != null) {
			animationControl.ResetTrigger (this.currentAnimation);
		} 
		animationControl.SetTrigger (stringInput);
		this.currentAnimation = stringInput;
	}

    protected override void onButtonPressed() {
        base.onButtonPressed();
       
        arrowNoti.gameObject.SetActive(false);

    }
}
