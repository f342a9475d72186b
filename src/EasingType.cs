/// <summary>
/// Easing curve kinds from Step (0) through Quintic (6), numbered explicitly.
/// </summary>
public enum EasingType {
	Step = 0,
	Linear = 1,
	Sine = 2,
	Quadratic = 3,
	Cubic = 4,
	Quartic = 5,
	Quintic = 6,
}
