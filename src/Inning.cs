/*
 * Plays one side's batting innings ball by ball and keeps its score, wickets, overs and commentary
 * text. A caller opens each over with newOver, which takes the bowler from the bowling lineup. It
 * then calls bowlOneBall, which gets a result from BallResultComputer and records it as runs or a
 * wicket on the totals, the over and the batter. After that, postBallBowledCleanup brings in the
 * next batter and swaps ends after the sixth ball. The striker, non-striker and their fields live
 * in static StaticInningState, and bat1/bat2 mirror those two batters so each slot keeps its own
 * aggression value.
 */
using System.Collections.Generic;

[System.Serializable]
public class Inning
{
    public readonly Team battingTeam;
    public readonly Team bowlingTeam;
    public readonly BattingEleven battingEleven;
    public readonly BowlingEleven bowlingEleven;
    public readonly List<Over> overs;
    /// <summary>
    /// Holds which player bowls each over; newOver and getCurrentBowler look it up by over number,
    /// starting at 1.
    /// </summary>
    public readonly BowlingLineup bowlingLineup;

    private Bowler currentBowler;

    public Batter bat1; // Used to store couple of batters below
    public Batter bat2;

    /// <summary>
    /// Aggression belongs to the slot, not the player: when a new batter takes bat1 or bat2 after a
    /// wicket, that slot's value resets to NEUTRAL1, and bowlOneBall uses bat1's value when the
    /// striker is bat1 and bat2's otherwise.
    /// </summary>
    public int bat1AggressionValue = AggressionLevel.NEUTRAL1.value;
    public int bat2AggressionValue = AggressionLevel.NEUTRAL1.value;

    /// <summary>
    /// Index in battingEleven of the next batter to come in, starting after the two openers. After
    /// n wickets it is n + 2; the tenth wicket brings nobody in, so the highest index read is 10.
    /// </summary>
    private int nextBatsman = 2;

    public int runsScored;
    /// <summary>
    /// Marks a dismissal in ball results; the run results handled are 0, 1, 2, 3, 4 and 6, so -1
    /// cannot be mistaken for runs.
    /// </summary>
    public const int WICKET = -1;
    public int wickets;

    public string previousBallBowledDescription = "Let's get started!";
    public int previousBallBowledResult;
    /// <summary>
    /// Set by every bowlOneBall and cleared by postBallBowledCleanup, so extra cleanup calls for
    /// the same ball do nothing.
    /// </summary>
    public bool needsToRunCleanup;

    public Over currentOver;

    /// <summary>
    /// Taken from the striker in wicket(), before postBallBowledCleanup puts the next batter in
    /// that place.
    /// </summary>
    public Batter lastWicket;

    /// <summary>
    /// Builds both elevens from the teams' starting elevens, picks the bowling lineup and puts the
    /// first two batters and default fields into StaticInningState. That static state is
    /// overwritten here, so creating an Inning resets the striker and fields that every other
    /// reader sees.
    /// </summary>
    public Inning(Team battingTeam, Team bowlingTeam)
    {
        this.battingTeam = battingTeam;
        this.bowlingTeam = bowlingTeam;

        this.overs = new List<Over>();

        var battingTeamStartingEleven = battingTeam.getStartingEleven();
        var bowlingTeamStartingEleven = bowlingTeam.getStartingEleven();

        this.battingEleven = new BattingEleven(battingTeamStartingEleven);
        this.bowlingEleven = new BowlingEleven(bowlingTeamStartingEleven);

        // A user bowling side takes its lineup from the current game's saved lineup through copy;
        // a computer side gets the default lineup built from its own eleven, with 0 as the second
        // argument.
        if (bowlingTeam.isUserTeam())
        {
            this.bowlingLineup = new BowlingLineup();
            this.bowlingLineup.copy(GameManager.currentGame.bowlingLineup);
        }
        else
        {
            this.bowlingLineup = new BowlingLineup();
            this.bowlingLineup.assignDefaultBowlingLineup(this.bowlingEleven.players, 0);
        }

        // Index 0 opens on strike and index 1 off strike; bat1 and bat2 refer to the same two
        // batters so aggression can be matched to the striker.
        StaticInningState.onStrike = bat1 = battingEleven[0];
        StaticInningState.offStrike = bat2 = battingEleven[1];
        StaticInningState.onStrike.onStrike();
        StaticInningState.offStrike.offStrike();

        // Both fields start as getDefaultField(true), the argument postBallBowledCleanup passes
        // while isPowerPlay holds.
        StaticInningState.onStrikeField = FieldSetup.getDefaultField(true);
        StaticInningState.offStrikeField = FieldSetup.getDefaultField(true);
    }

