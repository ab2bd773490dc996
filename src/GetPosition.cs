using UnityEngine;

/// <summary>
/// A grid cell's place in the crossword: its row and column.
/// </summary>
public class GetPosition : MonoBehaviour
{
    public int Row;
    public int Column;
}
