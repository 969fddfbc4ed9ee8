/// <summary>
/// Fills a match report stadium panel with the attendance, income and expense figures the caller
/// passes in.
/// </summary>
public class MatchReportStadiumPrefab : ProjectBaseBehavior {
  public FormattedIntTextPrefab turnout;
  public MoneyTextPrefab income;
  public MoneyTextPrefab expenses;

  public void Initialize(int turnout, int income, int expenses) {
    this.turnout.number = turnout;
    this.income.number = income;
    this.expenses.number = expenses;
  }
}
