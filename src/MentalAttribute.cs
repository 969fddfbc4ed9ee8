/*
 * Mental traits are held as shared instances and drawn in two steps. A coin flip chooses the
 * positive or negative side, then each of that side's two traits has a 1 in 10 chance, with
 * Regular otherwise. For example, Cool under pressure comes up 1/2 × 1/10 = 1/20 of the time, and
 * Regular 8/10 of the time.
 */
using System;
using UnityEngine;

[Serializable]
public class MentalAttribute : PlayerAttribute
{
	public static MentalAttribute COOL_UNDER_PRESSUE = new MentalAttribute("Cool under pressure");
	public static MentalAttribute DETERMINED_TO_WIN = new MentalAttribute("Determined to win");
	
	public static MentalAttribute CRACKS_UNDER_PRESSURE = new MentalAttribute("Cracks under pressure");
	public static MentalAttribute PRONE_TO_MISTAKES = new MentalAttribute("Prone to mistakes");
	
	/// <summary>
	/// Its label is the same as PlayerAttribute.REGULAR, and Equals compares labels, so the two
	/// count as equal.
	/// </summary>
	public static MentalAttribute REGULAR = new MentalAttribute("Regular");
	
	/// <summary>
	/// A private constructor limits instances to the ones created inside this class.
	/// </summary>
	private MentalAttribute(string attr) : base(attr)
	{
	}
	
	public static MentalAttribute getRandomMentalAttribute()
	{
		switch(UnityEngine.Random.Range(0, 2))
		{
			case 0:
				return getPositiveMentalAttribute();
			case 1:
				return getNegativeMentalAttribute();
			default:
				throw new UnityException("Unsupported mental attribute");
		}
	}
	
	private static MentalAttribute getPositiveMentalAttribute()
	{
		switch(UnityEngine.Random.Range(0, 10))
		{
			case 0:
				return COOL_UNDER_PRESSUE;
			case 1:
				return DETERMINED_TO_WIN;
			default:
				return REGULAR;
		}
	}
	
	private static MentalAttribute getNegativeMentalAttribute()
	{
		switch(UnityEngine.Random.Range(0, 10))
		{
			case 0:
				return CRACKS_UNDER_PRESSURE;
			case 1:
				return PRONE_TO_MISTAKES;
			default:
				return REGULAR;
		}
	}
}
