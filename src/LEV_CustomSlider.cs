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
	/// it through the curve after mapping, so the two are not exact inverses unless the curve is
	/// linear.
	/// </summary>
	public void SetSliderValue(float realValuee)
	{
		float num = Utilities.Map(realValuee, minValue, maxValue, 0f, 1f);
		slider.value = curve.Evaluate(num);
	}

	public float GetRealValue()
	{
		float a = Utilities.Map(slider.value, 0f, 1f, minValue, maxValue);
		return curve.Evaluate(a);
	}

	public void ValueChanged()
	{
		realValue = GetRealValue();
		// The label shows the curved value formatted with toStringFormat.
		value.text = realValue.ToString(toStringFormat);
	}
}
