using System.Collections.Generic;

/// <summary>
/// The paints of one car.
/// </summary>
[System.Serializable]
public class _CarpaintsContainer {
    public List<_Carpaint> _Carpaints;
}
