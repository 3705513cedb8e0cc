/*
 * Drives the frog across numbered lilies. A lily tap exactly one step ahead of currentStep fires a
 * "Jamp" trigger, and a "step<n>close" custom event sends the frog back one lily. Landing, called
 * from the clips, stores the new lily and reopens input. The static step flag blocks any other
 * move until landing, and reaching lily 3 reports completion.
 */
using UnityEngine;


using Ingame;

namespace Forestry.Scenes
{
[RequireComponent(typeof(Animator))]
public class FrogWLController : MonoBehaviour {

	public static int currentStep;
	public static bool step;

	void Start () {
		// Both fields are static, so they are reset here for each new frog.
		step = false;
		currentStep = 0;
		Singleton<GameEventManager>.Instance.AddListener<WaterLiies_LiliesController.TapLilies> (OnTapHandler, gameObject);

		Singleton<GameEventManager>.Instance.AddListener<GameCustomEvent> (OnGameCustomEvent, gameObject);
        Singleton<GameEventManager>.Instance.AddListener<OnResolveLevel>(OnResolveLevelHandler, gameObject);
	}

    void OnResolveLevelHandler(OnResolveLevel e)
    {
        GetComponent<Animator>().SetBool("Final", true);
        GetComponent<Animator>().SetTrigger("Joy");
    }


	void OnGameCustomEvent(GameCustomEvent e)
	{
		// Example: with currentStep 2, only "step2close" matches, and it fires "Back1".
		if (e.args == "step" + currentStep + "close") {
			if (currentStep == 3) {
				GameObject.Find ("Hendgehog").GetComponent<Animator> ().enabled = false;
			} else if (!step) {
				GetComponent<Animator> ().SetTrigger ("Back" + (currentStep - 1));
				step = true;
			}
		}

	}

	void OnTapHandler(WaterLiies_LiliesController.TapLilies e)
	{
		// Example: on lily 0, tapping lily 1 fires "Jamp1", while tapping lily 2 is ignored.
		if (!step && e.step - currentStep == 1) {
			GetComponent<Animator> ().SetTrigger ("Jamp" + e.step);
			step = true;
		}
	}

	/// <summary>
	/// Called by the jump and back-jump clips when the frog lands on the lily of that number;
	/// lily 3 ends the crossing.
	/// </summary>
	void Landing (int lily)
	{
		currentStep = lily;
		step = false;
		if (lily == 3) {
			Singleton<LevelController>.Instance.IncrimentComplete ();
		}
	}

}
}
