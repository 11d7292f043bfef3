/*
 * Widens a GridLayoutGroup's horizontal spacing so the columns that fit span the RectTransform's
 * width. It does this at enable, or after time seconds when wait is set, then removes itself so it
 * runs once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CollumSpace : MonoBehaviour 
{
	float calc2;
	public bool wait;
	public float time;

	void OnEnable()
	{
		if (wait) {
			StartCoroutine (Colum ());
			return;
		}

		GridLayoutGroup grid = gameObject.GetComponent<GridLayoutGroup> ();
		float size = gameObject.GetComponent <RectTransform> ().rect.width;
		int ncol=0,i=1,j=0;
		// The loop alternately adds a cell and then a spacing; for example, width 300, cell 100
		// and spacing 10 stop at calc2 320 with ncol 2.
		while (size >=calc2)
		{
			calc2 = i * grid.cellSize.x + j * grid.spacing.x;
			if (i <= j) 
			{
				ncol = i;
				i++;
			}
			else
			{
				j++;
			}
		}
		// The leftover width is shared by the gaps; the example gives (300-200)/1 = 100.
		float res = (size - grid.cellSize.x * ncol)/Mathf.Max(ncol - 1, 1);

		grid.spacing = new Vector2 (res, grid.spacing.y);
		Destroy (this);
	}

	IEnumerator Colum()
	{
		yield return new WaitForSeconds(time);
		GridLayoutGroup grid = gameObject.GetComponent<GridLayoutGroup> ();
		float size = gameObject.GetComponent <RectTransform> ().rect.width;
		int ncol=0,i=1,j=0;
		while (size >=calc2)
		{
			calc2 = i * grid.cellSize.x + j * grid.spacing.x;
			if (i <= j) 
			{
				ncol = i;
				i++;
			}
			else
			{
				j++;
			}
		}

		float res = (size - grid.cellSize.x * ncol)/Mathf.Max(ncol - 1, 1);

		grid.spacing = new Vector2 (res, grid.spacing.y);
		Destroy (this);
	}
}