    /// <summary>
    /// Between overs it looks ahead: before the first over or after a full one it asks the lineup
    /// for the next over's bowler, so that bowler can be shown before newOver runs. Example: with
    /// the 4th over full it looks up over 5. Mid-over it returns the bowler newOver chose.
    /// </summary>
    public Bowler getCurrentBowler()
    {
        // After twenty complete overs there is no next over, so the last bowler is returned
        // instead of a lookup for over 21.
        if (getOversCompleted() == 20)
            return currentBowler;

        if (isBeforeFirstOver() || isEndOfOver())
            return bowlingEleven.getBowlerForPlayer(bowlingLineup.getBowlerForOver(getOversCompleted() + 1));
        else
            return currentBowler;
    }

    public bool isFirstInning()
    {
        // Decided by runtime type; InningState relies on this to cast to FirstInning or
        // SecondInning.
        return this.GetType() == typeof(FirstInning);
    }

    public bool hasInningStarted()
    {
        // newOver alone does not count as a start; the first over must hold at least one ball.
        return this.overs != null && this.overs.Count > 0 && this.overs[0].numBallsBowledIncludeExtras() > 0;
    }

    public bool isPowerPlay()
    {
        // An over counts only when its sixth ball is in, so the sixth over's last ball is still
        // bowled in the powerplay and the phase ends right after it.
        return this.getOversCompleted() < 6;
    }

    /// <summary>
    /// Numbers the new over from 1, appends it, makes the lineup's bowler for that number current
    /// and records the over on that bowler. Callers open an over only when isBeforeFirstOver or
    /// isEndOfOver holds, since this starts a new over whatever the state of the current one.
    /// </summary>
    public void newOver()
    {
        this.currentOver = new Over(this.overs.Count + 1);
        this.overs.Add(this.currentOver);
        this.currentBowler = this.bowlingEleven.getBowlerForPlayer(this.bowlingLineup.getBowlerForOver(this.overs.Count));
        this.currentBowler.addOver(this.currentOver);
    }

    public bool isEndOfOver()
    {
        return this.currentOver != null && this.currentOver.isEndOfOver();
    }

    public bool isBeforeFirstOver()
    {
        return this.currentOver == null;
    }

    /// <summary>
    /// Ends when the 20th over holds six balls or ten wickets have fallen, and never before the
    /// first over opens; virtual so subclasses can add conditions.
    /// </summary>
    public virtual bool isEndOfInning()
    {
        if (this.currentOver == null) return false;
        return (this.overs.Count == 20 && this.currentOver.isEndOfOver()) || this.wickets == 10;
    }

    /// <summary>
    /// Needs an open over from newOver, since it writes to currentOver and uses currentBowler. It
    /// gets the result from BallResultComputer using the striker, bowler, striker's field, the
    /// phase from InningState and the striker's aggression, then records a wicket or runs with a
    /// commentary line. Bringing in a new batter and the end-of-over swap are left to
    /// postBallBowledCleanup, which callers run next.
    /// </summary>
    public int bowlOneBall()
    {
        int result = BallResultComputer.computeResult(
            StaticInningState.onStrike,
            this.currentBowler,
            StaticInningState.onStrikeField,
            InningState.computeInningState(this),
            (StaticInningState.onStrike == bat1) ? AggressionLevel.getAggressionLevel(this.bat1AggressionValue) : AggressionLevel.getAggressionLevel(this.bat2AggressionValue)
        );

        if (result == Inning.WICKET)
        {
            // The kind of dismissal is drawn here, apart from the computed result, and its
            // commentary uses the striker's field, which is still in place because wicket() swaps
            // no one.
            var wicketTaken = generateRandomWicket();
            this.previousBallBowledDescription = getWicketTakenDescription(wicketTaken.reason);
            wicket(wicketTaken);
        }
        else
        {
            // The commentary is picked before the runs are recorded, since an odd number of runs
            // swaps the striker and his field.
            this.previousBallBowledDescription = getShotPlayedDescription(result);
            scoreRuns(result);
        }

        this.previousBallBowledResult = result;
        this.needsToRunCleanup = true;

        return result;
    }

