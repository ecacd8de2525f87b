/*
 * Checks once a second whether this skid mark has lost its parent. Once detached, it waits
 * persistTime seconds, fades its material alpha over fadeDuration, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkidTrail : MonoBehaviour {

    [SerializeField]
    private float persistTime;
    [SerializeField]
    private float fadeDuration;

    private float startAlpha;

    IEnumerator Start() {
        while(true) {
            yield return new WaitForSeconds(1);

            if(transform.parent == null) {
                Color startCol = gameObject.GetComponent<Renderer>().material.color;
                yield return new WaitForSeconds(persistTime);

                float t = Time.time;

                while(Time.time < t + fadeDuration) {
                    float a = Mathf.InverseLerp(t, t + fadeDuration, Time.time);
                    // Only alpha is scaled: halfway through the fade, a is 0.5, so alpha is half
                    // its starting value.
                    gameObject.GetComponent<Renderer>().material.color = startCol * new Color(1, 1, 1, 1 - a);
                    yield return null;
                }

                Destroy(gameObject);
            }
        }
    }
}
