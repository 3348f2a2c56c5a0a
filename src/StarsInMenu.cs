using UnityEngine;

public class StarsInMenu : MonoBehaviour
{
    public GameObject[] stars;

    /// <summary>
    /// The first n stars are shown, the rest hidden.
    /// </summary>
    public void TurnOn(int n)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < n);
        }
    }
}