    /// <summary>
    /// Finishes a ball by changing who bats: a replacement after a wicket and the swap of ends
    /// after the sixth ball. It does nothing unless bowlOneBall ran since the last call.
    /// </summary>
    public void postBallBowledCleanup()
    {
        if (!this.needsToRunCleanup)
            return;

        this.needsToRunCleanup = false;

        // New batsman
        if (this.previousBallBowledResult == Inning.WICKET && this.wickets != 10)
        {
            // The newcomer takes the dismissed striker's slot, bat1 or bat2, and comes in on
            // strike with neutral aggression. At ten wickets the innings is over and nobody comes
            // in.
            if (StaticInningState.onStrike == bat1)
            {
                StaticInningState.onStrike = bat1 = battingEleven[nextBatsman++];
                bat1AggressionValue = AggressionLevel.NEUTRAL1.value;
            }
            else
            {
                StaticInningState.onStrike = bat2 = battingEleven[nextBatsman++];
                bat2AggressionValue = AggressionLevel.NEUTRAL1.value;
            }

            // isPowerPlay is read after the ball is recorded, so a wicket on the sixth over's last
            // ball gives getDefaultField(false).
            StaticInningState.onStrikeField = FieldSetup.getDefaultField(this.isPowerPlay());
            StaticInningState.onStrike.onStrike();
        }

        // Switch batsmen if end of the over
        if (this.isEndOfOver())
        {
            // This runs after a wicket too, so a batter arriving on an over's last ball ends up
            // off strike. A single off the sixth ball swaps once in scoreRuns and again here, so
            // the same batter faces the next over.
            StaticInningState.switchBatsmen();
        }
    }

    public float getOversRemaining()
    {
        // Example: 12 overs done and 3 balls into the 13th gives 8 - 3/6 = 7.5.
        float oversRemaining = 20 - this.getOversCompleted(); // full overs remaining
        
        // getCurrentOverBallsBowledExcludeExtras is 0 for a full over, and getOversCompleted
        // already counts a full over, so this subtraction only matters for an open over.
        if (this.currentOver != null && !this.currentOver.isEndOfOver())
        {
            oversRemaining -= this.getCurrentOverBallsBowledExcludeExtras() / 6.0f;
        }

        return oversRemaining;
    }

    /// <summary>
    /// Counts full overs only. Example: 13 overs in the list with the 13th on 3 balls gives 12;
    /// once the 13th has 6 balls it gives 13.
    /// </summary>
    public int getOversCompleted()
    {
        if (this.currentOver == null)
            return 0;
        if (this.currentOver.isEndOfOver())
            return this.overs.Count;
        return this.overs.Count - 1;
    }

    public int getCurrentOverBallsBowledExcludeExtras()
    {
        if (this.currentOver == null || this.currentOver.isEndOfOver())
            return 0;

        return this.currentOver.numBallsBowledExcludeExtras();
    }

    public int getCurrentOverBallsBowledIncludeExtras()
    {
        if (this.currentOver == null || this.currentOver.isEndOfOver())
            return 0;

        return this.currentOver.numBallsBowledIncludeExtras();
    }

    /// <summary>
    /// Both parts read 0 balls for a full over, so the 13th over on 2 balls reads (12.2) and a full
    /// 13th reads (13.0), not (12.6).
    /// </summary>
    public string getOversReadable()
    {
        if (this.currentOver == null)
            return "(0.0)";

        return "(" + getOversCompleted() + "." + this.getCurrentOverBallsBowledExcludeExtras() + ")";
    }

