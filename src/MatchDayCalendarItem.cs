/*
 * A scheduled match between two teams on CalendarItem's date, with conditions assigned after
 * construction and used to name the favoured style of play.
 */
using System;
using UnityEngine;
using Object = System.Object;

[Serializable]
public class MatchDayCalendarItem : CalendarItem {
	//the home team
	public Team homeTeam;

	//the away team
	public Team awayTeam;

	//the match number
	public int matchNumber;

	//the weather conditions
	public WeatherConditions weatherConditions;

	//the pitch conditions
	public PitchConditions pitchConditions;
	
	public MatchDayCalendarItem(Team homeTeam, Team awayTeam, int matchNumber, DateTime dateTime) : base(dateTime){
		this.homeTeam = homeTeam;
		this.awayTeam = awayTeam;
		this.matchNumber = matchNumber;
	}

	public bool isUserTeamGame() {
		return homeTeam.isUserTeam () || awayTeam.isUserTeam ();
	}

	/// <summary>
	/// A flat track wins over a cracked one, and anything else means pace. pitchConditions has to
	/// be assigned first, because the constructor leaves it null.
	/// </summary>
	public string getIdealConditions() {
		if (pitchConditions.isFlatTrack()) {
			return "Batting";
		} else if (pitchConditions.isCrackedAndUneven()) {
			return "Spin Bowling";
		} else {
			return "Pace Bowling";
		}
	}

	public override string ToString() {
		return "" + matchNumber + " " + homeTeam.name + " " + awayTeam.name;
	}
}
