using ReflectionExtension;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slider showing a real value mapped through a curve.
/// </summary>
public class LEV_CustomSlider : MonoBehaviour
{
	public Slider slider;

	public TextMeshProUGUI value;

	public string toStringFormat;

	public float minValue;

	public float maxValue;

	public AnimationCurve curve;

	public float realValue;

	public void Start()
	{
		slider = GetComponent<Slider>();
		slider.onValueChanged.AddListener(delegate
		{
			ValueChanged();
		});
	}

	/// <summary>
	/// The value is mapped to 0..1 and then passed through the curve, whereas GetRealValue passes
	/// the slider value through the curve before mapping, so the two are not exact inverses unless
	/// the curve is linear.
	/// </summary>
	public void SetSliderValue(float realValuee)
	{
		float num = Utilities.Map(realValuee, minValue, maxValue, 0f, 1f);
		slider.value = curve.Evaluate(num);
	}

	public float GetRealValue()
	{
		float a = curve.Evaluate(slider.value);
		return Utilities.Map(a, 0f, 1f, minValue, maxValue);
	}

	public void ValueChanged()
	{
		realValue = GetRealValue();
		// The label shows the curved value formatted with toStringFormat.
		value.text = realValue.ToString(toStringFormat);
	}
}
