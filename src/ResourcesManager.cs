/// <summary>
/// Texts and waiting times of the save-me window (the _D_ values are the defaults).
/// </summary>
public static class ResourcesManager
{
    public static string M_OutOfHP_D__tittle = "OUT OF HP";
    public static string M_CarIsSmashed_D__tittle = "YOUR CAR IS SMASHED";
    // Seconds the save-me window waits.
    public static int M_OutOfHP_D__time_counter = 10;
    public static int M_CarIsSmashed_D__time_counter = 5;
}
