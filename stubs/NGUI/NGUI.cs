// Stand-in for the NGUI widgets the scripts use (global namespace, MonoBehaviours): labels,
// sprites, sliders, an input field, UIPlayTween and a TypewriterEffect that reveals its label's
// text over time. NGUI sends OnClick and OnPress to a touched widget: the host does that with
// SendMessage.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UISlider : UIWidget
{
	float sliderValue;

	/// <summary>Kept between 0 and 1.</summary>
	public float value { get { return sliderValue; } set { sliderValue = Mathf.Clamp01(value); } }
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	/// <summary>The direction of the last play.</summary>
	public bool forward;

	public void Play(bool forward)
	{
		this.forward = forward;
		if (forward && tweenTarget != null) tweenTarget.SetActive(true);
	}
}

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	bool reset = true, typing;
	float shown;

	/// <summary>True while the label's text is being revealed.</summary>
	public bool isActive { get { return reset || typing; } }

	public void ResetToBeginning() { reset = true; }

	void Update()
	{
		string text = GetComponent<UILabel>().text;
		if (reset)
		{
			reset = false;
			typing = true;
			shown = 0;
		}
		if (!typing) return;
		shown += charsPerSecond * RealTime.deltaTime;
		if (shown >= text.Length) typing = false;
	}
}

public static class RealTime
{
	public static float deltaTime { get { return Time.deltaTime; } }
}
