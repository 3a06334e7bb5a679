/*
 * Swaps between two trios on click: when s1n is active, all n objects hide and all i objects show,
 * otherwise the reverse.
 */
using UnityEngine;

public class skillInfoChange : MonoBehaviour
{
	public GameObject s1n, s1i, s2n, s2i, s3n, s3i;

	void OnClick ()
	{
	
		if (s1n.activeSelf)
		{
			s1n.SetActive(false);
			s2n.SetActive(false);
			s3n.SetActive(false);

			s1i.SetActive(true);
			s2i.SetActive(true);
			s3i.SetActive(true);
		}
		else
		{
			s1n.SetActive(true);
			s2n.SetActive(true);
			s3n.SetActive(true);

			s1i.SetActive(false);
			s2i.SetActive(false);
			s3i.SetActive(false);
		}

	}
}
