/*
 * Sizes the object's BoxCollider2D to its RectTransform's sizeDelta, zeroes the collider's
 * horizontal offset while keeping the vertical one, then removes this component. With time zero
 * this happens in the first LateUpdate; otherwise the Time coroutine does the same after waiting
 * time seconds.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class ResizeCollider : MonoBehaviour {

    public float time;

    public void LateUpdate()
    {
        if (time != 0)
            StartCoroutine(Time());

        else
        {
            gameObject.GetComponent<BoxCollider2D>().size = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y);
            gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0f, gameObject.GetComponent<BoxCollider2D>().offset.y);
            // Removing the component ends further LateUpdate calls, so the resize is done once per
            // component.
            Destroy(this);
        }
    }

    IEnumerator Time()
    {
        yield return new WaitForSeconds(time);
        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y);
        gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0f, gameObject.GetComponent<BoxCollider2D>().offset.y);
        Destroy(this);
    }
}
