/// <summary>
/// Records one delivery's runs and an optional wicket; a null wicket means none fell.
/// </summary>
[System.Serializable]
public class Ball {

	public readonly int runsScored;
	public readonly Wicket wicket;

	public Ball(int runsScored) {
		this.runsScored = runsScored;
	}

	public Ball(int runsScored, Wicket wicket) {
		this.runsScored = runsScored;
		this.wicket = wicket;
	}

	public bool isWicketTaken() {
		return wicket != null;
	}
}
