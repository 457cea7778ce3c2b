/*
 * Pulses an object's x and y scale between StartScale and EndScale, after a StartWait delay, each
 * time it is enabled; z is held at 1.
 */
using UnityEngine;
using System.Collections;

public class TweenScale : MonoBehaviour
{

    public float Speed;

    public float StartScale;
    public float EndScale;
    public float StartWait;

    private bool CanStart;

    void OnEnable()
    {
        CanStart = false;
        // Each enable first snaps the scale to 20 on all axes and holds it there until Wait sets
        // CanStart.
        Vector3 myScale = new Vector3(20f, 20f, 20f);
        transform.localScale = myScale;

        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(StartWait);
        CanStart = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (CanStart == false) { return; }

        // Uses Time.time rather than the time since enable, so the pulse phase depends on overall
        // play time.
        Vector3 myScale = new Vector3(PingPong(Time.time * Speed, StartScale, EndScale),
            PingPong(Time.time * Speed, StartScale, EndScale), 1f);
        transform.localScale = myScale;
    }

    float PingPong(float aValue, float aMin, float aMax)
    {
        // Mathf.PingPong runs from 0 to the range and back, and adding aMin shifts it. With a
        // range of 1 to 1.5, an input of 0.75 gives 0.25 + 1 = 1.25.
        return Mathf.PingPong(aValue, aMax - aMin) + aMin;
    }
}
