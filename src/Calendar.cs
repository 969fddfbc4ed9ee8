/*
 * Builds two season schedules of 16 match dates each by picking one random day inside each of 16
 * fixed, non-overlapping day windows: April to June for the regular season and September to
 * November for the Champions League. Both methods call UnityEngine.Random.Range with ints, whose
 * upper bound is exclusive, and each window starts after the previous one ends. Each returned list
 * is therefore already in date order with no repeated day. The year is used as given, so a
 * seasonYear that DateTime rejects throws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Calendar {
	public static List<DateTime> getRegularSeasonCalendar(int seasonYear) {
		List<DateTime> fixtures = new List<DateTime>();

		// Range(18, 20) returns 18 or 19, never 20; the highest day any window can give is 28 in
		// May, so every date built here is valid.
		fixtures.Add(new DateTime(seasonYear, 4, Random.Range(18, 20)));
		fixtures.Add(new DateTime(seasonYear, 4, Random.Range(22, 24)));
		fixtures.Add(new DateTime(seasonYear, 4, Random.Range(25, 28)));
		fixtures.Add(new DateTime(seasonYear, 5, Random.Range(1, 3)));
		fixtures.Add(new DateTime(seasonYear, 5, Random.Range(5, 7)));
		fixtures.Add(new DateTime(seasonYear, 5, Random.Range(8, 11)));
		fixtures.Add(new DateTime(seasonYear, 5, Random.Range(13, 16)));
		fixtures.Add(new DateTime(seasonYear, 5, Random.Range(17, 20)));
		fixtures.Add(new DateTime(seasonYear, 5, Random.Range(21, 24)));
		fixtures.Add(new DateTime(seasonYear, 5, Random.Range(26, 29)));
		fixtures.Add(new DateTime(seasonYear, 6, Random.Range(1, 4)));
		fixtures.Add(new DateTime(seasonYear, 6, Random.Range(5, 8)));
		fixtures.Add(new DateTime(seasonYear, 6, Random.Range(9, 13)));
		fixtures.Add(new DateTime(seasonYear, 6, Random.Range(14, 18)));
		fixtures.Add(new DateTime(seasonYear, 6, Random.Range(19, 23)));
		fixtures.Add(new DateTime(seasonYear, 6, Random.Range(24, 28)));

		return fixtures;
	}

	public static List<DateTime> getChampionsLeagueCalendar(int seasonYear) {
		List<DateTime> fixtures = new List<DateTime>();

		// Uses the same 16 day windows as the regular season, moved to September through November.
		fixtures.Add(new DateTime(seasonYear, 9, Random.Range(18, 20)));
		fixtures.Add(new DateTime(seasonYear, 9, Random.Range(22, 24)));
		fixtures.Add(new DateTime(seasonYear, 9, Random.Range(25, 28)));
		fixtures.Add(new DateTime(seasonYear, 10, Random.Range(1, 3)));
		fixtures.Add(new DateTime(seasonYear, 10, Random.Range(5, 7)));
		fixtures.Add(new DateTime(seasonYear, 10, Random.Range(8, 11)));
		fixtures.Add(new DateTime(seasonYear, 10, Random.Range(13, 16)));
		fixtures.Add(new DateTime(seasonYear, 10, Random.Range(17, 20)));
		fixtures.Add(new DateTime(seasonYear, 10, Random.Range(21, 24)));
		fixtures.Add(new DateTime(seasonYear, 10, Random.Range(26, 29)));
		fixtures.Add(new DateTime(seasonYear, 11, Random.Range(1, 4)));
		fixtures.Add(new DateTime(seasonYear, 11, Random.Range(5, 8)));
		fixtures.Add(new DateTime(seasonYear, 11, Random.Range(9, 13)));
		fixtures.Add(new DateTime(seasonYear, 11, Random.Range(14, 18)));
		fixtures.Add(new DateTime(seasonYear, 11, Random.Range(19, 23)));
		fixtures.Add(new DateTime(seasonYear, 11, Random.Range(24, 28)));

		return fixtures;
	}
}