    /// <summary>
    /// Unity's int Range excludes the upper bound, so the draw of 0 to 7 weights bowled 3 in 8, lbw
    /// 2 in 8, caught 2 in 8 and run out 1 in 8. The catcher or run-out fielder is any index 0 to
    /// 10 of the bowling eleven, the bowler included; a run out records no bowler.
    /// </summary>
    private Wicket generateRandomWicket()
    {
        var whichType = UnityEngine.Random.Range(0, 8);
        switch (whichType)
        {
            case 0:
            case 1:
            case 2:
                return new Wicket(WicketReason.BOWLED, StaticInningState.onStrike, this.currentBowler, null);
            case 3:
            case 4:
                return new Wicket(WicketReason.LBW, StaticInningState.onStrike, this.currentBowler, null);
            case 5:
            case 6:
                var bowlerCatching = this.bowlingEleven[UnityEngine.Random.Range(0, 11)];
                return new Wicket(WicketReason.CAUGHT, StaticInningState.onStrike, this.currentBowler, bowlerCatching.player);
            case 7:
                var bowlerRunOut = this.bowlingEleven[UnityEngine.Random.Range(0, 11)];
                return new Wicket(WicketReason.RUN_OUT, StaticInningState.onStrike, null, bowlerRunOut.player);
        }

        throw new UnexpectedSwitchCaseException();
    }

    /// <summary>
    /// Records the runs as one ball on the total, the striker and the over. Odd runs swap ends at
    /// once, so after a three the other batter faces the next ball.
    /// </summary>
    private void scoreRuns(int runs)
    {
        this.runsScored += runs;
        StaticInningState.onStrike.scoreRuns(runs);
        this.currentOver.scoreRuns(runs);

        if (runs % 2 != 0)
            StaticInningState.switchBatsmen();
    }

    /// <summary>
    /// Records the dismissal as a ball on the over and against the striker; the striker stays in
    /// StaticInningState until postBallBowledCleanup replaces them.
    /// </summary>
    private void wicket(Wicket wicket)
    {
        lastWicket = StaticInningState.onStrike;
        
        this.wickets += 1;
        this.currentOver.wicket(wicket);
        StaticInningState.onStrike.wicket(wicket);
    }

    /// <summary>
    /// Maps a run result to its commentary list; 5 or any other value reaches the default and
    /// throws, so results must be one of the listed counts.
    /// </summary>
    private string getShotPlayedDescription(int result)
    {
        List<string> chosenList;
        switch (result)
        {
            case 0: // no run
                chosenList = this.getAllowedNoRuns();
                break;
            case 1: // one run
                chosenList = this.getAllowedOneRuns();
                break;
            case 2: // two runs
                chosenList = this.getAllowedTwoRuns();
                break;
            case 3: // three runs
                chosenList = this.getAllowedThreeRuns();
                break;
            case 4: // four
                chosenList = this.getAllowedFourStrings();
                break;
            case 6: // six
                chosenList = this.getAllowedSixStrings();
                break;
            default: throw new UnexpectedSwitchCaseException();
        }

        // Every list ends with entries added unconditionally, so it is never empty and the random
        // index is always valid.
        return chosenList[UnityEngine.Random.Range(0, chosenList.Count)];
    }

    // Wickets
    private List<string> wicketCleanBowledStrings = new List<string>(new string[] {
        "Clean bowled!",
        "Completely beaten! Bowled!",
        "Right through him! Out!"
    });

    private List<string> wicketLBWStrings = new List<string>(new string[] {
        "Caught right in front! LBW!",
        "He's missed that completely! LBW!"
    });

    private List<string> wicketRunOut = new List<string>(new string[] {
        "Run out... That's good fielding in the deep!",
        "A sharp throw from the deep and he's run out!"
    });

    /// <summary>
    /// Bowled, lbw and run out use fixed lists; caught lines depend on the striker's field. Any
    /// other reason throws.
    /// </summary>
    private string getWicketTakenDescription(WicketReason reason)
    {
        switch (reason)
        {
            case WicketReason.BOWLED:
                return this.wicketCleanBowledStrings[UnityEngine.Random.Range(0, wicketCleanBowledStrings.Count)];
            case WicketReason.CAUGHT:
                var allowedCaughtStrings = this.getAllowedCaughtStrings();
                return allowedCaughtStrings[UnityEngine.Random.Range(0, allowedCaughtStrings.Count)];
            case WicketReason.LBW:
                return this.wicketLBWStrings[UnityEngine.Random.Range(0, wicketLBWStrings.Count)];
            case WicketReason.RUN_OUT:
                return this.wicketRunOut[UnityEngine.Random.Range(0, wicketRunOut.Count)];
        }

        throw new UnexpectedSwitchCaseException();
    }

