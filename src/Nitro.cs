/// <summary>
/// The nitro the car has left in the run.
/// </summary>
[System.Serializable]
public class Nitro
{
    public float value;

    public float getNitro()
    {
        return value;
    }
}
