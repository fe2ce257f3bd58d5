/*
 * Moves this object at a constant speed with iTween to a point offset 10 on x and 15 on z from
 * target, then calls onCompleteFromiTween, which plays Kick on the target's animator.
 */
using UnityEngine;

public class kingkongCar : MonoBehaviour
{
    public Transform target;
    public float speed = 1;
    void Start()
    {
        if (target == null)
        {
            Debug.LogWarning("ConstantSpeedMove is missing a transform target");
        }
        else

        iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(target.position.x+10,target.position.y,target.position.z+15), "speed", speed, "oncomplete", "onCompleteFromiTween", "easetype", iTween.EaseType.linear));
    }
    void onCompleteFromiTween()
    {
        target.GetComponent<Animator>().Play("Kick");
        Debug.Log ("ConstantSpeedMove done");
    }

}