    /// <summary>
    /// Offers a dot-ball line for each listed close or ring position in the striker's field, plus
    /// two leave or miss lines that are always present.
    /// </summary>
    private List<string> getAllowedNoRuns()
    {
        var returnList = new List<string>();

        if (doesFieldContain(FieldingPosition.MID_ON))
            returnList.Add("Driven straight to mid on. No runs.");

        if (doesFieldContain(FieldingPosition.MID_OFF))
            returnList.Add("Driven straight to mid off. No runs.");

        if (doesFieldContain(FieldingPosition.SHORT_FINE_LEG))
            returnList.Add("Flicked striaght to short fine leg. No runs.");

        if (doesFieldContain(FieldingPosition.SHORT_THIRD_MAN))
            returnList.Add("Glided straight to short third man. No runs.");

        if (doesFieldContain(FieldingPosition.COVERS))
            returnList.Add("Driven straight to covers. No runs.");

        if (doesFieldContain(FieldingPosition.POINT))
            returnList.Add("Cut straight to point. No runs.");

        if (doesFieldContain(FieldingPosition.SQUARE_LEG))
            returnList.Add("Flicked straight to square leg. No runs.");

        if (doesFieldContain(FieldingPosition.MID_WICKET))
            returnList.Add("Flicked straight to mid wicket. No runs.");

        if (doesFieldContain(FieldingPosition.EXTRA_COVER))
            returnList.Add("Driven straight to extra cover. No runs.");

        // With any slip set, one call in four also adds the two dropped-catch lines, which then
        // share the random pick with the rest.
        if (doesFieldContain(FieldingPosition.FIRST_SLIP) || doesFieldContain(FieldingPosition.SECOND_SLIP) || doesFieldContain(FieldingPosition.THIRD_SLIP))
        {
            if (UnityEngine.Random.Range(0, 4) == 0)
            {
                returnList.Add("He's edged that!. It's dropped at slip!");
                returnList.Add("Edged... and it's dropped at slip!");
            }
        }

        returnList.Add("Good delivery! He's left it alone.");
        returnList.Add("Good delivery! He's missed that completely!");

        return returnList;
    }

