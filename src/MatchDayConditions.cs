/*
 * Models a match day's pitch and weather as labelled values compared by their type text. Each
 * subclass keeps private shared instances, hands one out at random, and answers its questions by
 * comparing against them. A weather temperature is rolled once, when its instance is created, so
 * later draws of the same weather reuse that temperature.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class MatchDayConditions
{
	public readonly string type;
	
	public MatchDayConditions(string type)
	{
		this.type = type;
	}

	public override string ToString()
	{
		return type;
	}
	
	/// <summary>
	/// Compares labels rather than references, so a separate object with the same type text counts
	/// as equal to a shared instance.
	/// </summary>
	public override bool Equals(System.Object obj) 
	{
		var md = obj as MatchDayConditions;
		if(md == null)
		{
			return false;
		}
		return md.type == this.type;
	}
}

[Serializable]
public class PitchConditions : MatchDayConditions
{
	private static PitchConditions CRACKED_AND_UNEVEN = new PitchConditions("Cracked and uneven");
	private static PitchConditions GREEN_BELT = new PitchConditions("Green belt");
	private static PitchConditions FLAT_TRACK = new PitchConditions("Flat track");
	
	private PitchConditions(string type) : base(type)
	{
	}
	
	public bool isCrackedAndUneven()
	{
		return Equals(CRACKED_AND_UNEVEN);
	}
	
	public bool isGreenBelt()
	{
		return Equals(GREEN_BELT);
	}
	
	public bool isFlatTrack()
	{
		return Equals(FLAT_TRACK);
	}

	public static PitchConditions generateRandomGroundConditions()
	{
		// Range(0, 3) gives 0, 1 or 2, an equal chance for each pitch, so the default branch is
		// not reached.
		switch(UnityEngine.Random.Range(0, 3))
		{
			case 0:
				return CRACKED_AND_UNEVEN;
			case 1:
				return GREEN_BELT;
			case 2:
				return FLAT_TRACK;
			default:
				throw new UnityException("Undefined pitch conditions");
		}
	}
}

[Serializable]
public class WeatherConditions :  MatchDayConditions
{
	/// <summary>
	/// Both rolls happen when the static fields are set up: the integer Range gives 20–34 for sunny
	/// and 10–21 for cloudy.
	/// </summary>
	private static WeatherConditions SUNNY = new WeatherConditions("Sunny", UnityEngine.Random.Range(20, 35));
	private static WeatherConditions CLOUDY = new WeatherConditions("Cloudy", UnityEngine.Random.Range(10, 22));

	public readonly int temperature;
	
	private WeatherConditions(string type, int temperature) : base(type)
	{
		this.temperature = temperature;
	}
	
	public bool isSunny()
	{
		if(Equals(SUNNY))
		{
			return true;
		}
		return false;
	}

	public static WeatherConditions generateRandomWeatherConditions()
	{
		// Range(0, 2) gives 0 or 1, so sunny and cloudy are equally likely.
		switch(UnityEngine.Random.Range(0, 2))
		{
			case 0:
				return SUNNY;
			case 1:
				return CLOUDY;
			default:
				throw new UnityException("Undefined weather conditions");
		}
	}
}
