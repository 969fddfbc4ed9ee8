/// <summary>
/// Sorts the moment of an innings into a fixed set of named phases, which Inning passes to
/// BallResultComputer for each ball. computeInningState branches on isFirstInning and casts
/// accordingly. The first innings splits on powerplay, wickets and whether 14 overs are complete;
/// the second splits on powerplay, 14 overs and the required run rate. The constructor is private,
/// so the phases are compared by reference, not by label.
/// </summary>
public class InningState
{
    public static InningState FIRST_INNINGS_POWERPLAY = new InningState("First innings powerplay");
    public static InningState FIRST_INNINGS_POWERPLAY_EARLY_WICKETS = new InningState("First innings powerplay early wickets");
    public static InningState FIRST_INNINGS_MIDDLE_OVERS = new InningState("First innings opening overs");
    public static InningState FIRST_INNINGS_DEATH_OVERS_NOT_MANY_WICKETS_LEFT = new InningState("First innings death overs not many wickets left");
    public static InningState FIRST_INNINGS_DEATH_OVERS_WICKETS_IN_HAND = new InningState("First innings death overs wickets in hand");

    public static InningState SECOND_INNINGS_POWERPLAY = new InningState("Second innings powerplay");
    public static InningState SECOND_INNINGS_MIDDLE_OVERS_ACHIEVEABLE_TARGET = new InningState("Second innings opening overs");
    public static InningState SECOND_INNINGS_MIDDLE_OVERS_STEEP_TARGET = new InningState("Second innings opening overs");
    public static InningState SECOND_INNINGS_DEATH_OVERS = new InningState("Second innings opening overs");

    private readonly string state;

    private InningState(string state)
    {
        this.state = state;
    }

    public override string ToString()
    {
        return this.state;
    }

    /// <summary>
    /// Any innings that is not a FirstInning is cast to SecondInning, so no other subclass can
    /// reach here.
    /// </summary>
    public static InningState computeInningState(Inning inning)
    {
        if (inning.isFirstInning())
        {
            return computeFirstInningState((FirstInning)inning);
        }
        else
        {
            return computeSecondInningState((SecondInning)inning);
        }
    }

    /// <summary>
    /// Example: powerplay with 2 down gives early wickets; 8 overs done gives middle overs whatever
    /// the wickets; 15 done with 4 down gives death overs with wickets in hand.
    /// </summary>
    private static InningState computeFirstInningState(FirstInning inning)
    {
        if (inning.isPowerPlay())
        {
            if (inning.wickets < 2)
            {
                return FIRST_INNINGS_POWERPLAY;
            }
            else
            {
                return FIRST_INNINGS_POWERPLAY_EARLY_WICKETS;
            }
        }
        else
        {
            if (inning.getOversCompleted() < 14)
            {
                return FIRST_INNINGS_MIDDLE_OVERS;
            }
            else
            {
                if (inning.wickets < 5)
                {
                    return FIRST_INNINGS_DEATH_OVERS_WICKETS_IN_HAND;
                }
                else
                {
                    return FIRST_INNINGS_DEATH_OVERS_NOT_MANY_WICKETS_LEFT;
                }
            }
        }
    }

    /// <summary>
    /// With 6 to 13 overs completed, a required rate below 8 counts as achievable; from 14
    /// completed overs the rate is no longer consulted.
    /// </summary>
    private static InningState computeSecondInningState(SecondInning inning)
    {
        if (inning.isPowerPlay())
        {
            return SECOND_INNINGS_POWERPLAY;
        }
        else
        {
            if (inning.getOversCompleted() < 14)
            {
                if (inning.getRequiredRunRate() < 8)
                {
                    return SECOND_INNINGS_MIDDLE_OVERS_ACHIEVEABLE_TARGET;
                }
                else
                {
                    return SECOND_INNINGS_MIDDLE_OVERS_STEEP_TARGET;
                }
            }
            else
            {
                return SECOND_INNINGS_DEATH_OVERS;
            }
        }
    }
}
