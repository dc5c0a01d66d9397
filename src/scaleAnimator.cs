/*
 * Makes the object pulse along its local x and z axes, leaving y untouched. It eases from the
 * starting scale to newScale and back, then repeats. Update starts animate, animate chains into
 * back, and back reopens canCycle so Update can begin the next cycle.
 */
using UnityEngine;
using System.Collections;

public class scaleAnimator : MonoBehaviour
{

    private Vector3 startingScale;
    public float speed = 1.85f;
    public Vector2 newScale = new Vector2(1.6f, 5.6f);
    private bool canCycle = true;

    private void Awake()
    {
        startingScale = transform.localScale;
    }

    void Update()
    {
        if (canCycle)
        {
            StartCoroutine(animate());
            canCycle = false;
	    }
    }

    private IEnumerator animate()
    {
        float t = 0.0f;

        while (t < 1.0f)
        {
            // At speed 1.85, t reaches 1 after about 0.54 s. SmoothStep clamps t at 1, so the
            // final step lands exactly on the target that the equality check below compares
            // against.
            t += Time.deltaTime * speed;
            transform.localScale = new Vector3(Mathf.SmoothStep(startingScale.x, newScale.x, t), transform.localScale.y, transform.localScale.z);
            // newScale.y drives the z axis, not y.
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, Mathf.SmoothStep(startingScale.z, newScale.y, t));
            yield return 0;
        }
        if (transform.localScale.x == newScale.x)
        {
                StartCoroutine(back());
        }
    }

    private IEnumerator back()
    {
        float t = 0.0f;

        while (t < 1.0f)
        {
            t += Time.deltaTime * speed;
            transform.localScale = new Vector3(Mathf.SmoothStep(newScale.x, startingScale.x, t), transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, Mathf.SmoothStep(newScale.y, startingScale.z, t));
            yield return 0;
        }
        if (transform.localScale.x == startingScale.x)
        {
            canCycle = true;
        }
    }
}
