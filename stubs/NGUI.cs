// A small working replacement for the NGUI asset: a label's text, and showing or hiding a widget.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
