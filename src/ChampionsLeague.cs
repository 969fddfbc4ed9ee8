/*
 * Picks the six Champions League teams, two per country. For the user's own country it uses the
 * actual standings, taking the top two by points. Other countries use the top two by batting plus
 * bowling ability.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChampionsLeague {

	/// <summary>
	/// Qualification means finishing first or second in the first division. The debug flag moves
	/// the check to the second division.
	/// </summary>
	public static bool isChampionsLeagueQualified() {
		int position = GameManager.currentSeason.getUserTeamLeaguePosition();
		if(GameManager.DEBUG_promoteToCLOnD2) {
			return GameManager.currentSeason.division.isSecondDivision() && (position == 1 || position == 2);	
		}
		else {
			return GameManager.currentSeason.division.isFirstDivision() && (position == 1 || position == 2);	
		}
		
	}

	public static List<Team> getChampionsLeagueTeamsFor(Country country) {
		if(GameManager.currentGame.league.country.Equals(country)) {
			return GameManager.currentGame.currentSeason.getTeamsSortedByPoints().Take(2).ToList();
		}
		if(country.Equals(Country.INDIA)) {
			return GameManager.league.indiaTeams.OrderByDescending(delegate(Team team) {
				return team.getBattingAbility() + team.getBowlingAbility();
			}).Take(2).ToList();
		}
		if(country.Equals(Country.AUSTRALIA)) {
			return GameManager.league.australiaTeams.OrderByDescending(delegate(Team team) {
				return team.getBattingAbility() + team.getBowlingAbility();
			}).Take(2).ToList();
		}
		if(country.Equals(Country.ENGLAND)) {
			return GameManager.league.englandTeams.OrderByDescending(delegate(Team team) {
				return team.getBattingAbility() + team.getBowlingAbility();
			}).Take(2).ToList();
		}
		// Reached for any country other than the user's own, India, Australia or England.
		throw new T20ShouldNotBeHereException();
	}

	/// <summary>
	/// Always lists India, Australia and England in that order. The user's team is included only if
	/// it finishes in its league's top two.
	/// </summary>
	public static List<Team> getChampionsLeagueTeams() {
		List<Team> teams = new List<Team>();
		teams.AddRange(getChampionsLeagueTeamsFor(Country.INDIA));
		teams.AddRange(getChampionsLeagueTeamsFor(Country.AUSTRALIA));
		teams.AddRange(getChampionsLeagueTeamsFor(Country.ENGLAND));
		return teams;
	}
}
