/*
 * Rotates its GameObject via iTween after a half-second delay, then removes itself; a static flag
 * shared by all instances marks slides in progress.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour
{
    private float angle;
    private float time;
    private float speed;
    private string axis;

    public SlideEffect(float angle, float time, float speed, string axis)
    {
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed = speed;
    }

    public static bool isSlideEffectDone = true;


    // Use this for initialization
    void Start()
    {
        StartCoroutine(slideEffect(angle, time, speed, axis));
    }
    IEnumerator slideEffect(float angle, float time, float speed, string axis)
    {
        isSlideEffectDone = false;
        yield return new WaitForSeconds(0.5f);
        // The axis string becomes the iTween key, so "z" rotates to angle around z; on completion
        // iTween calls rotateDone on this object.
        iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time, "speed", speed, "onComplete", "rotateDone", "onCompleteTarget", gameObject));
        yield return new WaitForSeconds(time);
        // Only this component is removed, after time seconds; the GameObject stays.
        Destroy(gameObject.GetComponent<SlideEffect>());
    }
    public static void rotateDone()
    {
        isSlideEffectDone = true;
    }
    ~SlideEffect()
    {
        angle = 0;
        speed = 0;
        time = 0;
        axis = null;
    }
    // Update is called once per frame
    void Update()
    {
        

    }
}