    /// <summary>
    /// Singles are described as hit to the set outfield positions, with two quick-single lines
    /// always available.
    /// </summary>
    private List<string> getAllowedOneRuns()
    {
        var returnList = new List<string>();

        if (doesFieldContain(FieldingPosition.LONG_ON))
            returnList.Add("Driven down to long on. One run.");
        if (doesFieldContain(FieldingPosition.LONG_OFF))
            returnList.Add("Driven down to long off. One run.");
        if (doesFieldContain(FieldingPosition.DEEP_MID_WICKET))
            returnList.Add("Driven down to deep mid wicket. One run.");
        if (doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("Flicked down to fine leg. One run.");
        if (doesFieldContain(FieldingPosition.DEEP_COVER))
            returnList.Add("Driven to deep cover. One run.");
        if (doesFieldContain(FieldingPosition.DEEP_EXTRA_COVER))
            returnList.Add("Driven to extra cover. One run.");
        if (doesFieldContain(FieldingPosition.DEEP_POINT))
            returnList.Add("Cut to deep point. One run.");
        if (doesFieldContain(FieldingPosition.DEEP_BACKWARD_SQUARE_LEG))
            returnList.Add("Flicked to deep backward square. One run.");

        if (doesFieldContain(FieldingPosition.THIRD_MAN))
            returnList.Add("Glided down to third man. One run.");
        if (doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("Flicked down to fine leg. One run.");

        returnList.Add("Defended onto the leg side. Quick single.");
        returnList.Add("Defended onto the off side. Quick single.");

        return returnList;
    }

    /// <summary>
    /// Twos can go past an inner fielder or to an outfielder, so both kinds of set position add
    /// lines.
    /// </summary>
    private List<string> getAllowedTwoRuns()
    {
        var returnList = new List<string>();

        if (doesFieldContain(FieldingPosition.MID_ON))
            returnList.Add("Driven past mid on. Two runs!");
        if (doesFieldContain(FieldingPosition.MID_OFF))
            returnList.Add("Driven past mid off. Two runs!");
        if (doesFieldContain(FieldingPosition.COVERS))
            returnList.Add("Driven past covers. Two runs!");
        if (doesFieldContain(FieldingPosition.MID_WICKET))
            returnList.Add("Driven past mid wicket. Two runs!");
        if (doesFieldContain(FieldingPosition.LONG_ON))
            returnList.Add("Driven down to long on - Two runs!");
        if (doesFieldContain(FieldingPosition.LONG_OFF))
            returnList.Add("Driven down to long off - Two runs!");
        if (doesFieldContain(FieldingPosition.DEEP_MID_WICKET))
            returnList.Add("Driven down to deep mid wicket - Two runs!");
        if (doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("Flicked down to fine leg! Two runs!");
        if (doesFieldContain(FieldingPosition.DEEP_COVER))
            returnList.Add("Driven to deep cover - Two runs!");
        if (doesFieldContain(FieldingPosition.DEEP_EXTRA_COVER))
            returnList.Add("Driven to extra cover - Two runs!");
        if (doesFieldContain(FieldingPosition.DEEP_POINT))
            returnList.Add("Cut to deep point - Two runs!");
        if (doesFieldContain(FieldingPosition.DEEP_BACKWARD_SQUARE_LEG))
            returnList.Add("Flicked to deep backward square - Two runs!");
        if (doesFieldContain(FieldingPosition.THIRD_MAN))
            returnList.Add("Glided down to third man - Two runs!");
        if (doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("Flicked down to fine leg - Two runs!");

        returnList.Add("Driven to the offside. Two runs.");
        returnList.Add("Driven to the legside. Two runs.");

        return returnList;
    }

    private List<string> getAllowedThreeRuns()
    {
        var returnList = new List<string>();

        if (doesFieldContain(FieldingPosition.LONG_ON))
            returnList.Add("Driven down to long on - Three runs!");
        if (doesFieldContain(FieldingPosition.LONG_OFF))
            returnList.Add("Driven down to long off - Three runs!");
        if (doesFieldContain(FieldingPosition.DEEP_MID_WICKET))
            returnList.Add("Driven down to deep mid wicket - Three runs!");
        if (doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("Flicked down to fine leg! Three runs!");
        if (doesFieldContain(FieldingPosition.DEEP_COVER))
            returnList.Add("Driven to deep cover - Three runs!");
        if (doesFieldContain(FieldingPosition.DEEP_EXTRA_COVER))
            returnList.Add("Driven to extra cover - Three runs!");
        if (doesFieldContain(FieldingPosition.DEEP_POINT))
            returnList.Add("Cut to deep point - Three runs!");
        if (doesFieldContain(FieldingPosition.DEEP_BACKWARD_SQUARE_LEG))
            returnList.Add("Flicked to deep backward square - Three runs!");
        if (doesFieldContain(FieldingPosition.THIRD_MAN))
            returnList.Add("Glided down to third man - Three runs!");
        if (doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("Flicked down to fine leg - Three runs!");

        returnList.Add("Driven to the offside. Three runs.");
        returnList.Add("Driven to the legside. Three runs.");

        return returnList;
    }

    /// <summary>
    /// Only the long on, long off, deep mid wicket and fine leg lines need those fielders set; four
    /// lines are always offered.
    /// </summary>
    private List<string> getAllowedSixStrings()
    {
        var returnList = new List<string>();

        if (doesFieldContain(FieldingPosition.LONG_ON))
            returnList.Add("Smashed over long on! Six!");
        if (doesFieldContain(FieldingPosition.LONG_OFF))
            returnList.Add("Smashed over long off! Six!");
        if (doesFieldContain(FieldingPosition.DEEP_MID_WICKET))
            returnList.Add("Smashed over deep mid wicket! Six!");
        if (doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("He's flicked it over fine leg's head! Six Runs!");

        returnList.Add("Smashed over cover! Six Runs!");
        returnList.Add("Smashed over point! Six Runs!");
        returnList.Add("Square cut over third man. Six!");
        returnList.Add("Smashed over the bowlers head. Six runs!");

        return returnList;
    }

    /// <summary>
    /// Boundary lines mostly need the deep position to be empty, since a four goes where no fielder
    /// is; the midwicket and long on line instead needs both set, as a gap between them.
    /// </summary>
    private List<string> getAllowedFourStrings()
    {
        var returnList = new List<string>();

        if (!doesFieldContain(FieldingPosition.THIRD_MAN))
            returnList.Add("Glided down to third man. Four!");
        if (!doesFieldContain(FieldingPosition.FINE_LEG))
            returnList.Add("Worked down to fine leg. Four!");
        if (!doesFieldContain(FieldingPosition.DEEP_POINT))
            returnList.Add("Over point! Four Runs!");
        if (!doesFieldContain(FieldingPosition.DEEP_COVER))
            returnList.Add("Over the covers. Four Runs!");
        if (!doesFieldContain(FieldingPosition.DEEP_MID_WICKET))
            returnList.Add("Over midwicket! Four Runs!");
        if (!doesFieldContain(FieldingPosition.LONG_ON))
            returnList.Add("Hit straight back over mid on. Four Runs!");
        if (!doesFieldContain(FieldingPosition.LONG_OFF))
            returnList.Add("Hit straight back over mid off. Four Runs!");
        if (!doesFieldContain(FieldingPosition.DEEP_SQUARE_LEG))
            returnList.Add("Flicked over square leg. Four Runs!");
        if (!doesFieldContain(FieldingPosition.DEEP_EXTRA_COVER))
            returnList.Add("Smashed over extra! Four Runs!");
        if (doesFieldContain(FieldingPosition.DEEP_MID_WICKET) && doesFieldContain(FieldingPosition.LONG_ON))
            returnList.Add("Finds the gap between midwicket & long on. Four!");

        returnList.Add("Straight back past the bowler! Four Runs");
        returnList.Add("That's over the keeper's head! Four Runs");

        return returnList;
    }

    /// <summary>
    /// Offers a catch at each set position plus a catch behind the wicket, which is always present.
    /// </summary>
    private List<string> getAllowedCaughtStrings()
    {
        var returnList = new List<string>();

        if (doesFieldContain(FieldingPosition.THIRD_MAN))
            returnList.Add("Caught at deep third man");
        if (doesFieldContain(FieldingPosition.SILLY_POINT))
            returnList.Add("Caught at silly point!");
        if (doesFieldContain(FieldingPosition.SHORT_THIRD_MAN))
            returnList.Add("Caught at short third man!");
        if (doesFieldContain(FieldingPosition.MID_OFF))
            returnList.Add("Caught at mid off!");
        if (doesFieldContain(FieldingPosition.MID_ON))
            returnList.Add("Caught at mid on!");
        if (doesFieldContain(FieldingPosition.FIRST_SLIP))
            returnList.Add("Caught at first slip!");
        if (doesFieldContain(FieldingPosition.SECOND_SLIP))
            returnList.Add("Caught at second slip!");
        if (doesFieldContain(FieldingPosition.THIRD_SLIP))
            returnList.Add("Caught at third slip!");
        if (doesFieldContain(FieldingPosition.MID_ON))
            returnList.Add("Caught at mid on!");
        if (doesFieldContain(FieldingPosition.POINT))
            returnList.Add("Caught at point");
        if (doesFieldContain(FieldingPosition.SQUARE_LEG))
            returnList.Add("Caught at square leg");
        if (doesFieldContain(FieldingPosition.DEEP_EXTRA_COVER))
            returnList.Add("Caught at deep extra cover!");
        if (doesFieldContain(FieldingPosition.EXTRA_COVER))
            returnList.Add("Caught at extra cover!");
        if (doesFieldContain(FieldingPosition.DEEP_POINT))
            returnList.Add("Caught at deep point!");
        if (doesFieldContain(FieldingPosition.DEEP_SQUARE_LEG))
            returnList.Add("Caught at deep square leg!");
        if (doesFieldContain(FieldingPosition.LONG_OFF))
            returnList.Add("Caught at long off!");
        if (doesFieldContain(FieldingPosition.LONG_ON))
            returnList.Add("Caught at long on!");

        returnList.Add("Caught behind the wicket!");

        return returnList;
    }

    private bool doesFieldContain(FieldingPosition positionToCheck)
    {
        // Instead of passing left and right hand position, we calculate the position wrt batsman, and then store it in one list
        // Then we check with that based on the batsman
        foreach (FieldingPosition fieldingPosition in StaticInningState.onStrikeField.positions)
        {
            // Scans the field and returns at the first match; an empty field gives false.
            var positionForOneList = FieldingPosition.getClosestPosition(fieldingPosition.position, StaticInningState.onStrike.batsman.batsmanType.isLeftHanded());

            if (positionToCheck == positionForOneList)
            {
                return true;
            }
        }

        return false;
    }
}
