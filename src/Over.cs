/*
 * Holds the balls of one over in order and derives its end, runs conceded and the bowler's wickets
 * from them. Six recorded balls end the over, and each run or wicket call adds exactly one ball.
 */
using System.Collections.Generic;

[System.Serializable]
public class Over
{
    public readonly int overNumber;
    public readonly List<Ball> balls = new List<Ball>();

    public Over(int overNumber)
    {
        this.overNumber = overNumber;
    }

    public void scoreRuns(int runs)
    {
        this.balls.Add(new Ball(runs));
    }

    public void wicket(Wicket wicket)
    {
        this.balls.Add(new Ball(0, wicket));
    }

    public bool isEndOfOver()
    {
        return this.balls.Count == 6;
    }

    public int numBallsBowledExcludeExtras()
    {
        return this.balls.Count;
    }

    public int numBallsBowledIncludeExtras()
    {
        return this.balls.Count;
    }

    public int getRunsConceded()
    {
        int runsConceded = 0;
        balls.ForEach(ball => runsConceded += ball.runsScored);

        return runsConceded;
    }

    public int getWicketsTaken()
    {
        int wickets = 0;
        // Run outs are left out because they are not credited to the bowler.
        balls.ForEach(ball => wickets += ball.isWicketTaken() && ball.wicket.reason != WicketReason.RUN_OUT ? 1 : 0);

        return wickets;
    }
}
