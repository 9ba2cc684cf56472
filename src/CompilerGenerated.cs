using UnityEngine;

/// <summary>
/// The zero-argument callable types of the closures that houseEvents1 adds to its LinkedList.
/// </summary>
public class CompilerGenerated
{
    public delegate void Callable();

    public delegate Vector3 Vector3Callable();
}
