/// <summary>
/// State of the garage character's animations; isTaunting is set while it plays a taunt.
/// </summary>
public static class k16_RCPManager
{
    public static bool isTaunting;

    public static bool K16_IsTaunting()
    {
        return isTaunting;
    }
}
