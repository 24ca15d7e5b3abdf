using UnityEngine;

public class AnimatorCont : MonoBehaviour {
	
	
	private Animator m_Animator;

	// Use this for initialization
	void Start () {
		// StartCrouch and Endcrouch use this cached Animator, so they only work after Start has
		// run.
		m_Animator=GetComponent<Animator>();
	
	}
	
	public void StartCrouch()
	{
		// Crouch must match a bool parameter in the Animator controller.
		m_Animator.SetBool ("Crouch", true);
	}

	public void Endcrouch()
	{
		m_Animator.SetBool ("Crouch", false);
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
