/*
 * Loops an Animator between two swim states. Start calls first, and first and anim_Switch each set
 * the bools and then schedule the other after 2.5 seconds.
 */
using UnityEngine;

public class Menu_Anim : MonoBehaviour {
	public Animator Anm;

	// Use this for initialization
	void Start () {
		Anm = transform.GetComponent<Animator> ();
		Anm.SetBool ("SwimIdle", false);
		Invoke ("first", 0.0f);
		}
		void anim_Switch()
		{
		Anm.SetBool ("SwimIdle", false);
		Anm.SetBool ("swim 2", false);
		Anm.SetBool ("swim 3", true);
		Invoke ("first", 2.5f);
		}
		void first()
		{
		Anm.SetBool ("SwimIdle", false);
		Anm.SetBool ("swim 2", true);
		Anm.SetBool ("swim 3", false);
		Invoke ("anim_Switch", 2.5f);


		}
}
