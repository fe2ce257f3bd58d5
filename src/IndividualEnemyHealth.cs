using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy.Controllers;


public class IndividualEnemyHealth : MonoBehaviour {

	public Image healthimage;
	public bool isDead;

	// Use this for initialization
	void Start () {

		isDead = false;

	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void ReduceEnemyHealth()
	{
		// Each hit takes 0.2 of the bar, so a full bar empties in about five hits.
		healthimage.fillAmount -= 0.2f;
		// A dead enemy's range trigger can still be hit, so only the first empty bar counts a kill.
		if(healthimage.fillAmount <= 0 && isDead == false)
		{
			isDead = true;
			// Either movement component may be missing; only those attached are disabled.
			if(GetComponent<SplineController>())
			    GetComponent<SplineController>().enabled = false;
			if(GetComponent<UnityEngine.AI.NavMeshAgent>())
			    GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
			// With no body or capsule left, the dead enemy takes no more body hits.
			Destroy(GetComponent<Rigidbody>());
			Destroy(GetComponent<CapsuleCollider>());
			GetComponent<Animator>(). Play("Death");
			GameObject.Find ("MenusHandler").GetComponent<GamePlayMenuHandler> ().EnemyCount ();
		}
	}
}
