/// <summary>
/// Fixed set of named form levels, compared by reference because the constructor is private;
/// ToString gives the display text.
/// </summary>
public class PlayerForm
{
    public static PlayerForm NOT_IN_FORM = new PlayerForm("Not in form");
    public static PlayerForm GETTING_SET = new PlayerForm("Getting set");
    public static PlayerForm ALMOST_SET = new PlayerForm("Almost set");
    public static PlayerForm COMPLETELY_SET = new PlayerForm("Complety set");

    public readonly string form;

    private PlayerForm(string form)
    {
        this.form = form;
    }

    public override string ToString()
    {
        return this.form;
    }
}
