/// <summary>
/// Holds the player's debt and cash as static values that persist across scene loads.
/// </summary>
public static class GlobalStorage
{
    private static int debt;
    private static int cash;

    public static int Debt
    {
        get { return debt; }
        set { debt = value; }
    }

    public static int Cash
    {
        get { return cash; }
        set { cash = value; }
    }
}
