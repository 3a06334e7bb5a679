/*
 * Copies Name into mapTitle's text on each click.
 */
using UnityEngine;

public class mapName : MonoBehaviour
{
	public UILabel mapTitle;
	public string Name;

	void OnClick ()
	{
		mapTitle.text = Name;
	}
}
